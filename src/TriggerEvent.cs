/*
 * Applies the attached reward when a Character enters this trigger, then removes the object. If an
 * item sound is set, the object is hidden and its collider is disabled so it cannot be picked up
 * twice, and it is destroyed after the clip ends. Otherwise it is destroyed at once.
 */
using System.Collections;
using UnityEngine;

public class TriggerEvent : Event
{
    [SerializeField] private float volume = 0.2f;
    public AudioClip itemSound; 
    private AudioSource audioSource; 
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
        // The volume, 0.2 by default, is set on whichever source was found or added.
        audioSource.volume = volume;
    }
    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<Character>())
        {
            reward.Apply();
            if (itemSound != null && audioSource != null)
            {
                audioSource.clip = itemSound;
                audioSource.Play();

                // Desactivar el renderizado y la colisión del objeto
                Renderer renderer = GetComponent<Renderer>();
                if (renderer != null)
                {
                    renderer.enabled = false;
                }

                Collider2D collider = GetComponent<Collider2D>();
                if (collider != null)
                {
                    collider.enabled = false;
                }

                // Destruir el objeto después de que termine el sonido
                StartCoroutine(DestroyAfterSound());
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    // Método para destruir el objeto después de que termine el sonido
    private IEnumerator DestroyAfterSound()
    {
        // WaitForSeconds uses scaled time, so while timeScale is zero the object stays until time
        // resumes.
        yield return new WaitForSeconds(itemSound.length);

        Destroy(gameObject);
    }
}

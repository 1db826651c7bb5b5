/*
 * Applies the attached reward when a Character physically collides with this object, and then
 * removes the object. If a touch sound is set, the object is hidden and its collider is disabled
 * so it cannot be hit again, and destruction waits for the clip to finish. Otherwise the object is
 * destroyed at once.
 */
using System.Collections;
using UnityEngine;

public class CollisionEvent : Event
{
    [SerializeField] private float volume = 0.2f;
    public AudioClip touchSound;
    private AudioSource audioSource;
    void Start()
    {
        // Reuses an AudioSource already on the object or adds one, then sets the configured
        // volume, 0.2 by default.
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
        audioSource.volume = volume;
    }
    public void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<Character>())
        {
            Debug.Log("cualquier mierda");
            reward.Apply();
            if (touchSound != null && audioSource != null)
            {
                audioSource.clip = touchSound;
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
        // WaitForSeconds uses scaled time, so the wait lasts the clip's length in seconds unless
        // the time scale changes.
        yield return new WaitForSeconds(touchSound.length);

        Destroy(gameObject);
    }
}

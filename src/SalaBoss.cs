using UnityEngine;

/// <summary>
/// Boss room. Plays boss music when the player enters its trigger.
/// </summary>
public class SalaBoss : Sala
{
    [SerializeField] private GameObject audioSourceObject; // Asigna el GameObject que tiene el fuente de para la sala
    [SerializeField] private AudioClip bossMusic; // Clip de música del jefe

    private AudioSource audioSource;
 /// <summary>
 /// The source comes from a separately assigned object. If it is missing, the error is logged and
 /// the music is skipped.
 /// </summary>
 void Start()
    {
        if (audioSourceObject != null)
        {
            audioSource = audioSourceObject.GetComponent<AudioSource>();
            if (audioSource == null)
            {
                Debug.LogError("El GameObject asignado no tiene un componente AudioSource.");
                return;
            }
        }
        else
        {
            Debug.LogError("No se ha asignado un GameObject para el AudioSource.");
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // The boss is spawned inactive by the room's RoomManager, so inactive children count.
            Boss boss = GetComponentInChildren<Boss>(true);
            if (boss != null)
            {
                boss.SetPlayerInRoom(true);
            }
            if (audioSource != null && bossMusic != null)
            {
                audioSource.clip = bossMusic;
                audioSource.Play();
            }
            else
            {
                Debug.LogError("No se ha asignado un AudioClip para la música del jefe o el AudioSource está ausente.");
            }
        }
    }
}

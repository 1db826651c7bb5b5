/*
 * Moves the player and the main camera into the neighbouring room when the player enters this
 * door's trigger. The player moves a shorter distance than the camera: 12.5 units for up and down,
 * or 4 units for left and right. The camera shifts 20 units in the same direction.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    [Header("Configuración de Dirección")]
    public Direction teletransportDirection = Direction.Abajo;
    private float teleportDistanceV = 12.5f;
    private float teleportDistanceH = 4f;
    private Transform cameraTransform;

    void Start()
    {
        // Cached once at Start, so a camera tagged MainCamera must already exist.
        cameraTransform = Camera.main.transform;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            TeletransportPlayer(collision.gameObject);
        }
    }

    private void TeletransportPlayer(GameObject player)
    {
        Vector3 playerTeleport = Vector3.zero;
        Vector3 cameraTeleport = Vector3.zero;

        switch (teletransportDirection)
        {
            case Direction.Arriba:
                playerTeleport = Vector3.up * teleportDistanceV;
                cameraTeleport = Vector3.up * 20;
                break;
            case Direction.Abajo:
                playerTeleport = Vector3.down * teleportDistanceV;
                cameraTeleport = Vector3.down * 20;
                break;
            case Direction.Izquierda:
                playerTeleport = Vector3.left * teleportDistanceH;
                cameraTeleport = Vector3.left * 20;
                break;
            case Direction.Derecha:
                playerTeleport = Vector3.right * teleportDistanceH;
                cameraTeleport = Vector3.right * 20;
                break;
        }
        player.transform.position += playerTeleport;
        // Uses localPosition, so the 20-unit shift is measured in the camera parent's space if the
        // camera has a parent.
        cameraTransform.localPosition += cameraTeleport;
    }
}

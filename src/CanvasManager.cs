/*
 * Each frame, places this object at the camera's position, shifted by zOffset on z.
 */
using UnityEngine;

public class CanvasManager : MonoBehaviour
{
    [SerializeField]
    private Camera mainCamera;
    [SerializeField]
    private float zOffset = -5f;

    void Update()
    {
        // Does nothing until a camera is assigned.
        if(mainCamera != null)
            transform.position = new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y, mainCamera.transform.position.z + zOffset);
    }
}

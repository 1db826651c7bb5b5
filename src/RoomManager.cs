/*
 * Spawns a random enemy at each configured position when the room starts and keeps the enemies
 * inactive until the player is inside. Each frame, if the player's cell lies within the walls
 * tilemap's bounds and enemies remain, all of them are activated and the closed wall set is shown.
 * Otherwise the open set is shown. Enemies remove themselves from instances when they die, so the
 * room reopens once the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

public class RoomManager : MonoBehaviour
{
    public List<Transform> enemyPositions = new List<Transform>();
    public List<GameObject> enemies = new List<GameObject>();
    public List<GameObject> instances = new List<GameObject>();

    [SerializeField] private Tilemap walls;
    [SerializeField] private Tilemap wallsClose;

    void Start()
    {
        instances.Clear();


        walls.gameObject.SetActive(false);
        wallsClose.gameObject.SetActive(true);


        foreach (Transform position in enemyPositions)
        {
            // The integer Random.Range excludes its upper bound, so any index from 0 to Count-1
            // can be picked. At least one prefab is needed whenever positions exist.
            GameObject enemyPrefab = enemies[Random.Range(0, enemies.Count)];
            Vector3 spawnPosition = position.position;
            GameObject createdInstance = Instantiate(enemyPrefab, spawnPosition, Quaternion.identity, transform);
            createdInstance.SetActive(false);
            instances.Add(createdInstance);
        }
    }

    private void Update()
    {
        Debug.Log(instances.Count);
        if (IsPlayerInRoom() && instances.Count > 0)
        {
            foreach (GameObject instance in instances)
            {
                instance.SetActive(true);
            }
            CloseRoom();
        }
        else
        {
            OpenRoom();
        }
    }

    private void CloseRoom()
    {
        wallsClose.gameObject.SetActive(true);
        walls.gameObject.SetActive(false);
    }

    private void OpenRoom()
    {
        walls.gameObject.SetActive(true);
        wallsClose.gameObject.SetActive(false);
    }

    private bool IsPlayerInRoom()
    {
        Vector2 playerPosition = Character.Instance.transform.position;


        // cellBounds is a rectangle around the used cells, so the room test is rectangular.
        BoundsInt bounds = walls.cellBounds;
        Vector3Int cellPosition = walls.WorldToCell(playerPosition);
        return bounds.Contains(cellPosition);
    }
}

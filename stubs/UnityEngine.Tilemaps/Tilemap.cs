// Stand-in for the Unity engine's Tilemap: the cell bounds the scene gives, cells of size 1.
namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component
    {
        public BoundsInt cellBounds;

        public Vector3Int WorldToCell(Vector3 world)
        {
            Vector3 local = world - transform.position;
            return new Vector3Int((int)System.MathF.Floor(local.x), (int)System.MathF.Floor(local.y), (int)System.MathF.Floor(local.z));
        }
    }
}

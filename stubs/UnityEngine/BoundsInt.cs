// Stand-in for the Unity engine's BoundsInt: a box of cells from position, size cells wide.
namespace UnityEngine
{
    public struct BoundsInt
    {
        public Vector3Int position;
        public Vector3Int size;

        public BoundsInt(Vector3Int position, Vector3Int size)
        {
            this.position = position;
            this.size = size;
        }

        public bool Contains(Vector3Int p)
        {
            return p.x >= position.x && p.x < position.x + size.x
                && p.y >= position.y && p.y < position.y + size.y
                && p.z >= position.z && p.z < position.z + size.z;
        }
    }
}

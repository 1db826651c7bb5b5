// Stand-in for the Unity engine's RigidbodyConstraints2D.
namespace UnityEngine
{
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezeAll = 7,
    }
}

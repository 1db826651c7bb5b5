// Stand-in for the Unity engine's ForceMode2D.
namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse,
    }
}

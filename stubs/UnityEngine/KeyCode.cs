// Stand-in for the Unity engine's KeyCode: the keys the game reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        W,
        A,
        S,
        D,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
    }
}

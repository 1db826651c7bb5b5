// Stand-in for the Unity engine's Sprite: art is a blank placeholder with a name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}

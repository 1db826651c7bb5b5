// Stand-in for the Unity engine's Renderer: only whether it draws; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Behaviour
    {
    }
}

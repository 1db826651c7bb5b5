// Stand-in for the Unity engine's Collision2D: the other side of a contact.
namespace UnityEngine
{
    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
    }
}

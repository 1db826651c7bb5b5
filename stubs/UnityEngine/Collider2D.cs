// Stand-in for the Unity engine's Collider2D.
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal abstract bool Overlaps(Collider2D other);
        internal abstract bool Overlaps(Vector2 point, float radius);
    }
}

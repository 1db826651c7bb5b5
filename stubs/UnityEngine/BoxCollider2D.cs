// Stand-in for the Unity engine's BoxCollider2D: an axis-aligned box around the object.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset;

        private Vector2 Center => (Vector2)transform.position + offset;

        internal override bool Overlaps(Collider2D other)
        {
            // The cast throws for any other collider shape, while Unity tests a box against every
            // shape.
            var box = (BoxCollider2D)other;
            Vector2 gap = box.Center - Center;
            return Mathf.Abs(gap.x) < (size.x + box.size.x) / 2 - 1e-4f && Mathf.Abs(gap.y) < (size.y + box.size.y) / 2 - 1e-4f;
        }

        internal override bool Overlaps(Vector2 point, float radius)
        {
            Vector2 gap = point - Center;
            float dx = Mathf.Max(Mathf.Abs(gap.x) - size.x / 2, 0), dy = Mathf.Max(Mathf.Abs(gap.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= radius * radius;
        }
    }
}

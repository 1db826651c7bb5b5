// Stand-in for the Unity engine's Physics2D: bodies move by their velocity, a non-trigger collider
// with no Rigidbody2D is solid, and overlapping colliders get trigger or collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics2D
    {
        private static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        private static List<(Collider2D a, Collider2D b)> contacts = new List<(Collider2D, Collider2D)>();

        public static Collider2D OverlapCircle(Vector2 point, float radius)
        {
            return Colliders().FirstOrDefault(c => c.Overlaps(point, radius));
        }

        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore = true)
        {
            if (ignore)
            {
                // Passing false changes nothing here; Unity turns collisions between the pair back
                // on.
                ignored.Add((a, b));
                ignored.Add((b, a));
            }
        }

        internal static void Reset()
        {
            ignored.Clear();
            contacts.Clear();
        }

        private static List<Collider2D> Colliders()
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
        }

        private static bool Touch(Collider2D a, Collider2D b) => !ignored.Contains((a, b)) && a.Overlaps(b);

        /// <summary>One fixed step: move the bodies, then send Enter, Stay and Exit for the contacts.</summary>
        internal static void Step()
        {
            var colliders = Colliders();
            var withBody = colliders.Where(c => c.GetComponent<Rigidbody2D>() != null).ToHashSet();
            var solids = colliders.Where(c => !c.isTrigger && !withBody.Contains(c)).ToList();
            var current = new List<(Collider2D a, Collider2D b)>();
            // No gravity or forces act; bodies move only by velocity, unlike Unity, where a
            // dynamic body with gravity falls.
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                if (body.constraints == RigidbodyConstraints2D.FreezeAll || body.velocity == Vector2.zero)
                {
                    continue;
                }
                Vector3 step = body.velocity * Time.fixedDeltaTime;
                body.transform.position += step;
                var hits = colliders.Where(c => c.gameObject == body.gameObject && !c.isTrigger)
                    .SelectMany(c => solids.Where(s => Touch(c, s)).Select(s => (c, s))).ToList();
                if (hits.Count > 0)
                {
                    body.transform.position -= step;
                    current.AddRange(hits);
                }
            }
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && (withBody.Contains(a) || withBody.Contains(b)) && Touch(a, b))
                    {
                        current.Add((a, b));
                    }
                }
            }
            var previous = contacts;
            contacts = current;
            foreach (var (a, b) in current)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                bool stay = previous.Contains((a, b)) || previous.Contains((b, a));
                // OnTriggerStay2D is never sent, unlike Unity, which sends it each step while a
                // trigger overlap lasts.
                if (!stay || !trigger)
                {
                    Send(a, b, trigger ? "OnTriggerEnter2D" : stay ? "OnCollisionStay2D" : "OnCollisionEnter2D");
                }
            }
            foreach (var (a, b) in previous.Where(p => !current.Contains(p) && !current.Contains((p.b, p.a))))
            {
                Send(a, b, a.isTrigger || b.isTrigger ? "OnTriggerExit2D" : "OnCollisionExit2D");
            }
        }

        private static void Send(Collider2D a, Collider2D b, string message)
        {
            bool trigger = message.StartsWith("OnTrigger");
            if (a)
            {
                Engine.SendToObject(a.gameObject, message, trigger ? b : new Collision2D { collider = b });
            }
            if (b)
            {
                Engine.SendToObject(b.gameObject, message, trigger ? a : new Collision2D { collider = a });
            }
        }
    }
}

// Stand-in for Unity's 2D physics, enough for a shot: bodies move by their velocity each fixed step,
// and each new overlap of a body's collider with another enabled collider sends the enter message
// once to the scripts of both objects. Bodies are not pushed apart.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CollisionDetectionMode2D { None, Continuous }
    public enum RigidbodyInterpolation2D { None, Interpolate, Extrapolate }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>
        /// Gravity is never applied in this stub, since Step moves bodies by their velocity alone,
        /// unlike Unity, which pulls them by gravity times this scale.
        /// </summary>
        public float gravityScale = 1;
        /// <summary>
        /// Both settings are ignored here, unlike Unity; Step instead cuts each move into steps of
        /// at most maxMove.
        /// </summary>
        public CollisionDetectionMode2D collisionDetectionMode;
        public RigidbodyInterpolation2D interpolation;
        public void WakeUp() { }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal Vector3 WorldCenter { get { return transform.position; } }
        // Half size in world units.
        internal abstract Vector2 Extents { get; }
        internal bool IsCircle { get { return this is CircleCollider2D; } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Extents
        {
            get { Vector3 s = transform.lossyScale; float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); return new Vector2(r, r); }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extents
        {
            get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    static class Physics
    {
        sealed class PairComparer : IEqualityComparer<Tuple<Collider2D, Collider2D>>
        {
            public bool Equals(Tuple<Collider2D, Collider2D> p, Tuple<Collider2D, Collider2D> q) { return ReferenceEquals(p.Item1, q.Item1) && ReferenceEquals(p.Item2, q.Item2); }
            public int GetHashCode(Tuple<Collider2D, Collider2D> p) { return p.Item1.GetHashCode() * 31 + p.Item2.GetHashCode(); }
        }
        static readonly HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>(new PairComparer());
        // The longest move between two overlap checks, in world units, so that fast shots don't pass
        // through a bubble.
        const float maxMove = 0.01f;

        internal static void Clear() { contacts.Clear(); }

        internal static void Step(float dt)
        {
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in Player.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is Rigidbody2D) bodies.Add((Rigidbody2D)c);
                    if (c is Collider2D) colliders.Add((Collider2D)c);
                }
            }
            foreach (Rigidbody2D body in bodies)
            {
                if (body.destroyed) continue;
                Vector3 move = (Vector3)body.velocity * dt;
                int steps = Math.Max(1, (int)Math.Ceiling(move.magnitude / maxMove));
                for (int i = 0; i < steps && !body.destroyed; i++)
                {
                    body.transform.position += (Vector3)body.velocity * (dt / steps);
                    CheckContacts(body.gameObject, colliders);
                }
            }
        }

        static void CheckContacts(GameObject bodyObject, List<Collider2D> colliders)
        {
            foreach (Component own in bodyObject.components.ToArray())
            {
                Collider2D a = own as Collider2D;
                if (a == null) continue;
                foreach (Collider2D b in colliders)
                {
                    if (b.gameObject == bodyObject) continue;
                    Tuple<Collider2D, Collider2D> key = a.GetHashCode() < b.GetHashCode() ? Tuple.Create(a, b) : Tuple.Create(b, a);
                    bool live = !a.destroyed && !b.destroyed && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;
                    if (live && Overlap(a, b))
                    {
                        if (contacts.Add(key)) Enter(a, b);
                    }
                    else
                    {
                        // A pair that stops overlapping is forgotten without a message, so a later
                        // overlap sends enter again, but OnCollisionExit2D and OnTriggerExit2D,
                        // which Unity sends, never come.
                        contacts.Remove(key);
                    }
                }
            }
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector3 ca = a.WorldCenter, cb = b.WorldCenter;
            Vector2 ea = a.Extents, eb = b.Extents;
            if (a.IsCircle && b.IsCircle) return (ca - cb).magnitude < ea.x + eb.x;
            if (!a.IsCircle && !b.IsCircle) return Math.Abs(ca.x - cb.x) < ea.x + eb.x && Math.Abs(ca.y - cb.y) < ea.y + eb.y;
            if (!a.IsCircle) { Vector3 t = ca; ca = cb; cb = t; Vector2 e = ea; ea = eb; eb = e; }
            // ca is the circle, cb the box.
            float nx = Mathf.Clamp(ca.x, cb.x - eb.x, cb.x + eb.x), ny = Mathf.Clamp(ca.y, cb.y - eb.y, cb.y + eb.y);
            return new Vector3(ca.x - nx, ca.y - ny, 0).magnitude < ea.x;
        }

        static void Enter(Collider2D a, Collider2D b)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            SendTo(a.gameObject, trigger, b);
            SendTo(b.gameObject, trigger, a);
        }

        static void SendTo(GameObject go, bool trigger, Collider2D other)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour m = c as MonoBehaviour;
                if (m == null || m.destroyed) continue;
                if (trigger) m.Send("OnTriggerEnter2D", other);
                else m.Send("OnCollisionEnter2D", new Collision2D { collider = other });
            }
        }
    }
}

// Stand-in for the engine's physics: axis-aligned boxes, ray casts against them, and the trigger
// and collision messages that the loop sends at each fixed step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal virtual Vector3 min { get { return transform.position; } }
        internal virtual Vector3 max { get { return transform.position; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        Vector3 half
        {
            // The half-extents ignore the rotation, so the box stays aligned to the world axes,
            // unlike Unity, whose BoxCollider turns with its transform.
            get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
        }

        Vector3 middle { get { return transform.TransformPoint(center); } }

        internal override Vector3 min { get { return middle - half; } }
        internal override Vector3 max { get { return middle + half; } }
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static Collider[] Colliders()
        {
            return Engine.objects.ToArray().Where(o => o.activeInHierarchy && !o.destroyed)
                .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled && c.alive).ToArray();
        }

        /// <summary>The distance along the ray to the box, or null when it misses or starts inside it.</summary>
        static float? Hit(Ray ray, Collider c)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
            if (Enumerable.Range(0, 3).All(i => o[i] >= lo[i] && o[i] <= hi[i])) return null;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return null;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return null;
            }
            return near;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity)
        {
            // Hits come sorted by distance here, while Unity gives RaycastAll results in no set
            // order.
            return Colliders().Select(c => new { c, t = Hit(ray, c) }).Where(h => h.t != null && h.t <= maxDistance)
                .OrderBy(h => h.t).Select(h => new RaycastHit { collider = h.c, distance = h.t.Value }).ToArray();
        }

        /// <summary>The nearest collider that the ray crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = RaycastAll(ray).FirstOrDefault();
            return hitInfo.collider != null;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
        }

        /// <summary>One fixed step: OnTriggerEnter, Stay and Exit where one of a pair is a trigger,
        /// OnCollisionEnter where two plain colliders first touch.</summary>
        internal static void Simulate()
        {
            // No Rigidbody is needed on either object for these messages, unlike Unity, which
            // needs one on at least one of the pair. OnCollisionStay and OnCollisionExit are never
            // sent here, unlike Unity.
            Collider[] all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if (all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j])) now.Add((all[i], all[j]));
            foreach (var (a, b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger, entered = !contacts.Contains((a, b));
                if (trigger) Tell(a, b, entered ? "OnTriggerEnter" : "OnTriggerStay");
                else if (entered)
                {
                    SendTo(a, "OnCollisionEnter", new Collision { collider = b });
                    SendTo(b, "OnCollisionEnter", new Collision { collider = a });
                }
            }
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p) && p.Item1.alive && p.Item2.alive).ToArray())
                if (a.isTrigger || b.isTrigger) Tell(a, b, "OnTriggerExit");
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Tell(Collider a, Collider b, string message)
        {
            SendTo(a, message, b);
            SendTo(b, message, a);
        }

        static void SendTo(Collider self, string message, object other)
        {
            // Only enabled scripts get the message, unlike Unity, which also sends trigger and
            // collision messages to disabled ones.
            foreach (Behaviour s in self.gameObject.components.OfType<MonoBehaviour>().Where(s => s.enabled && s.awoken).ToArray())
                if (self.gameObject.activeInHierarchy) Engine.Send(s, message, other);
        }
    }
}

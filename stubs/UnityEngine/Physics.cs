// Part of a plain stand-in of the Unity engine (not Unity), for building and running the game on .NET.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>
        /// The base collider reports a box of zero size at its transform's position, whatever its
        /// shape; Unity's Collider.bounds is the world-space box around the actual collider.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // world-space box around the rotated, scaled box
        public override Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 s = t.lossyScale, e = new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
                Quaternion q = t.rotation;
                Vector3 ax = q * new Vector3(e.x, 0, 0), ay = q * new Vector3(0, e.y, 0), az = q * new Vector3(0, 0, e.z);
                Vector3 w = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
                return new Bounds(t.TransformPoint(center), w * 2);
            }
        }
    }

    // Only a parameter type: nothing sends OnCollisionEnter.
    public class Collision { }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();
        static List<(Collider c, Bounds b)> live;

        internal static void Clear()
        {
            pairs.Clear();
            live = null;
        }

        // Colliders where the last physics step saw them: queries don't see moves made since, as in
        // Unity without autoSyncTransforms.
        static List<(Collider c, Bounds b)> Live()
        {
            if (live != null) return live;
            live = new List<(Collider, Bounds)>();
            foreach (Collider c in Host.Components<Collider>())
                if (c.enabled && c.gameObject.activeInHierarchy) live.Add((c, c.bounds));
            return live;
        }

        // OnTriggerEnter to both objects when a pair with a trigger starts to overlap.
        internal static void Step()
        {
            Physics.live = null;
            var live = new List<(Collider c, Bounds b)>(Live());
            live.Sort((a, b) => a.b.min.z.CompareTo(b.b.min.z));
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count && live[j].b.min.z <= live[i].b.max.z; j++)
                {
                    Collider a = live[i].c, b = live[j].c;
                    // A pair counts here whenever one side is a trigger and their axis-aligned
                    // boxes overlap, with no Rigidbody check and no OnTriggerStay or
                    // OnTriggerExit; Unity needs a Rigidbody on at least one side and also sends
                    // those two messages.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject || !live[i].b.Intersects(live[j].b)) continue;
                    if (a.GetInstanceID() > b.GetInstanceID()) (a, b) = (b, a);
                    now.Add((a, b));
                }
            var old = pairs;
            pairs = now;
            foreach (var (a, b) in now)
                if (!old.Contains((a, b)))
                {
                    Tell(a, b);
                    Tell(b, a);
                }
        }

        static void Tell(Collider self, Collider other)
        {
            if (!self || !other || !self.gameObject.activeInHierarchy) return;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Host.CallMessage(mb, "OnTriggerEnter", other);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (var (c, b) in Live())
            {
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                // The ray is tested against the collider's axis-aligned bounds, not its shape, so
                // a rotated box is hit anywhere inside its larger world-space box; Unity tests the
                // exact collider shape.
                float t = Hit(origin, d, b.min, b.max);
                if (t >= 0 && t <= maxDistance && t < best && c && c.enabled && c.gameObject.activeInHierarchy)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
                }
            }
            return best < float.PositiveInfinity;
        }

        // Entry distance of the ray into the box; -1 for a miss or when the ray starts inside (as PhysX).
        static float Hit(Vector3 o, Vector3 d, Vector3 lo, Vector3 hi)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            if (!Slab(o.x, d.x, lo.x, hi.x, ref tmin, ref tmax) || !Slab(o.y, d.y, lo.y, hi.y, ref tmin, ref tmax) || !Slab(o.z, d.z, lo.z, hi.z, ref tmin, ref tmax)) return -1;
            return tmin < 0 ? -1 : tmin;
        }

        static bool Slab(float o, float d, float lo, float hi, ref float tmin, ref float tmax)
        {
            if (Math.Abs(d) < 1e-9f) return o >= lo && o <= hi;
            float t1 = (lo - o) / d, t2 = (hi - o) / d;
            if (t1 > t2) (t1, t2) = (t2, t1);
            if (t1 > tmin) tmin = t1;
            if (t2 < tmax) tmax = t2;
            return tmin <= tmax;
        }
    }
}

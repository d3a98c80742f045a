// Stands in for Unity's physics scene: Physics (raycasts against collider bounds), RaycastHit, Collision, ContactPoint,
// and the fixed step that moves Rigidbodies and sends the trigger/collision messages. There is no solver: bodies pass
// through each other. Rules kept from Unity:
//  - each fixed step (after FixedUpdate) bodies integrate, then overlapping collider bounds are paired;
//  - a pair with a trigger and a Rigidbody on either side gets OnTriggerEnter once, OnTriggerStay each later step, and
//    OnTriggerExit when it stops overlapping or a side is disabled, deactivated or destroyed;
//  - a solid pair with at least one non-kinematic Rigidbody gets OnCollisionEnter once per begin of contact (the game uses
//    neither OnCollisionStay nor OnCollisionExit, so they are not sent);
//  - colliders of the same Rigidbody never pair, a body with detectCollisions off pairs with nothing, WheelColliders don't pair;
//  - each side's message goes to the collider's GameObject and, if different, to its Rigidbody's GameObject;
//  - raycasts skip colliders the ray starts inside, and hit triggers unless told otherwise (queriesHitTriggers).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public struct RaycastHit
    {
        internal Vector3 m_Point, m_Normal;
        internal float m_Distance;
        internal Collider m_Collider;
        public Vector3 point { get => m_Point; set => m_Point = value; }
        public Vector3 normal { get => m_Normal; set => m_Normal = value; }
        public float distance { get => m_Distance; set => m_Distance = value; }
        public Collider collider => m_Collider;
        public Rigidbody rigidbody => m_Collider != null ? m_Collider.attachedRigidbody : null;
        /// <summary>As in Unity: the Rigidbody's transform if the collider has one, else the collider's.</summary>
        public Transform transform
        {
            get
            {
                var rb = rigidbody;
                if (rb != null) return rb.transform;
                return m_Collider != null ? m_Collider.transform : null;
            }
        }
    }

    public struct ContactPoint
    {
        internal Vector3 m_Point, m_Normal;
        internal Collider m_This, m_Other;
        internal float m_Separation;
    }

    /// <summary>What one side learns about a contact: the other collider and body, and the velocities.</summary>
    public class Collision
    {
        internal Collider m_Collider;
        internal Rigidbody m_Rigidbody;
        internal Vector3 m_RelativeVelocity, m_Impulse;
        internal ContactPoint[] m_Contacts = new ContactPoint[0];
        public Vector3 relativeVelocity => m_RelativeVelocity;
        public Transform transform => m_Rigidbody != null ? m_Rigidbody.transform : m_Collider != null ? m_Collider.transform : null;
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        static Vector3 s_Gravity = new Vector3(0f, -9.81f, 0f);
        /// <summary>Held only: bodies don't fall (see Rigidbody.cs).</summary>
        public static Vector3 gravity { get => s_Gravity; set => s_Gravity = value; }
        public static bool queriesHitTriggers { get; set; } = true;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => PhysicsEngine.Raycast(origin, direction, maxDistance, layerMask, queryTriggerInteraction, out hitInfo);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
            => PhysicsEngine.Raycast(ray.origin, ray.direction, maxDistance, layerMask, queryTriggerInteraction, out hitInfo);
    }

    /// <summary>The physics scene of the stand-in: registered bodies and colliders, the fixed step and the queries.</summary>
    internal static class PhysicsEngine
    {
        static readonly List<Collider> s_Colliders = new List<Collider>();
        static readonly List<Rigidbody> s_Bodies = new List<Rigidbody>();
        static Dictionary<long, Pair> s_Pairs = new Dictionary<long, Pair>();

        sealed class Pair
        {
            public Collider a, b;
            public Rigidbody ra, rb;
            public bool trigger;
        }
        struct Entry { public Collider c; public Rigidbody rb; public Bounds b; public float minX, maxX; }

        static PhysicsEngine()
        {
            World.FixedStepHooks.Add(() => Step(World.Current.fixedDeltaTime));
            World.ResetHooks.Add(() =>
            {
                s_Colliders.Clear(); s_Bodies.Clear(); s_Pairs = new Dictionary<long, Pair>();
                Physics.gravity = new Vector3(0f, -9.81f, 0f); Physics.queriesHitTriggers = true;
            });
        }

        internal static void Register(Collider c) { if (!c.m_Registered) { c.m_Registered = true; s_Colliders.Add(c); } }
        internal static void Register(Rigidbody r) { if (!r.m_Registered) { r.m_Registered = true; s_Bodies.Add(r); } }

        static bool Live(Component c) => !c.m_Destroyed && c.m_EnableSent && c.m_GameObject != null && c.m_GameObject.IsLive && c.m_GameObject.activeInHierarchy;

        /// <summary>Enabled colliders in active objects; drops the destroyed ones from the list.</summary>
        static List<Collider> ActiveColliders()
        {
            var l = new List<Collider>(s_Colliders.Count);
            for (int i = 0; i < s_Colliders.Count; i++)
            {
                var c = s_Colliders[i];
                if (c.m_Destroyed) { c.m_Registered = false; s_Colliders.RemoveAt(i); i--; continue; }
                if (Live(c) && c.m_Enabled) l.Add(c);
            }
            return l;
        }

        internal static void Step(float dt)
        {
            // 1. bodies move
            for (int i = 0; i < s_Bodies.Count; i++)
            {
                var r = s_Bodies[i];
                if (r.m_Destroyed) { r.m_Registered = false; s_Bodies.RemoveAt(i); i--; continue; }
                if (Live(r)) r.Integrate(dt);
            }
            foreach (var c in s_Colliders) if (c is WheelCollider w && !w.m_Destroyed && Live(w)) w.AdvanceRoll(dt);

            // 2. overlapping pairs (sweep along x)
            var entries = new List<Entry>();
            foreach (var c in ActiveColliders())
            {
                if (c is WheelCollider) continue;
                var rb = c.attachedRigidbody;
                if (rb != null && !rb.m_DetectCollisions) continue;
                var b = c.bounds;
                entries.Add(new Entry { c = c, rb = rb, b = b, minX = b.min.x, maxX = b.max.x });
            }
            entries.Sort((p, q) => p.minX.CompareTo(q.minX));
            var now = new Dictionary<long, Pair>();
            for (int i = 0; i < entries.Count; i++)
            {
                var e = entries[i];
                for (int j = i + 1; j < entries.Count && entries[j].minX <= e.maxX; j++)
                {
                    var f = entries[j];
                    if (e.rb == null && f.rb == null) continue;
                    if (e.rb != null && (object)e.rb == f.rb) continue;
                    bool trigger = e.c.m_IsTrigger || f.c.m_IsTrigger;
                    if (!trigger && !Dynamic(e.rb) && !Dynamic(f.rb)) continue;
                    if (!e.b.Intersects(f.b)) continue;
                    Collider a = e.c, bb = f.c; Rigidbody ra = e.rb, rbb = f.rb;
                    if (a.m_InstanceID > bb.m_InstanceID) { var t = a; a = bb; bb = t; var tr = ra; ra = rbb; rbb = tr; }
                    long key = ((long)a.m_InstanceID << 32) ^ (uint)bb.m_InstanceID;
                    now[key] = new Pair { a = a, b = bb, ra = ra, rb = rbb, trigger = trigger };
                }
            }

            // 3. messages: exits first, then enters and stays
            var old = s_Pairs;
            s_Pairs = now;
            foreach (var kv in old)
            {
                var p = kv.Value;
                if (now.TryGetValue(kv.Key, out var q) && q.trigger == p.trigger) continue;
                if (p.trigger) TriggerMessage(p, "OnTriggerExit");
            }
            foreach (var kv in now)
            {
                var p = kv.Value;
                bool existed = old.TryGetValue(kv.Key, out var o) && o.trigger == p.trigger;
                if (p.trigger) TriggerMessage(p, existed ? "OnTriggerStay" : "OnTriggerEnter");
                else if (!existed) CollisionEnter(p);
            }
        }

        static bool Dynamic(Rigidbody r) => r != null && !r.m_IsKinematic;

        static void Deliver(Collider self, Rigidbody selfBody, string message, object arg)
        {
            var w = World.Current;
            var go = self.m_GameObject;
            if (go != null && !go.m_Destroyed) w.SendMessage(go, message, arg, true);
            var bodyGo = selfBody != null && !selfBody.m_Destroyed ? selfBody.m_GameObject : null;
            if (bodyGo != null && bodyGo != go) w.SendMessage(bodyGo, message, arg, true);
        }
        static void TriggerMessage(Pair p, string message)
        {
            Deliver(p.a, p.ra, message, p.b);
            Deliver(p.b, p.rb, message, p.a);
        }
        static void CollisionEnter(Pair p)
        {
            Bounds ba = p.a.bounds, bb = p.b.bounds;
            Vector3 va = p.ra != null ? p.ra.m_Velocity : Vector3.zero, vb = p.rb != null ? p.rb.m_Velocity : Vector3.zero;
            Vector3 mn = Vector3.Max(ba.min, bb.min), mx = Vector3.Min(ba.max, bb.max);
            Vector3 point = (mn + mx) * 0.5f, overlap = mx - mn;
            // the axis of least overlap, pointing from b toward a
            int axis = overlap.x <= overlap.y && overlap.x <= overlap.z ? 0 : overlap.y <= overlap.z ? 1 : 2;
            Vector3 n = Vector3.zero; n[axis] = ba.center[axis] >= bb.center[axis] ? 1f : -1f;
            float sep = -overlap[axis];
            float ma = Dynamic(p.ra) ? p.ra.m_Mass : float.PositiveInfinity, mb = Dynamic(p.rb) ? p.rb.m_Mass : float.PositiveInfinity;
            float reduced = float.IsInfinity(ma) ? mb : float.IsInfinity(mb) ? ma : ma * mb / (ma + mb);
            var forA = new Collision
            {
                m_Collider = p.b, m_Rigidbody = p.rb, m_RelativeVelocity = vb - va, m_Impulse = (vb - va) * reduced,
                m_Contacts = new[] { new ContactPoint { m_Point = point, m_Normal = n, m_This = p.a, m_Other = p.b, m_Separation = sep } },
            };
            var forB = new Collision
            {
                m_Collider = p.a, m_Rigidbody = p.ra, m_RelativeVelocity = va - vb, m_Impulse = (va - vb) * reduced,
                m_Contacts = new[] { new ContactPoint { m_Point = point, m_Normal = -n, m_This = p.b, m_Other = p.a, m_Separation = sep } },
            };
            Deliver(p.a, p.ra, "OnCollisionEnter", forA);
            Deliver(p.b, p.rb, "OnCollisionEnter", forB);
        }

        // ---------- queries ----------
        internal static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction q, out RaycastHit hit)
        {
            hit = default;
            float len = direction.magnitude;
            if (len < 1e-9f || maxDistance < 0f || float.IsNaN(maxDistance)) return false;
            Vector3 dir = direction / len;
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && Physics.queriesHitTriggers);
            bool found = false; float best = float.PositiveInfinity;
            foreach (var c in ActiveColliders())
            {
                if (c is WheelCollider) continue;
                if (c.m_IsTrigger && !triggers) continue;
                if ((layerMask & (1 << c.m_GameObject.m_Layer)) == 0) continue;
                if (!RayBox(origin, dir, c.bounds, maxDistance, out float d, out Vector3 n)) continue;
                if (d < best)
                {
                    best = d; found = true;
                    hit = new RaycastHit { m_Point = origin + dir * d, m_Normal = n, m_Distance = d, m_Collider = c };
                }
            }
            return found;
        }

        /// <summary>The ray's entry into the box within maxDistance; a ray starting inside the box doesn't hit it, as in Unity.</summary>
        internal static bool RayBox(Vector3 o, Vector3 d, Bounds box, float maxDistance, out float distance, out Vector3 normal)
        {
            distance = 0f; normal = Vector3.zero;
            Vector3 mn = box.min, mx = box.max;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = -1; float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < mn[i] || o[i] > mx[i]) return false;
                    continue;
                }
                float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
                float s = -1f;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; s = 1f; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (axis < 0 || tmin < 0f || tmin > maxDistance) return false;
            distance = tmin;
            normal[axis] = sign;
            return true;
        }
    }
}

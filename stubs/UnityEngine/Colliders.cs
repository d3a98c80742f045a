// Stands in for Unity's colliders (Collider, Box/Sphere/Capsule/WheelCollider), PhysicMaterial and the wheel structs.
// A collider has world bounds: its local shape taken through the transform (position, rotation, lossyScale) and wrapped in
// an axis-aligned box. Physics (Physics.cs) uses those boxes for trigger/collision messages and raycasts.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Holds no friction or bounciness settings here, unlike Unity's PhysicMaterial.
    /// </summary>
    public class PhysicMaterial : Object
    {
    }

    public class Collider : Component
    {
        internal bool m_Enabled = true;
        internal bool m_IsTrigger;
        [NonSerialized] internal bool m_Registered;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value || m_Destroyed) return;
                m_Enabled = value;
                World.Current.RefreshComponent(this);
            }
        }
        internal override bool IsEnabledInternal => m_Enabled;
        internal override void EngineOnEnable() { PhysicsEngine.Register(this); }

        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }
        public Rigidbody attachedRigidbody => m_GameObject == null ? null : (Rigidbody)m_GameObject.GetComponentInParent(typeof(Rigidbody), true);

        /// <summary>World axis-aligned box around the collider.</summary>
        public Bounds bounds
        {
            get
            {
                // Bounds are computed even when the collider is disabled or its object is
                // inactive. Unity reports empty bounds in those cases.
                var t = transform;
                if (t == null) return default;
                LocalBox(out Vector3 c, out Vector3 ext);
                return WorldBox(t, c, ext);
            }
        }
        /// <summary>The collider's shape as a box in local space (center, half size).</summary>
        internal virtual void LocalBox(out Vector3 center, out Vector3 extents) { center = Vector3.zero; extents = Vector3.zero; }
        internal static Bounds WorldBox(Transform t, Vector3 c, Vector3 ext)
        {
            Matrix4x4 m = t.localToWorldMatrix;
            Vector3 wc = m.MultiplyPoint3x4(c);
            // |M| * extents: the half size of the box around the transformed box
            Vector3 we = new Vector3(
                Math.Abs(m.m00) * ext.x + Math.Abs(m.m01) * ext.y + Math.Abs(m.m02) * ext.z,
                Math.Abs(m.m10) * ext.x + Math.Abs(m.m11) * ext.y + Math.Abs(m.m12) * ext.z,
                Math.Abs(m.m20) * ext.x + Math.Abs(m.m21) * ext.y + Math.Abs(m.m22) * ext.z);
            var b = new Bounds(); b.center = wc; b.extents = we;
            return b;
        }
    }

    public sealed class BoxCollider : Collider
    {
        internal Vector3 m_Center = Vector3.zero;
        internal Vector3 m_Size = Vector3.one;
        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Size; set => m_Size = value; }
        internal override void LocalBox(out Vector3 c, out Vector3 e) { c = m_Center; e = new Vector3(Math.Abs(m_Size.x), Math.Abs(m_Size.y), Math.Abs(m_Size.z)) * 0.5f; }
    }

    /// <summary>
    /// No public center or radius property exists here, unlike Unity's SphereCollider, so scripts
    /// cannot change them.
    /// </summary>
    public sealed class SphereCollider : Collider
    {
        internal Vector3 m_Center = Vector3.zero;
        internal float m_Radius = 0.5f;
        internal override void LocalBox(out Vector3 c, out Vector3 e) { c = m_Center; e = RoundExtents(transform, Math.Abs(m_Radius)); }
        /// <summary>A sphere scales by the largest axis of lossyScale; in local units that is r*max/|s| per axis.</summary>
        internal static Vector3 RoundExtents(Transform t, float r)
        {
            Vector3 s = t.lossyScale;
            float ax = Math.Abs(s.x), ay = Math.Abs(s.y), az = Math.Abs(s.z), mx = Math.Max(ax, Math.Max(ay, az));
            if (mx <= 0f) return Vector3.zero;
            return new Vector3(ax > 0 ? r * mx / ax : 0f, ay > 0 ? r * mx / ay : 0f, az > 0 ? r * mx / az : 0f);
        }
    }

    public sealed class CapsuleCollider : Collider
    {
        internal Vector3 m_Center = Vector3.zero;
        internal float m_Radius = 0.5f, m_Height = 2f;
        /// <summary>
        /// Unity exposes this as direction (0 x, 1 y, 2 z); there is no such property here.
        /// </summary>
        internal int m_Direction = 1;
        public float radius { get => m_Radius; set => m_Radius = value; }
        public float height { get => m_Height; set => m_Height = value; }
        public Vector3 center { get => m_Center; set => m_Center = value; }
        internal override void LocalBox(out Vector3 c, out Vector3 e)
        {
            c = m_Center;
            e = SphereCollider.RoundExtents(transform, Math.Abs(m_Radius));
            float half = Math.Max(Math.Abs(m_Height) * 0.5f, Math.Abs(m_Radius));
            if (m_Direction >= 0 && m_Direction <= 2) e[m_Direction] = half;
        }
    }

    [Serializable]
    public struct JointSpring
    {
        public float spring;
        public float damper;
        public float targetPosition;
    }

    [Serializable]
    public struct WheelFrictionCurve
    {
        public float extremumSlip { get; set; }
        public float extremumValue { get; set; }
        public float asymptoteSlip { get; set; }
        public float asymptoteValue { get; set; }
        public float stiffness { get; set; }
    }

    public struct WheelHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 forwardDir { get; set; }
        public Vector3 sidewaysDir { get; set; }
        public float force { get; set; }
    }

    /// <summary>
    /// A wheel on flat ground everywhere (the stand-in has no terrain to fall to): it is always grounded, rests at the
    /// suspension's target position, carries its share of the body's weight, and rolls with the body's speed along the wheel.
    /// It sends no trigger or collision messages and raycasts don't hit it.
    /// </summary>
    public sealed class WheelCollider : Collider
    {
        internal Vector3 m_Center = Vector3.zero;
        /// <summary>
        /// Radius and center have no public property here, unlike Unity's WheelCollider.
        /// </summary>
        internal float m_Radius = 0.5f, m_SuspensionDistance = 0.3f;
        internal JointSpring m_Spring = new JointSpring { spring = 35000f, damper = 4500f, targetPosition = 0.5f };
        internal WheelFrictionCurve m_Forward = new WheelFrictionCurve { extremumSlip = 0.4f, extremumValue = 1f, asymptoteSlip = 0.8f, asymptoteValue = 0.5f, stiffness = 1f };
        internal WheelFrictionCurve m_Sideways = new WheelFrictionCurve { extremumSlip = 0.2f, extremumValue = 1f, asymptoteSlip = 0.5f, asymptoteValue = 0.75f, stiffness = 1f };
        [NonSerialized] float m_RollAngle;

        public float suspensionDistance { get => m_SuspensionDistance; set => m_SuspensionDistance = value; }
        public JointSpring suspensionSpring { get => m_Spring; set => m_Spring = value; }
        public WheelFrictionCurve forwardFriction { get => m_Forward; set => m_Forward = value; }
        public WheelFrictionCurve sidewaysFriction { get => m_Sideways; set => m_Sideways = value; }
        [NonSerialized] float m_Steer;
        public float steerAngle { get => m_Steer; set => m_Steer = value; }
        public bool isGrounded => m_GameObject != null && m_GameObject.activeInHierarchy && m_Enabled;
        public float sprungMass
        {
            get
            {
                var rb = attachedRigidbody;
                if (rb == null) return 0f;
                int n = 0;
                foreach (var w in rb.GetComponentsInChildren<WheelCollider>()) if (w.m_Enabled) n++;
                // Splits the mass evenly across the body's enabled wheels. Unity's sprung mass
                // comes from the suspension simulation, so it changes with wheel placement and
                // load.
                return n == 0 ? 0f : rb.mass / n;
            }
        }
        /// <summary>Revolutions per minute from the body's speed at the wheel along its rolling direction.</summary>
        public float rpm
        {
            get
            {
                var rb = attachedRigidbody;
                if (rb == null || m_Radius <= 0f) return 0f;
                Vector3 v = rb.GetPointVelocity(transform.TransformPoint(m_Center));
                float along = Vector3.Dot(v, RollDirection);
                return along / (2f * Mathf.PI * m_Radius) * 60f;
            }
        }
        Vector3 RollDirection => transform.rotation * (Quaternion.Euler(0f, m_Steer, 0f) * Vector3.forward);
        internal void AdvanceRoll(float dt) { m_RollAngle = (m_RollAngle + rpm / 60f * 360f * dt) % 360f; }

        internal override void LocalBox(out Vector3 c, out Vector3 e) { c = m_Center; e = SphereCollider.RoundExtents(transform, Math.Abs(m_Radius)); }

        public bool GetGroundHit(out WheelHit hit)
        {
            if (!isGrounded) { hit = default; return false; }
            Vector3 up = transform.up;
            GetWorldPose(out Vector3 pos, out _);
            Vector3 fwd = RollDirection;
            // The force uses a fixed 9.81 for gravity rather than Physics.gravity. In Unity, the
            // hit force is the suspension force from the simulation.
            hit = new WheelHit
            {
                point = pos - up * m_Radius, normal = up, forwardDir = fwd, sidewaysDir = Vector3.Cross(up, fwd),
                force = sprungMass * 9.81f,
            };
            return true;
        }
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            var t = transform;
            pos = t.TransformPoint(m_Center) - t.up * (m_SuspensionDistance * (1f - m_Spring.targetPosition));
            quat = t.rotation * Quaternion.Euler(m_RollAngle, m_Steer, 0f);
        }
    }
}

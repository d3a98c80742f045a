// Stands in for Unity's Rigidbody. There is no solver: each fixed step a non-kinematic, awake body applies the forces added
// since the last step (by ForceMode), its drag, then moves its transform by velocity and angularVelocity.
// Gravity is NOT applied: with no ground contact every car and bus would fall through the world.
// The inertia tensor is mass on each axis unless set; torque changes angularVelocity through it.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126,
    }

    [DisallowMultipleComponent]
    public sealed class Rigidbody : Component
    {
        internal float m_Mass = 1f, m_Drag, m_AngularDrag = 0.05f, m_MaxAngularVelocity = 7f;
        internal bool m_IsKinematic, m_DetectCollisions = true;
        internal RigidbodyConstraints m_Constraints;
        [NonSerialized] internal Vector3 m_Velocity, m_AngularVelocity, m_Force, m_Torque;
        [NonSerialized] internal Vector3? m_CenterOfMass, m_InertiaTensor, m_MoveTo;
        [NonSerialized] internal Quaternion? m_RotateTo;
        [NonSerialized] internal bool m_Sleeping, m_Registered;

        internal override void EngineOnEnable() { PhysicsEngine.Register(this); }

        public float mass { get => m_Mass; set => m_Mass = Math.Max(1e-7f, value); }
        public bool isKinematic { get => m_IsKinematic; set => m_IsKinematic = value; }
        public float maxAngularVelocity { get => m_MaxAngularVelocity; set => m_MaxAngularVelocity = value; }

        public Vector3 velocity { get => m_Velocity; set { m_Velocity = value; if (value.sqrMagnitude > 0f) m_Sleeping = false; } }
        public Vector3 angularVelocity { get => m_AngularVelocity; set { m_AngularVelocity = value; if (value.sqrMagnitude > 0f) m_Sleeping = false; } }
        /// <summary>Local; the default is the middle of the body's colliders' bounds, or the origin with none.</summary>
        public Vector3 centerOfMass
        {
            get
            {
                if (m_CenterOfMass.HasValue) return m_CenterOfMass.Value;
                bool any = false; Bounds all = default;
                foreach (var c in GetComponentsInChildren<Collider>())
                {
                    if (c is WheelCollider || !c.m_Enabled || c.m_IsTrigger || c.attachedRigidbody != this) continue;
                    if (!any) { all = c.bounds; any = true; } else all.Encapsulate(c.bounds);
                }
                return any ? transform.InverseTransformPoint(all.center) : Vector3.zero;
            }
            set => m_CenterOfMass = value;
        }
        public Vector3 worldCenterOfMass => transform.TransformPoint(centerOfMass);
        public Vector3 inertiaTensor { get => m_InertiaTensor ?? new Vector3(m_Mass, m_Mass, m_Mass); set => m_InertiaTensor = value; }

        // ---- forces: gathered and applied at the next fixed step (Force/Acceleration over fixedDeltaTime) ----
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (m_IsKinematic) return;
            m_Sleeping = false;
            switch (mode)
            {
                case ForceMode.Force: m_Force += force / m_Mass; break;
                case ForceMode.Acceleration: m_Force += force; break;
                case ForceMode.Impulse: m_Velocity += force / m_Mass; break;
                case ForceMode.VelocityChange: m_Velocity += force; break;
            }
        }
        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (m_IsKinematic) return;
            m_Sleeping = false;
            Vector3 i = inertiaTensor;
            Vector3 scaled = new Vector3(Div(torque.x, i.x), Div(torque.y, i.y), Div(torque.z, i.z));
            switch (mode)
            {
                case ForceMode.Force: m_Torque += scaled; break;
                case ForceMode.Acceleration: m_Torque += torque; break;
                case ForceMode.Impulse: m_AngularVelocity += scaled; break;
                case ForceMode.VelocityChange: m_AngularVelocity += torque; break;
            }
        }
        static float Div(float a, float b) => b > 1e-9f ? a / b : 0f;
        public void AddRelativeTorque(Vector3 torque, ForceMode mode) { AddTorque(transform.TransformDirection(torque), mode); }

        public Vector3 GetPointVelocity(Vector3 worldPoint) => m_Velocity + Vector3.Cross(m_AngularVelocity, worldPoint - worldCenterOfMass);

        /// <summary>One fixed step of this body (called by PhysicsEngine).</summary>
        internal void Integrate(float dt)
        {
            var t = transform;
            if (m_MoveTo.HasValue) { t.position = m_MoveTo.Value; m_MoveTo = null; }
            if (m_RotateTo.HasValue) { t.rotation = m_RotateTo.Value; m_RotateTo = null; }
            if (m_IsKinematic || m_Sleeping) { m_Force = Vector3.zero; m_Torque = Vector3.zero; return; }
            m_Velocity += m_Force * dt;
            m_AngularVelocity += m_Torque * dt;
            m_Force = Vector3.zero; m_Torque = Vector3.zero;
            if (m_Drag > 0f) m_Velocity *= 1f / (1f + dt * m_Drag);
            if (m_AngularDrag > 0f) m_AngularVelocity *= 1f / (1f + dt * m_AngularDrag);
            var c = m_Constraints;
            if ((c & RigidbodyConstraints.FreezePositionX) != 0) m_Velocity.x = 0f;
            if ((c & RigidbodyConstraints.FreezePositionY) != 0) m_Velocity.y = 0f;
            if ((c & RigidbodyConstraints.FreezePositionZ) != 0) m_Velocity.z = 0f;
            if ((c & RigidbodyConstraints.FreezeRotation) != 0)
            {
                // freezes are about the body's own axes
                Vector3 lw = t.InverseTransformDirection(m_AngularVelocity);
                if ((c & RigidbodyConstraints.FreezeRotationX) != 0) lw.x = 0f;
                if ((c & RigidbodyConstraints.FreezeRotationY) != 0) lw.y = 0f;
                if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) lw.z = 0f;
                m_AngularVelocity = t.TransformDirection(lw);
            }
            float w = m_AngularVelocity.magnitude;
            if (w > m_MaxAngularVelocity && w > 0f) { m_AngularVelocity *= m_MaxAngularVelocity / w; w = m_MaxAngularVelocity; }
            if (m_Velocity.sqrMagnitude > 0f) t.position += m_Velocity * dt;
            if (w > 1e-9f)
            {
                // rotate about the center of mass
                Vector3 com = worldCenterOfMass;
                Quaternion q = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, m_AngularVelocity / w);
                t.rotation = q * t.rotation;
                t.position += com - worldCenterOfMass;
            }
        }
    }
}

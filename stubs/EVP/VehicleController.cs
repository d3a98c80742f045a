// Stand-in for Edy's Vehicle Physics (EVP): VehicleController, a plain vehicle model.
using UnityEngine;

namespace EVP
{
    /// <summary>
    /// A plain longitudinal vehicle model. Each fixed step the speed along the vehicle's forward
    /// axis follows the drive force (throttleInput × maxDriveForce), the brakes
    /// (brakeInput × maxBrakeForce; the handbrake locks wheels, see handbrakeGrip), rolling
    /// resistance and air drag, divided by the Rigidbody's mass. Drive force only pushes while the
    /// speed is under maxSpeedForward (or maxSpeedReverse when driving backwards). Steering turns
    /// the vehicle about its up axis by the bicycle model: yaw rate = speed × tan(angle) / wheelbase.
    /// The result is written to the Rigidbody's velocity (which the engine integrates) or, with no
    /// Rigidbody, moves the transform directly. A kinematic Rigidbody holds the vehicle still.
    /// </summary>
    public class VehicleController : MonoBehaviour
    {
        public Wheel[] wheels = new Wheel[0];

        /// <summary>Top speed forward in m/s; drive force stops pushing above it.</summary>
        public float maxSpeedForward = 27.78f;
        /// <summary>Top speed in reverse in m/s (a positive number).</summary>
        public float maxSpeedReverse = 12.0f;
        /// <summary>Drive force in newtons at full throttle.</summary>
        public float maxDriveForce = 2000.0f;
        /// <summary>Brake force in newtons at full brake.</summary>
        public float maxBrakeForce = 3000.0f;
        /// <summary>
        /// Grip of the wheels the handbrake locks, as a share of the vehicle's weight: the
        /// handbrake force is handbrakeInput × handbrakeGrip × mass × g, enough to hold the
        /// vehicle against its drive force.
        /// </summary>
        public float handbrakeGrip = 0.8f;
        /// <summary>Rolling resistance coefficient (force = coefficient × mass × g).</summary>
        public float rollingResistance = 0.012f;
        /// <summary>Air drag coefficient (force = coefficient × speed²).</summary>
        public float aeroDrag = 0.5f;

        public float maxSteerAngle = 35.0f;
        /// <summary>Used when the wheels give no length (fewer than two colliders).</summary>
        public float defaultWheelbase = 2.6f;

        /// <summary>Throttle pedal, 0..1. The direction comes from driveReverse.</summary>
        public float throttleInput = 0.0f;
        /// <summary>Brake pedal, 0..1.</summary>
        public float brakeInput = 0.0f;
        /// <summary>Steering, -1 (full left) .. 1 (full right).</summary>
        public float steerInput = 0.0f;
        /// <summary>Handbrake, 0..1.</summary>
        public float handbrakeInput = 0.0f;
        /// <summary>
        /// Set by VehicleStandardInput: when true the throttle drives the vehicle backwards.
        /// </summary>
        public bool driveReverse = false;

        const float Gravity = 9.81f;

        Rigidbody m_rigidbody;
        float m_speed;

        /// <summary>Signed speed along the vehicle's forward axis in m/s (negative backwards).</summary>
        public float speed { get { return m_speed; } }


        void OnEnable()
        {
            m_rigidbody = GetComponent<Rigidbody>();
        }

        void FixedUpdate()
        {
            if (m_rigidbody == null) m_rigidbody = GetComponent<Rigidbody>();
            float dt = Time.fixedDeltaTime;

            // Steering colliders follow the input even while standing.
            float angle = Mathf.Clamp(steerInput, -1.0f, 1.0f) * maxSteerAngle;
            if (wheels != null)
            {
                for (int i = 0; i < wheels.Length; i++)
                {
                    Wheel wheel = wheels[i];
                    if (wheel != null && wheel.steer && wheel.wheelCollider != null) wheel.wheelCollider.steerAngle = angle;
                }
            }

            if (m_rigidbody != null && m_rigidbody.isKinematic)
            {
                m_speed = 0.0f;
                return;
            }

            // Read the speed back from the body, so outside changes to its velocity count.
            Vector3 forward = transform.forward;
            float v = m_rigidbody != null ? Vector3.Dot(m_rigidbody.velocity, forward) : m_speed;
            float mass = m_rigidbody != null && m_rigidbody.mass > 0.0f ? m_rigidbody.mass : 1.0f;

            // Drive: pushes in the chosen direction up to that direction's top speed.
            float throttle = Mathf.Clamp01(throttleInput);
            float driveDv = throttle * Mathf.Max(0.0f, maxDriveForce) / mass * dt;
            if (!driveReverse)
            {
                float room = maxSpeedForward - v;
                v += Mathf.Clamp(driveDv, 0.0f, Mathf.Max(0.0f, room));
            }
            else
            {
                float room = maxSpeedReverse + v;
                v -= Mathf.Clamp(driveDv, 0.0f, Mathf.Max(0.0f, room));
            }

            // Resistance and brakes oppose the motion and never reverse it: a brake force larger
            // than what the drive adds in a step holds the vehicle still.
            float resist = rollingResistance * mass * Gravity + aeroDrag * v * v;
            float brake = Mathf.Clamp01(brakeInput) * Mathf.Max(0.0f, maxBrakeForce)
                + Mathf.Clamp01(handbrakeInput) * Mathf.Max(0.0f, handbrakeGrip) * mass * Gravity;
            float stopDv = (resist + brake) / mass * dt;
            if (Mathf.Abs(v) <= stopDv) v = 0.0f;
            else v -= Mathf.Sign(v) * stopDv;

            m_speed = v;

            // Turn about the up axis.
            if (angle != 0.0f && v != 0.0f)
            {
                float yawRate = v * Mathf.Tan(angle * Mathf.Deg2Rad) / Wheelbase();
                transform.Rotate(0.0f, yawRate * Mathf.Rad2Deg * dt, 0.0f);
                forward = transform.forward;
            }

            if (m_rigidbody != null) m_rigidbody.velocity = forward * v;
            else transform.position = transform.position + forward * (v * dt);
        }

        /// <summary>Distance between the foremost and rearmost wheel colliders along the forward axis.</summary>
        float Wheelbase()
        {
            float min = float.MaxValue, max = float.MinValue;
            int count = 0;
            if (wheels != null)
            {
                for (int i = 0; i < wheels.Length; i++)
                {
                    if (wheels[i] == null || wheels[i].wheelCollider == null) continue;
                    float z = transform.InverseTransformPoint(wheels[i].wheelCollider.transform.position).z;
                    min = Mathf.Min(min, z);
                    max = Mathf.Max(max, z);
                    count++;
                }
            }
            float length = count >= 2 ? max - min : 0.0f;
            return length > 0.1f ? length : Mathf.Max(0.1f, defaultWheelbase);
        }
    }
}

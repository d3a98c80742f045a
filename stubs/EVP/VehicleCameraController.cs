// Stand-in for Edy's Vehicle Physics (EVP): VehicleCameraController, the camera that follows a
// vehicle.
using UnityEngine;

namespace EVP
{
    /// <summary>
    /// Moves this camera after the target each LateUpdate, by mode:
    /// AttachTo puts it at the target's pose; SmoothFollow puts it behind and above the target,
    /// easing towards that spot, and looks at the target; MouseOrbit orbits the target at
    /// orbitDistance, turned by the "Mouse X"/"Mouse Y" axes. With no target it stays still.
    /// </summary>
    public class VehicleCameraController : MonoBehaviour
    {
        public enum Mode { AttachTo, SmoothFollow, MouseOrbit }

        public Mode mode = Mode.SmoothFollow;
        public Transform target;

        public float followDistance = 10.0f;
        public float followHeight = 5.0f;
        /// <summary>Share of the way to the follow spot covered each second (0 jumps there).</summary>
        public float followDamping = 3.0f;

        public float orbitDistance = 10.0f;
        public float orbitSensitivity = 5.0f;
        public float orbitMinPitch = -20.0f;
        public float orbitMaxPitch = 80.0f;

        float m_orbitYaw;
        float m_orbitPitch = 15.0f;

        void LateUpdate()
        {
            if (target == null) return;

            switch (mode)
            {
                case Mode.AttachTo:
                    transform.position = target.position;
                    transform.rotation = target.rotation;
                    break;

                case Mode.SmoothFollow:
                {
                    Vector3 wanted = target.position - target.forward * followDistance + Vector3.up * followHeight;
                    float t = followDamping > 0.0f ? Mathf.Clamp01(followDamping * Time.deltaTime) : 1.0f;
                    transform.position = Vector3.Lerp(transform.position, wanted, t);
                    transform.LookAt(target.position);
                    break;
                }

                case Mode.MouseOrbit:
                {
                    if (Time.timeScale != 0.0f)
                    {
                        m_orbitYaw += Input.GetAxis("Mouse X") * orbitSensitivity;
                        m_orbitPitch = Mathf.Clamp(m_orbitPitch - Input.GetAxis("Mouse Y") * orbitSensitivity, orbitMinPitch, orbitMaxPitch);
                    }
                    Quaternion rotation = Quaternion.Euler(m_orbitPitch, m_orbitYaw, 0.0f);
                    transform.position = target.position + rotation * new Vector3(0.0f, 0.0f, -orbitDistance);
                    transform.rotation = rotation;
                    break;
                }
            }
        }
    }
}

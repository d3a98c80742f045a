using UnityEngine;

/// <summary>
/// Adds a forward push to the Rigidbody on this object while the key is used, in one of two modes.
/// </summary>
public class VehicleNitro : MonoBehaviour
{
    public Mode mode = Mode.Acceleration;
    public enum Mode
    {
        Acceleration,
        Impulse
    }

    public float value = 10f;
    public float maxVelocity = 50f;
    public KeyCode key = KeyCode.N;
    private Rigidbody m_rigidbody;

    private void OnEnable()
    {
        // A Rigidbody is needed on the same object; without one, Update and FixedUpdate throw.
        m_rigidbody = this.GetComponent<Rigidbody>();


    }

    // Update is called once per frame
    void Update()
    {
        // Impulse uses GetKeyDown, which is set for one frame only, so it is read in Update rather
        // than FixedUpdate.
        if (mode == Mode.Impulse)
        {
            if (Input.GetKeyDown(key))
            {
                // The limit is checked before the push, so one impulse can still take the speed
                // past maxVelocity.
                if (m_rigidbody.velocity.magnitude < maxVelocity)
                {
                    // VelocityChange adds value m/s at once, whatever the mass.
                    m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.VelocityChange);
                }

            }
        }

    }
    void FixedUpdate()
    {

        // Held-key acceleration is applied once per physics step, so it does not depend on frame
        // rate.
        if (mode == Mode.Acceleration)
        {
            if (Input.GetKey(key))
            {
                if (m_rigidbody.velocity.magnitude < maxVelocity)
                {
                    m_rigidbody.AddRelativeForce(Vector3.forward * value, ForceMode.Acceleration);
                }

            }

        }
    }
}

using UnityEngine;

/// <summary>
/// Spins the Rigidbody about local x with the Up and Down arrows. When both are held, Up wins.
/// </summary>
public class ExampleWheelController : MonoBehaviour
{
    private static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    public float acceleration;
    public Renderer motionVectorRenderer = null;

    private Rigidbody m_Rigidbody = null;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // The 100 rad/s cap matches the divisor below. At the cap, velocityModifier reaches ±1
        // before clamping.
        m_Rigidbody.maxAngularVelocity = 100.0f;
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKey(KeyCode.UpArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(-1.0f * acceleration, 0, 0), ForceMode.Acceleration);
        else
            if (Input.GetKey(KeyCode.DownArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(1.0f * acceleration, 0, 0), ForceMode.Acceleration);

        // Control the speed at which per-object motion vectors are generated which is dependent on how fast the object spins
        // It is recommended to cap this at a max. value of 0.25f to prevent over-bluring of the object when it spins
        float velocityModifier = -m_Rigidbody.angularVelocity.x / 100.0f;

        if (motionVectorRenderer)
        {
            // Example: an x spin of -25 rad/s gives 0.25, the clamp limit, and faster spins stay
            // at 0.25. Renderer.material works on a per-renderer material instance.
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(velocityModifier, -0.25f, 0.25f));
        }
    }
}

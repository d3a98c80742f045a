/*
 * Gives the attached Rigidbody an instant velocity change along the normalized direction when the
 * configured key is first pressed.
 */
using UnityEngine;
namespace EVP
{
    [RequireComponent(typeof(Rigidbody))]
	public class RigidbodyImpulse : MonoBehaviour
	{
        Rigidbody m_rigidbody;
        public float velocity = 6;
        public Vector3 direction = Vector3.up;
        public KeyCode key = KeyCode.E;

        void OnEnable() { m_rigidbody = GetComponent<Rigidbody>(); }

        void Update () 
		{
            // VelocityChange ignores mass, so with velocity 6 and direction up any body gains 6
            // units per second upward.
            if (Input.GetKeyDown(key)) m_rigidbody.AddForce(direction.normalized * velocity, ForceMode.VelocityChange);
		}
	}
}

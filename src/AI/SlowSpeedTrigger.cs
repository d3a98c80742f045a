/*
 * Applies a soft brake to any collider tagged Car when it enters, with no action on exit.
 */
using AI.Cars;
using UnityEngine;

namespace AI
{
	public class SlowSpeedTrigger : MonoBehaviour
    {
        private void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.CompareTag("Car"))
                col.GetComponent<Car>().Brake(BrakeType.Soft);
        }
    }
}

/*
 * Brakes cars that enter its box with the configured BrakeType and, when CancelBrakeOnExit is set,
 * cancels that same brake as they leave. A collider tagged Car is expected to carry a Car
 * component, since the GetComponent result is used directly.
 */
using AI.Cars;
using UnityEngine;

namespace AI
{
    [RequireComponent(typeof(BoxCollider))]
    public class BrakeCarTrigger : MonoBehaviour
    {
        [SerializeField]
        private BrakeType brake;
        [SerializeField]
        private bool cancelBrakeOnExit;

        public BrakeType Brake { get => brake; set => brake = value; }
        public bool CancelBrakeOnExit { get => cancelBrakeOnExit; set => cancelBrakeOnExit = value; }

        private void OnTriggerEnter(Collider col)
        {
            if(col.gameObject.CompareTag("Car"))
                col.GetComponent<Car>().Brake(brake);
        }

        private void OnTriggerExit(Collider col)
        {
            if (col.gameObject.CompareTag("Car") && cancelBrakeOnExit)
                col.GetComponent<Car>().CancelBrake(brake);
        }
    }
}

/*
 * Issues a hard brake to each collider with the chosen car tag on entry and again on every physics
 * step it stays inside, so a car keeps being stopped for as long as it overlaps the box.
 */
using AI.Cars;
using UnityEngine;
namespace AI
{
    [RequireComponent(typeof(BoxCollider))]
    public class CarHardStopTrigger : MonoBehaviour
    {
        [TagSelector]
        [SerializeField]
        private string carTag = "Car";
        
        private void OnTriggerEnter(Collider other)
        {
            SendHardStopEvent(other);
        }

        private void OnTriggerStay(Collider other)
        {
            SendHardStopEvent(other);
        }

        private void SendHardStopEvent(Collider other)
        {
            if(other.CompareTag(carTag))
                other.GetComponent<Car>().Brake(BrakeType.Hard);
        }
    }
}

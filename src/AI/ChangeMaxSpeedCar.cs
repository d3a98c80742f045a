/*
 * When a car enters, this either restores the car's default top speed or caps it at ToSpeed, as
 * chosen by ToMaxCarSpeed; both fields are public but hidden from the inspector.
 */
using AI.Cars;
using UnityEngine;

namespace AI
{
    [RequireComponent(typeof(BoxCollider))]
    public class ChangeMaxSpeedCar : MonoBehaviour
    {
        [HideInInspector]
        public bool ToMaxCarSpeed;
        [HideInInspector]
        public float ToSpeed;

        private void OnTriggerEnter(Collider col)
        {
            if (col.CompareTag("Car"))
            {
                Car car = col.GetComponent<Car>();
                
                if(ToMaxCarSpeed)
                    car.DefaultMaxSpeed();
                else
                    car.SetMaxSpeed(ToSpeed);
            }
        }
    }
}

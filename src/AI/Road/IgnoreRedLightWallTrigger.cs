/*
 * While a collider tagged LightSignalCol stays inside, tells the CarTrafficLight on this object or
 * a parent to ignore its red-light walls, restarting the 15-second window on every physics step.
 */
using UnityEngine;

namespace AI.Road
{
    [RequireComponent(typeof(BoxCollider))]
    public class IgnoreRedLightWallTrigger : MonoBehaviour
    {
        private CarTrafficLight carTrafficLight;

        private void Awake()
        {
            carTrafficLight = GetComponentInParent<CarTrafficLight>();
        }

        private void OnTriggerStay(Collider col)
        {
            if (col.CompareTag("LightSignalCol"))
                carTrafficLight.IgnoreRedLightWalls();
        }
    }
}

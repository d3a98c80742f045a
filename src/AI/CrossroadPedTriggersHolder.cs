/*
 * Opens or closes every CrossroadPedTrigger under this object together; PedTrafficLight drives it
 * when its light changes.
 */
using UnityEngine;

namespace AI
{
    public class CrossroadPedTriggersHolder : MonoBehaviour
    {
        private CrossroadPedTrigger[] crossroadPedTriggers;
        
        public void ActivateCrossroads()
        {
            SetActiveCrossroads(true);
        }

        public void DisactivateCrossroads()
        {
            SetActiveCrossroads(false);
        }

        private void Awake()
        {
            // Collected in Awake, so a crossroad that opens with its pedestrian light finds them.
            crossroadPedTriggers = GetComponentsInChildren<CrossroadPedTrigger>();
        }

        private void SetActiveCrossroads(bool active)
        {
            // GetComponentsInChildren without arguments skips inactive children, so triggers that
            // were inactive at Awake are never switched.
            foreach (CrossroadPedTrigger crossroadPedTrigger in crossroadPedTriggers)
                crossroadPedTrigger.IsCrosswalkActive = active;
        }
    }
}

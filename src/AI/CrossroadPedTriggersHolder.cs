using UnityEngine;

namespace AI
{
    /// <summary>
    /// Switches every CrossroadPedTrigger below it on or off together.
    /// </summary>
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

        private void Start()
        {
            // Collected in Start, so calls before Start find the array null.
            crossroadPedTriggers = GetComponentsInChildren<CrossroadPedTrigger>();
        }

        private void SetActiveCrossroads(bool active)
        {
            foreach (CrossroadPedTrigger crossroadPedTrigger in crossroadPedTriggers)
                crossroadPedTrigger.IsCrosswalkActive = active;
        }
    }
}

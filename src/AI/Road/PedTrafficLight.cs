/*
 * Maps a pedestrian light's stoppers onto crossings: when the light opens, its
 * CrossroadPedTriggersHolder groups are activated, releasing waiting pedestrians; when it closes,
 * they are deactivated, so newly arriving pedestrians stop.
 */
using UnityEngine;

namespace AI.Road
{
	public class PedTrafficLight : TrafficLight
    {
        [Space]
        [SerializeField]
        private CrossroadPedTriggersHolder[] pedTriggers;

        public override void EnableStoppers()
        {
            SetEnabledPedTriggers(false);
        }

        public override void DisableStoppers()
        {
            SetEnabledPedTriggers(true);
        }

        private void SetEnabledPedTriggers(bool enable)
        {
            foreach (CrossroadPedTriggersHolder crossroadPedTriggersHolder in pedTriggers)
            {
                if (enable)
                    crossroadPedTriggersHolder.ActivateCrossroads();
                else
                    crossroadPedTriggersHolder.DisactivateCrossroads();
            }
        }
    }
}

/*
 * Adds car-specific objects to a traffic light: EnableStoppers, called by the crossroad controller
 * before red, turns the red-light walls and car stoppers on and the priority triggers off, and
 * DisableStoppers, called when the light's turn starts, does the reverse. IgnoreRedLightWalls
 * moves the walls to the IgnoreRayAndColl layer for 15 seconds, then back to Ignore Raycast.
 */
using System.Collections;
using UnityEngine;

namespace AI.Road
{
    public class CarTrafficLight : TrafficLight
    {
        [Space]
        [SerializeField]
        private GameObject[] carStoppers;
        [Space]
        [SerializeField]
        private GameObject[] redLightWalls;
        [Space]
        [SerializeField]
        private GameObject[] priorityTriggers;

        private Coroutine coroutine;

        public override void EnableStoppers()
        {
            SetActive(redLightWalls, true);
            SetActive(carStoppers, true);
            SetActive(priorityTriggers, false);
        }

        public override void DisableStoppers()
        {
            SetActive(carStoppers, false);
            SetActive(redLightWalls, false);
            SetActive(priorityTriggers, true);
        }
        
        // Эта функция выключает красную стену с помощью триггера
        public void IgnoreRedLightWalls()
        {
            // IgnoreRedLightWallTrigger calls this on every physics step while its signal collider
            // is inside, so each call restarts the timer and the walls stay ignored until 15
            // seconds after the last such step.
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
                coroutine = null;
            }
            
            coroutine = StartCoroutine(IgnoreRedLightWallsCoroutine());
        }

        private IEnumerator IgnoreRedLightWallsCoroutine()
        {
            ChangeLayerRedLightWalls("IgnoreRayAndColl");
            yield return new WaitForSeconds(15);
            ChangeLayerRedLightWalls("Ignore Raycast");
        }

        private void ChangeLayerRedLightWalls(string layerName)
        {
            foreach (GameObject redLightWall in redLightWalls)
                redLightWall.layer = LayerMask.NameToLayer(layerName);
        }
    }
}

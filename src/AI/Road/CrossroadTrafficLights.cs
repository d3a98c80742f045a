/*
 * Base for crossroad light controllers. On enable it sets the lights red and then repeats the
 * subclass's CrossroadIteration forever, waiting for each pass to finish; WorkWithTrafficLight
 * takes one light through its phases, raising pedestrian stoppers early and car stoppers late.
 */
using System.Collections;
using UnityEngine;

namespace AI.Road
{
    public abstract class CrossroadTrafficLights : MonoBehaviour
    {
        [SerializeField]
        protected float PedWaitTimeBeforeYellow = 6f;

        private Coroutine crossroadCoroutine;

        protected abstract void ResetTrafficLights();

        protected abstract IEnumerator CrossroadIteration();

        /// <summary>
        /// Car light example, greenTime 20 and yellowTime 2: stoppers drop, yellow 2 s if the light
        /// has one, green 20 s, yellow 2 s, then stoppers rise and red shows, 24 s in all. A
        /// pedestrian light with greenTime 16 is green 10 s, closes its crossings, stays green 6 s
        /// more, waits the yellow time and turns red.
        /// </summary>
        protected IEnumerator WorkWithTrafficLight(TrafficLight trafficLight, float greenTime, float yellowTime)
        {
            var isPedTrafficLight = trafficLight is PedTrafficLight;

            if (isPedTrafficLight)
                greenTime -= PedWaitTimeBeforeYellow;

            trafficLight.DisableStoppers();

            if (trafficLight.HaveYellow)
            {
                EnableLight(LightColor.Yellow, trafficLight);
                yield return new WaitForSeconds(yellowTime);
            }

            EnableLight(LightColor.Green, trafficLight);
            yield return new WaitForSeconds(greenTime);

            if (isPedTrafficLight)
                trafficLight.EnableStoppers(); // PedTrafficLight заранее раздвигает пешеходку для смены светофора

            if (isPedTrafficLight)
                yield return new WaitForSeconds(PedWaitTimeBeforeYellow);

            if (trafficLight.HaveYellow)
                EnableLight(LightColor.Yellow, trafficLight);

            // This wait also happens for lights without yellow, so red still comes yellowTime
            // after the green phase ends.
            yield return new WaitForSeconds(yellowTime);

            if (!isPedTrafficLight)
                trafficLight.EnableStoppers(); // Машинные стоперы могут приподниматься позыже

            EnableLight(LightColor.Red, trafficLight);
        }

        protected void EnableLight(LightColor lightColor, params TrafficLight[] trafficLights)
        {
            foreach (TrafficLight trafficLight in trafficLights)
            {
                if (trafficLight != null)
                    trafficLight.EnableLight(lightColor);
            }
        }

        private void OnEnable()
        {
            crossroadCoroutine = StartCoroutine(CrossroadCycle());
        }

        private void OnDisable()
        {
            StopCoroutine(crossroadCoroutine);
        }

        private IEnumerator CrossroadCycle()
        {
            ResetTrafficLights();

            while (true)
            {
                yield return StartCoroutine(CrossroadIteration());
            }
        }
    }
}

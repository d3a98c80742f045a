/*
 * Gives each light in trafficLights a turn in array order, using carGreenTime for car lights,
 * pedGreenTime for any other light and one shared yellow time; the lazy Select starts each light's
 * coroutine only after the previous one has finished.
 */
using System.Linq;
using System.Collections;
using UnityEngine;

namespace AI.Road
{
    public class CrossroadTrafficLightsByTurns : CrossroadTrafficLights
    {
        [Space]
        [SerializeField]
        private TrafficLight[] trafficLights;

        [SerializeField]
        private float carGreenTime = 20;
        [SerializeField]
        private float pedGreenTime = 16;
        [SerializeField]
        private float yellowTime = 2;

        protected override void ResetTrafficLights()
        {
            EnableLight(LightColor.Red, trafficLights);
        }

        protected override IEnumerator CrossroadIteration()
        {
            return trafficLights
                .Select(trafficLight => new
                {
                    trafficLight = trafficLight,
                    greenTime = GetGreenTime(trafficLight)
                })
                .Select(a => StartCoroutine(WorkWithTrafficLight(a.trafficLight, a.greenTime, yellowTime)))
                .GetEnumerator();
        }

        private float GetGreenTime(TrafficLight trafficLight)
        {
            // Example: a CarTrafficLight gets 20 s of green by default; a PedTrafficLight gets 16
            // s, 6 of them with its crossings already closed.
            return trafficLight is CarTrafficLight ? carGreenTime : pedGreenTime;
        }
    }
}

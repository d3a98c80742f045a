/*
 * Runs its stages one after another, each stage's light getting its own green and yellow times.
 * CrossroadIteration returns a lazy enumerator: each step starts the next stage's coroutine and
 * yields its Coroutine, so the base cycle waits for that stage to finish before starting the next.
 */
using System;
using System.Linq;
using System.Collections;
using UnityEngine;

namespace AI.Road
{
    public class CrossroadTrafficLightsByStages : CrossroadTrafficLights
    {
        [SerializeField]
        private CrossroadTrafficLightStage[] stages;

        protected override void ResetTrafficLights()
        {
            TrafficLight[] trafficLights = stages
                .Select(stage => stage.TrafficLight)
                .ToArray();

            // Null stage lights are skipped by EnableLight.
            EnableLight(LightColor.Red, trafficLights);
        }

        protected override IEnumerator CrossroadIteration()
        {
            return stages
                .Select(stage => StartCoroutine(WorkWithTrafficLight(stage.TrafficLight, stage.GreenTime, stage.YellowTime)))
                .GetEnumerator();
        }
    }

    [Serializable]
    public class CrossroadTrafficLightStage
    {
        [SerializeField]
        private TrafficLight trafficLight;

        [Space]
        [SerializeField]
        private float greenTime = 15;
        [SerializeField]
        private float yellowTime = 2;

        public TrafficLight TrafficLight => trafficLight;
        public float GreenTime => greenTime;
        public float YellowTime => yellowTime;
    }
}

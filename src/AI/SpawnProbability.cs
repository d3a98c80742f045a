/*
 * Pairs a prefab with an integer probability, serialized so lists of these can be edited in the
 * Unity inspector.
 */
using System;
using UnityEngine;

namespace AI
{
    [Serializable]
    public class SpawnProbability
    {
        [SerializeField]
        private GameObject prefab;
        [SerializeField]
        private int probability;

        public GameObject Prefab { get => prefab; }
        public int Probability { get => probability; }
    }
}

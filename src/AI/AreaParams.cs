/*
 * Per-area car limits read by Spawner, which picks the entry whose Name equals its current area
 * and uses the low, middle or big amount according to the game hour.
 */
using System;
using UnityEngine;

namespace AI
{
    [Serializable]
    public class AreaParams
    {
        [SerializeField]
        private string name;
        [SerializeField]
        private int lowAmount;
        [SerializeField]
        private int middleAmount;
        [SerializeField]
        private int bigAmount;

        public string Name => name;
        public int LowAmount => lowAmount;
        public int MiddleAmount => middleAmount;
        public int BigAmount => bigAmount;
    }
}

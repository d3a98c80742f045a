/*
 * Serializable min/max float pair; Spawner draws its delay between spawns from it.
 */
using System;

namespace AI
{
    [Serializable]
    public class Range
    {
        public float min;
        public float max;
        
        public Range(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }
}

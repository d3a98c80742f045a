/*
 * Holds pedestrians at one edge of a crosswalk while it is closed. A pedestrian's first entry
 * marks it as on the crossing and, if the crosswalk is inactive, stops it and queues it; opening
 * the crosswalk resumes every queued pedestrian and empties the queue.
 */
using System.Collections.Generic;
using AI.Peds;
using UnityEngine;

namespace AI
{
    public class CrossroadPedTrigger : MonoBehaviour
    {
        private const string PedTag = "Ped";

        private readonly List<Ped> pedestrians = new List<Ped>();

        private bool isCrosswalkActive;

        public bool IsCrosswalkActive
        {
            get => isCrosswalkActive;
            // Only switching to true releases the queue; switching to false leaves nobody stopped
            // and only affects later arrivals.
            set
            {
                isCrosswalkActive = value;
                
                if (value)
                    ResumeMovement();
            }
        }
        
        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag(PedTag))
            {
                var ped = other.GetComponent<Ped>();

                // Забить болт, если пешеход уже хеппинбился о эту пешеходку
                if (ped.LastCrossroadPedTrigger == this)
                    return;
                
                // Example: a pedestrian with OnCrossroad false enters trigger A and is marked,
                // remembered and perhaps stopped; at trigger B on the far side its flag is cleared
                // while its last trigger stays A.
                if (ped.OnCrossroad)
                    ped.OnCrossroad = false;
                else
                {
                    // То есть 1 раз он проходит OnCrossroad = false
                    // 2 раза проходит OnCrossroad = true
                    ped.OnCrossroad = true;
                    ped.LastCrossroadPedTrigger = this;

                    if (!isCrosswalkActive)
                    {
                        ped.Stop();
                        pedestrians.Add(ped);
                    }
                }
            }
        }

        private void ResumeMovement()
        {
            pedestrians.ForEach(ped => ped.Resume());
            pedestrians.Clear();
        }
    }
}

/*
 * Marks any pedestrian entering this collider as being on a crossing, without stopping it.
 */
using UnityEngine;
using AI.Peds;

namespace AI
{
    public class PedOnCrossroadActivator : MonoBehaviour
    {
        private void OnTriggerEnter(Collider col)
        {
            if (col.CompareTag("Ped"))
                col.GetComponent<Ped>().OnCrossroad = true;
        }
    }
}

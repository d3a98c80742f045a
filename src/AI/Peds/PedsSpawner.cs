using System.Collections.Generic;
using UnityEngine;

namespace AI.Peds
{
    /// <summary>
    /// Spawns pedestrians at the waypoints near the player; they walk over the same waypoints.
    /// Pedestrians farther than maxRadius + DespawnMargin from the player are destroyed.
    /// </summary>
    public class PedsSpawner : Spawner
    {
        private const float DespawnMargin = 20;

        [Header("Peds")]
        [SerializeField]
        private SpawnProbability[] peds;

        private readonly List<Ped> spawnedPeds = new List<Ped>();

        private GameObject player;

        protected override bool CreateObject(Transform waypoint)
        {
            GameObject prefab = SpawnerPrefabs.Choose(peds);

            if (prefab == null)
                return false;

            Ped ped = Instantiate(prefab, waypoint.position, waypoint.rotation, transform).GetComponent<Ped>();
            spawnedPeds.Add(ped);
            ped.Walk(waypoints, waypoint);
            return true;
        }

        /// <summary>
        /// Destroys every pedestrian; the count drops to zero.
        /// </summary>
        public void DestroyAllPeds()
        {
            foreach (Ped ped in spawnedPeds)
                Destroy(ped.gameObject);

            spawnedPeds.Clear();
            ObjectsCount = 0;
        }

        private void Update()
        {
            if (player == null)
            {
                player = GameObject.FindGameObjectWithTag(playerTag);

                if (player == null)
                    return;
            }

            float despawnDistance = maxRadius + DespawnMargin;

            foreach (Ped ped in spawnedPeds.ToArray())
            {
                if (Vector3.Distance(ped.transform.position, player.transform.position) > despawnDistance)
                {
                    spawnedPeds.Remove(ped);
                    Destroy(ped.gameObject);
                    ObjectsCount--;
                }
            }
        }
    }
}

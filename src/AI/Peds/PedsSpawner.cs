using System.Collections.Generic;
using UnityEngine;

namespace AI.Peds
{
    /// <summary>
    /// Spawns pedestrians at the waypoints near the player; they walk over the same waypoints.
    /// Pedestrians farther than maxRadius + despawnMargin from the player are destroyed.
    /// </summary>
    public class PedsSpawner : Spawner
    {
        [Header("Peds")]
        [SerializeField]
        private SpawnProbability[] peds;
        [SerializeField]
        private float despawnMargin = 20;
        [SerializeField]
        private float despawnCheckInterval = 1;

        private readonly List<Ped> spawnedPeds = new List<Ped>();

        private GameObject player;
        private float despawnTimer;

        protected override bool CreateObject(Transform waypoint)
        {
            GameObject prefab = SpawnerPrefabs.Choose(peds);

            if (prefab == null)
                return false;

            GameObject go = Instantiate(prefab, waypoint.position, waypoint.rotation, transform);
            Ped ped = go.GetComponent<Ped>();

            if (ped == null)
            {
                Destroy(go);
                return false;
            }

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
            {
                if (ped != null)
                    Destroy(ped.gameObject);
            }

            spawnedPeds.Clear();
            ObjectsCount = 0;
        }

        private void Update()
        {
            despawnTimer += Time.deltaTime;

            if (despawnTimer < despawnCheckInterval)
                return;

            despawnTimer = 0f;

            // Pedestrians destroyed by anything else (a scene unload) no longer count.
            ObjectsCount = Mathf.Max(0, ObjectsCount - spawnedPeds.RemoveAll(p => p == null));

            if (player == null)
            {
                player = GameObject.FindGameObjectWithTag(playerTag);

                if (player == null)
                    return;
            }

            float despawnDistance = maxRadius + despawnMargin;

            foreach (Ped ped in spawnedPeds.ToArray())
            {
                if (Vector3.Distance(ped.transform.position, player.transform.position) > despawnDistance)
                {
                    spawnedPeds.Remove(ped);
                    Destroy(ped.gameObject);
                    ObjectsCount = Mathf.Max(0, ObjectsCount - 1);
                }
            }
        }
    }
}

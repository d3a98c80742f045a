using System.Collections.Generic;
using UnityEngine;

namespace AI.Peds
{
    /// <summary>
    /// A pedestrian (tagged Ped) walking from waypoint to waypoint: at each one it goes on to a
    /// random other waypoint within neighbourRadius, turning back only at a dead end. Crosswalk
    /// triggers stop it and let it go on.
    /// </summary>
    public class Ped : MonoBehaviour
    {
        [SerializeField]
        private float walkSpeed = 1.4f;
        [SerializeField]
        private float reachDistance = 0.5f;
        [SerializeField]
        private float neighbourRadius = 25f;

        private List<Transform> waypoints;
        private Transform previous;
        private Transform target;
        private bool stopped;

        /// <summary>
        /// Set by the crosswalk triggers while the pedestrian is on a crossing.
        /// </summary>
        public bool OnCrossroad { get; set; }

        public CrossroadPedTrigger LastCrossroadPedTrigger { get; set; }

        public void Stop()
        {
            stopped = true;
        }

        public void Resume()
        {
            stopped = false;
        }

        /// <summary>
        /// Starts walking from the start waypoint over the given waypoints.
        /// </summary>
        public void Walk(List<Transform> pathWaypoints, Transform start)
        {
            waypoints = pathWaypoints;
            target = start;
        }

        private void Update()
        {
            if (stopped || target == null)
                return;

            Vector3 position = transform.position;

            if (Vector3.Distance(position, target.position) <= reachDistance)
            {
                ChooseNextWaypoint();
                return;
            }

            transform.position = Vector3.MoveTowards(position, target.position, walkSpeed * Time.deltaTime);

            // Faces the way it walks.
            Vector3 look = target.position - position;
            look.y = 0f;
            transform.rotation = Quaternion.LookRotation(look, Vector3.up);
        }

        private void ChooseNextWaypoint()
        {
            var candidates = new List<Transform>();

            foreach (Transform waypoint in waypoints)
            {
                if (waypoint != null && waypoint != target && waypoint != previous
                    && waypoint.gameObject.activeInHierarchy
                    && Vector3.Distance(waypoint.position, target.position) <= neighbourRadius)
                    candidates.Add(waypoint);
            }

            // At a dead end the pedestrian goes back the way it came.
            if (candidates.Count == 0 && previous != null)
                candidates.Add(previous);

            if (candidates.Count == 0)
                return;

            previous = target;
            target = candidates[Random.Range(0, candidates.Count)];
        }
    }
}

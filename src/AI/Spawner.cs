/*
 * Base for components that keep populating a road with objects around the player. Awake gathers
 * the waypoints under road, Start looks up the game clock and sets the area, and a coroutine
 * started on enable waits for Start and a player, then periodically asks the subclass to create an
 * object at a random active waypoint at a suitable distance. The allowed count follows the current
 * area and game hour.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AI
{
    public abstract class Spawner : MonoBehaviour
    {
        [SerializeField]
        private GameObject road;

        [Space]
        [Header("Tags settings")]
        [TagSelector]
        [SerializeField]
        protected string playerTag;
        [TagSelector]
        [SerializeField]
        protected string waypointTag;

        [Space]
        [Header("Spawner settings")]
        [SerializeField]
        protected int maxObjectsCount;
        [SerializeField]
        protected float minRadius;
        [SerializeField]
        protected float maxRadius;
        [SerializeField]
        protected Range timeBetweenSpawn;

        [Header("Counts")]
        [SerializeField]
        protected AreaParams[] areas;
        

        private GameObject player;
        private bool playerIsNotNull;
        private float time;
        protected List<Transform> waypoints;
        /// <summary>
        /// Raised on each successful CreateObject; nothing in this class lowers it, and spawning
        /// pauses while it is at or above maxObjectsCount.
        /// </summary>
        protected int ObjectsCount;
        private FreeMode.GameTime gameTime;
        private CurrentTime currentTime;
        private bool initSuccess;

        private Coroutine spawnerCoroutine;
        /// <summary>
        /// Starts empty so the first Area assignment in Finder always counts as a change and
        /// applies the hour-based limit.
        /// </summary>
        private string area = "";

        protected abstract bool CreateObject(Transform waypoint);

        public string Area
        {
            // Assigning the current name again does nothing, so the limit is only recomputed when
            // the area changes.
            set
            {
                if (value != area)
                {
                    area = value;
                    ChangeMaxObjectsCount();
                }
            }
        }

        private void Awake()
        {
            waypoints = FindAllWaypoints(road.transform, waypointTag);
        }

        protected virtual void Start()
        {
            ObjectsCount = 0;
            Finder();
            initSuccess = true;
        }

        public void Finder()
        {
            gameTime = FindObjectOfType<FreeMode.GameTime>();
            currentTime = FindObjectOfType<CurrentTime>();
            Area = "___";
        }

        private void OnEnable()
        {
            if (spawnerCoroutine != null)
                StopCoroutine(spawnerCoroutine);
            
            spawnerCoroutine = StartCoroutine(SpawnerCoroutine());
        }

        private void OnDisable()
        {
            if (spawnerCoroutine != null)
            {
                StopCoroutine(spawnerCoroutine);
                spawnerCoroutine = null;
            }
        }

        private IEnumerator SpawnerCoroutine()
        {
            playerIsNotNull = player != null;
            
            // OnEnable runs before Start, so the first pass waits here for initSuccess as well as
            // for a tagged player, checking every half second.
            while (!initSuccess || !playerIsNotNull)
            {
                if(!playerIsNotNull)
                    FindPlayer();
                yield return new WaitForSeconds(0.5f);
            }

            while (true)
            {
                // Random.Range with floats includes both bounds, so with min 1 and max 3 each wait
                // lasts anywhere from 1 to 3 seconds.
                yield return new WaitForSeconds(Random.Range(timeBetweenSpawn.min, timeBetweenSpawn.max));

                if (ObjectsCount < maxObjectsCount)
                {
                    // Candidates are waypoints active in the hierarchy and inside the distance
                    // ring around the player; with none, the loop just waits for the next tick.
                    var waypointArray = waypoints
                        .Where(t => t.gameObject.activeInHierarchy && CheckDistance(t))
                        .ToArray();
                    
                    if (waypointArray.Length == 0)
                        continue;
                    
                    Transform waypoint = waypointArray[Random.Range(0, waypointArray.Length)];

                    if (waypoint != null)
                    {
                        if (waypoint.gameObject.activeSelf)
                        {
                            // CreateObject reports whether an object was made, and only then does
                            // the count grow.
                            if (CreateObject(waypoint))
                                ObjectsCount++;
                        }
                    }
                }
            }
        }

        private List<Transform> FindAllWaypoints(Transform parent, string waypointTag)
        {
            List<Transform> waypoints = new List<Transform>();

            // A tagged transform is taken as a waypoint and its own children are not searched, so
            // waypoints nested under another waypoint are not collected.
            if (parent.CompareTag(waypointTag))
                waypoints.Add(parent);
            else
            {
                for (int i = 0; i < parent.childCount; i++)
                    waypoints.AddRange(FindAllWaypoints(parent.GetChild(i), waypointTag));
            }

            return waypoints;
        }

        private void ChangeMaxObjectsCount()
        {
            int hours;

            // GameTime's hour is preferred over CurrentTime's; with neither found, maxObjectsCount
            // keeps its inspector value.
            if (gameTime != null)
                hours = gameTime.timeKeeper.Hour;
            else if (currentTime != null)
                hours = currentTime.hours1;
            else
                return;
            
            foreach (AreaParams areaParams in areas)
            {
                if (areaParams.Name == area)
                {
                    // Hours 21 to 6 give the low amount, 9 to 15 and 18 to 20 the middle one, 7 to
                    // 8 and 16 to 17 the big one. Example: hour 17 gives BigAmount, hour 12
                    // MiddleAmount, hour 23 LowAmount. If no entry matches the area, the limit is
                    // unchanged.
                    if (hours >= 21 || hours < 7)
                        maxObjectsCount = areaParams.LowAmount;
                    else if (hours >= 9 && hours < 16 || hours >= 18 && hours < 21)
                        maxObjectsCount = areaParams.MiddleAmount;
                    else if (hours >= 7 && hours < 9 || hours >= 16 && hours < 18)
                        maxObjectsCount = areaParams.BigAmount;

                    break;
                }
            }
        }

        private void FindPlayer()
        {
            player = GameObject.FindGameObjectWithTag(playerTag);
            playerIsNotNull = player != null;
        }

        private bool CheckDistance(Transform waypoint)
        {
            if (player != null)
            {
                float distance = Vector3.Distance(player.transform.position, waypoint.position);
                // Both radii are inclusive: with minRadius 50 and maxRadius 150, waypoints 50 or
                // 150 units away qualify, ones 49 or 151 away do not.
                return distance >= minRadius && distance <= maxRadius;
            }

            // With the player gone this looks for a new one, so a replaced player bus is followed;
            // until one exists no waypoint is in range.
            FindPlayer();
            return false;
        }
    }
}

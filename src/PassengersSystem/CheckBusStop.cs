/*
 * Watches a trigger at a bus stop for the player's bus and, while the bus stays inside, polls
 * every half second to decide whether it is parked with at least one door flag false. On entry it
 * swaps passengers between the stop and the bus and starts the polling coroutine. On exit it
 * clears the shared flags on the stop and the bus and stops the coroutine. While the bus is
 * parked, each tick advances the timetable for this stop and marks the bus ready after a
 * one-second delay. When the door flags change, it recomputes allDoorOpen and has waiting
 * passengers pick a door.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

namespace PassengersSystem
{
    public class CheckBusStop : MonoBehaviour
    {
        /// <summary>
        /// True from the player bus entering the trigger until it leaves.
        /// </summary>
        public bool busHere;
        private Coroutine lastRoutine;
        private PlayerBus playerBus;
        private BusStop busStop;
        private bool setReady;
        private TimeTable TT;
        /// <summary>
        /// Snapshot of the bus door flags from the previous check, compared each tick to detect a
        /// change.
        /// </summary>
        private bool[] checkDoors;
        /// <summary>
        /// Reset on every entry so that CheckTime runs once per visit for a stop that is not the
        /// last on the route.
        /// </summary>
        private bool firstTime;


        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player") && other.GetComponent<PlayerBus>() != null)
            {
                busHere = true;
                firstTime = true;
                playerBus = other.gameObject.GetComponent<PlayerBus>();
                // Cached from the parent on the first entry and reused on later visits.
                if (!busStop)
                {
                    busStop = transform.parent.GetComponent<BusStop>();
                }

                // If TimeCanvas is absent, TT keeps any earlier value and may stay null; the
                // polling loop then logs a warning instead of touching the timetable.
                if (GameObject.Find("TimeCanvas"))
                {
                    TT = GameObject.Find("TimeCanvas").GetComponent<TimeTable>();
                }

                busStop.PasGoToBus(playerBus);
                playerBus.PasLeave(busStop);

                // Stopping the previous routine keeps only one poller running per trigger.
                if (lastRoutine != null)
                {
                    StopCoroutine(lastRoutine);
                }

                lastRoutine = StartCoroutine(Checkening(other.transform));
            }
        }

        private void OnTriggerExit(Collider other)
        {
            if (other.tag == "Player" && other.GetComponent<PlayerBus>() != null)
            {
                busStop.PasReturn(false);
                busStop.pasTaked = false;
                playerBus.pasLeaved = false;
                playerBus.busReadyToTake = false;
                playerBus.allDoorOpen = false;
                // Clears every nearExitPas slot so the next visit starts with zero counts.
                for (int i = 0; i < playerBus.nearExitPas.Length; i++)
                {
                    playerBus.nearExitPas[i] = 0;
                }
                playerBus = null;
                busHere = false;
                checkDoors = null;
                
                // A SetReady still pending after this point finds playerBus null and changes
                // nothing.
                if (lastRoutine != null)
                {
                    StopCoroutine(lastRoutine);
                }
            }
        }

        private IEnumerator Checkening(Transform BusTran)
        {
            if (Application.loadedLevelName == "tutorial")
            {
                busStop.isTutor = true;
                busStop.bc1 = BusTran.gameObject.GetComponent<Tutorial>();
            }
            else
            {
                busStop.isTutor = false;
                busStop.bc = BusTran.gameObject.GetComponent<BusControl>();
            }
            // Clone copies the array, so later in-place changes to door do not alter the snapshot.
            checkDoors = (busStop.isTutor ? busStop.bc1.door : busStop.bc.door).Clone() as bool[];

            while (true)
            {
                Vector3 oldPos = BusTran.position;
                yield return new WaitForSeconds(0.5f);
                
                // This is the squared distance moved in half a second. Moving 0.4 units gives
                // 0.16, which is below 0.2, so the bus counts as still.
                float movedDistance = (oldPos - BusTran.position).sqrMagnitude;
                setReady = false;
                foreach (bool doorV in (busStop.isTutor ? busStop.bc1.door : busStop.bc.door))
                {
                    if (!doorV)
                        setReady = true;
                }

                if (Mathf.Abs(movedDistance) < 0.2f && setReady)
                {
                    if (busStop.isTutor)
                    {
                        if (TT)
                        {
                            // On each parked tick, currentStop is raised by one while it is at
                            // most this stop's index. If the index is 3 and currentStop is 2, it
                            // becomes 3 on one tick and 4 on the next, then stays at index + 1.
                            for (int i = 0; i < busStop.routeSettings.RouteList[0].StopsOnRoute.Count; i++)
                            {
                                if (busStop == busStop.routeSettings.RouteList[0].StopsOnRoute[i])
                                {
                                    if (TT.currentStop <= i)
                                    {
                                        TT.currentStop += 1;
                                    }
                                }
                            }
                        }
                        else
                        {
                            Debug.LogWarning("[CheckBusStop] No TimeTable!");
                        }
                    }
                    else
                    {
                        if (TT)
                        {
                            for (int i = 0; i < busStop.routeSettings.RouteList[playerBus.indexRoute].StopsOnRoute.Count; i++)
                            {
                                if (busStop == busStop.routeSettings.RouteList[playerBus.indexRoute].StopsOnRoute[i])
                                {
                                    if (TT.currentStop <= i)
                                    {
                                        TT.playerBus = playerBus.GetComponent<BusControl>();
                                        TT.currentBusStop = gameObject;
                                        // At the last stop, setting currentStop to i + 1 makes
                                        // later ticks skip this branch. For other stops
                                        // currentStop is left unchanged, so the branch repeats
                                        // each tick, but firstTime keeps CheckTime to a single
                                        // call.
                                        if(busStop.routeSettings.RouteList[playerBus.indexRoute].StopsOnRoute.Count == i+1)
                                        {
                                            TT.currentStop = i + 1;
                                            TT.CheckTime(i);
                                            firstTime = false;
                                        }
                                        else
                                        {
                                            TT.WaitForNextStop = true;
                                            TT.StopNumber = i+1;
                                        }
                                        if (firstTime)
                                        {
                                            firstTime = false;
                                            TT.CheckTime(i);
                                        }
                                    }
                                }
                                
                            }
                        }
                        else
                        {
                            Debug.LogWarning("[CheckBusStop] No TimeTable!");
                        }
                    }

                    // When the bus is not yet ready, SetReady copies setReady into busReadyToTake
                    // after one second. The continue makes the door handling below wait for a
                    // later tick.
                    if(!playerBus.busReadyToTake)
                    {
                        setReady = true;
                        StopCoroutine(SetReady());
                        StartCoroutine(SetReady());
                        continue;
                    }

                    // Passengers are only redirected when at least one door flag differs from the
                    // snapshot.
                    if (checkDoors.SequenceEqual(busStop.isTutor ? busStop.bc1.door : busStop.bc.door))
                        continue;
                    if (!playerBus.busReadyToTake)
                        continue;

                    checkDoors = (busStop.isTutor ? busStop.bc1.door : busStop.bc.door).Clone() as bool[];
                    // allDoorOpen ends true only if every door flag is false.
                    playerBus.allDoorOpen = true;
                    foreach (bool doorV in checkDoors)
                    {
                        if (doorV)
                            playerBus.allDoorOpen = false;
                    }

                    foreach (GameObject stoper in busStop.PassengersOnStop)
                    {
                        Passanger passanger = stoper.GetComponent<Passanger>();
                        // Only passengers with a first path point who are not walking off are told
                        // to choose the nearest door.
                        if (passanger.pathToPlace[0] && !passanger.isWalkOff)
                        {
                            passanger.ChoseNearDoor();
                        }
                    }
                }
                else
                {
                    // If the bus moved, or every door flag is true, the snapshot is refreshed and
                    // readiness is cleared. The next stop then starts the one-second delay again.
                    checkDoors = (busStop.isTutor ? busStop.bc1.door : busStop.bc.door).Clone() as bool[];
                    
                    setReady = false;
                    if (playerBus)
                    {
                        playerBus.busReadyToTake = false;
                        playerBus.allDoorOpen = false;
                    }
                }
            }
        }

        /// <summary>
        /// Applies setReady after one second, so readiness depends on its value at the end of the
        /// delay, not at the start.
        /// </summary>
        private IEnumerator SetReady()
        {
            yield return new WaitForSeconds(1);
            if (playerBus)
                playerBus.busReadyToTake = setReady;
        }
    }
}

/*
 * Describes one free-mode route. linkToGameRoute gives its index in the game's route list, and map
 * and stop points are used for drawing. intervalsInMinutes[i] is the travel time to stop i and
 * waitTimesInMinutes[i] the wait there; FreeModeController.SetupRoute and GetActualTimesList read
 * both. busStopsIds are copied into the timetable. The setters store copies of the given point
 * lists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FreeMode
{
    [CreateAssetMenu(fileName = "RouteInfo", menuName = "FreeMode/Route Info")]
    public class RouteInfo : ScriptableObject
    {
        public string russianName;
        [Tooltip("Необходимо указать номер этого маршрута в Route System.")]
        public int linkToGameRoute;
        public List<Vector2> mapPoints;
        public List<Vector2> busStopPoints;
        public List<int> intervalsInMinutes = new List<int>();
        public List<int> waitTimesInMinutes = new List<int>();
        public List<int> busStopsIds = new List<int>();

        private void OnEnable()
        {
            if (waitTimesInMinutes.Count == 0)
            {
                // No waits: one zero wait per interval.
                waitTimesInMinutes = new List<int>(new int[intervalsInMinutes.Count]);
            }
        }

        public List<Vector2> GetMapPoints()
        {
            return mapPoints;
        }

        public List<Vector2> GetBusStopPoints()
        {
            // Pads busStopPoints with zero vectors until it matches busStopsIds, changing the
            // stored list. For example, 3 ids and 1 point get two (0, 0) entries added.
            if (busStopPoints.Count < busStopsIds.Count)
            {
                int differenceAmount = busStopsIds.Count - busStopPoints.Count;
                for (int i = 0; i < differenceAmount; i++)
                {
                    busStopPoints.Add(Vector2.zero);
                }
            }

            return busStopPoints;
        }

        public void OnValidate()
        {
        }

        public void SetMapPoints(List<Vector2> newMapPoints)
        {
            mapPoints = CloneVector2Points(newMapPoints);
        }

        public void SetBusStopPoints(List<Vector2> newBusStopPoints)
        {
            busStopPoints = CloneVector2Points(newBusStopPoints);
        }

        /// <summary>
        /// Returns a new list, so later changes to the caller's list do not affect the asset.
        /// </summary>
        private List<Vector2> CloneVector2Points(List<Vector2> listToClone)
        {
            List<Vector2> clone = new List<Vector2>();
            for (int i = 0; i < listToClone.Count; i++)
            {
                clone.Add(new Vector2(listToClone[i].x, listToClone[i].y));
            }
            return clone;
        }
    }
}

/*
 * Edits a route on a UI map. Selecting a RouteInfo spawns markers for its map points and bus
 * stops, drag handlers on the markers call back to move them, and SaveAction writes the positions
 * back to the route. Two pairs of lists must stay in step, spawnedPoints with settedUpPositions
 * and spawnedBusPoints with settedUpBusPositions, because each marker's PointClickHandler holds an
 * index into both lists of its pair. The lines joining consecutive route points are rebuilt from
 * scratch after every change to the route points. Clicks and saves are ignored until a route has
 * been selected.
 */
using FreeMode.Development.UI;
using FreeMode.Garage;
using FreeMode.Garage.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Development
{
    public class RouteEditController : MonoBehaviour
    {
        [SerializeField]
        private RectTransform mapImage;
        [SerializeField]
        private GameObject mapPointTemplate;
        [SerializeField]
        private GameObject busStopPointTemplate;
        [SerializeField]
        private GameObject mapLineTemplate;

        /// <summary>
        /// Route point markers, in the same order as settedUpPositions; every add and remove
        /// updates both lists.
        /// </summary>
        private List<GameObject> spawnedPoints = new List<GameObject> ();

        private List<GameObject> spawnedBusPoints = new List<GameObject>();

        private List<Vector2> settedUpPositions = new List<Vector2>();

        private List<Vector2> settedUpBusPositions = new List<Vector2>();

        /// <summary>
        /// One line object per pair of consecutive route points; RedrawLines rebuilds it in full.
        /// </summary>
        private List<GameObject> drawnLines = new List<GameObject>();

        private RouteInfo selectedRouteInfo;

        public Sprite serp;

        public Sprite keln;

        public Image map;

        void Start()
        {
         
        }

        /// <summary>
        /// Toggles between the serp and keln sprites; any other sprite, including none, becomes
        /// serp.
        /// </summary>
        public void MapChange()
        {
            if (map.sprite == serp)
            {
                map.sprite = keln;
                return;
            }                  
            map.sprite = serp;
        }

        /// <summary>
        /// Stores the route for later clicks and saves, then rebuilds every marker from it.
        /// </summary>
        public void SelectRoute(RouteInfo routeInfo)
        {
            selectedRouteInfo = routeInfo;
            LoadRoute(selectedRouteInfo);
        }
      
        private void LoadRoute(RouteInfo routeInfo)
        {
            // Clears first so markers left from the previous route don't shift the new route's
            // indices.
            ClearAction();
            List<Vector2> mapPoints = routeInfo.GetMapPoints();

            for (int i = 0; i < mapPoints.Count; i++)
            {
                AddPoint(mapPoints[i]);
            }

            RedrawBusPoints(routeInfo);
        }

        private void RedrawBusPoints(RouteInfo routeInfo)
        {
            List<Vector2> busPoints = routeInfo.GetBusStopPoints();
            for (int i = 0; i < busPoints.Count; i++)
            {
                // A stop whose x is exactly 0 is treated as unplaced and put in a row along the
                // map corner: stop 0 goes to (40, 20), stop 1 to (60, 20), and so on.
                if (busPoints[i].x == 0f)
                {
                    AddBusPoint(Vector2.one * 20f + Vector2.right * (i + 1) * 20f);
                }
                else
                {
                    AddBusPoint(busPoints[i]);
                }
            }
        }

        /// <summary>
        /// Undoes only the last route point and leaves bus stops unchanged; an empty route does
        /// nothing.
        /// </summary>
        public void CancelAction()
        {
            if (spawnedPoints.Count == 0)
                return;
            settedUpPositions.RemoveAt(settedUpPositions.Count - 1);
            Destroy(spawnedPoints[spawnedPoints.Count - 1]);
            spawnedPoints.RemoveAt(spawnedPoints.Count - 1);
            RedrawLines();
        }

        /// <summary>
        /// Writes the current route and bus-stop positions into the selected route; with no route
        /// selected nothing happens.
        /// </summary>
        public void SaveAction()
        {
            if (!selectedRouteInfo)
                return;
            selectedRouteInfo.SetMapPoints(settedUpPositions);
            selectedRouteInfo.SetBusStopPoints(settedUpBusPositions);
        }

        /// <summary>
        /// MapClickHandler passes true for non-left buttons, so those add a bus stop and the left
        /// button adds a route point; the screen point is converted to map space first.
        /// </summary>
        public void MapClickAction(Vector2 clickPoint, bool isBusStopClick)
        {
            if (!selectedRouteInfo)
                return;
            if(isBusStopClick)
            {
                AddBusPoint(GetMapPosition(clickPoint));
            }
            else
            {
                AddPoint(GetMapPosition(clickPoint));
            }
        }
        /// <summary>
        /// Moves the newest route point; MapClickHandler calls it while dragging right after a
        /// click.
        /// </summary>
        public void UpdateLastPointPosition(Vector2 clickPoint)
        {
            UpdatePointPosition(settedUpPositions.Count - 1, clickPoint, false);
        }
        /// <summary>
        /// point indexes the bus-stop lists or the route lists, chosen by the flag; the marker and
        /// its stored position both get the new map position. Only route points redraw lines, since
        /// bus stops have none.
        /// </summary>
        public void UpdatePointPosition(int point, Vector2 clickPoint, bool isBusStopPoint)
        {
            if(isBusStopPoint)
            {
                spawnedBusPoints[point].GetComponent<RectTransform>().anchoredPosition = GetMapPosition(clickPoint);
                settedUpBusPositions[point] = GetMapPosition(clickPoint);
            }
            else
            {
                spawnedPoints[point].GetComponent<RectTransform>().anchoredPosition = GetMapPosition(clickPoint);
                settedUpPositions[point] = GetMapPosition(clickPoint);
                RedrawLines();
            }
        }
        /// <summary>
        /// Screen position minus the map's position; a click at (500, 300) with the map at (400,
        /// 200) gives (100, 100), which is then used directly as anchoredPosition.
        /// </summary>
        private Vector2 GetMapPosition(Vector2 clickPoint)
        {
            return clickPoint - (Vector2)mapImage.position;
        }

        /// <summary>
        /// Spawns a marker under the map, records its position, gives its new PointClickHandler the
        /// matching index and redraws the lines.
        /// </summary>
        private void AddPoint(Vector2 position)
        {
            GameObject spawnedPoint = Instantiate(mapPointTemplate, mapImage);
            RectTransform spawnedPointTransform = spawnedPoint.GetComponent<RectTransform>();
            PointClickHandler pointClickHandler = spawnedPoint.AddComponent<PointClickHandler>();
            spawnedPointTransform.anchoredPosition = position;
            spawnedPoints.Add(spawnedPoint);
            settedUpPositions.Add(position);
            pointClickHandler.SetPointIndex(settedUpPositions.Count - 1);
            RedrawLines();
        }
        private void AddBusPoint(Vector2 position)
        {
            // At most one marker per bus stop in the route, so extra clicks are ignored; the stop
            // id is picked by the current marker count, so markers follow busStopsIds order.
            if(spawnedBusPoints.Count >= selectedRouteInfo.GetBusStopPoints().Count)
                return;
            GameObject spawnedPoint = Instantiate(busStopPointTemplate, mapImage);
            RectTransform spawnedPointTransform = spawnedPoint.GetComponent<RectTransform>();
            PointClickHandler pointClickHandler = spawnedPoint.AddComponent<PointClickHandler>();
            BusStopIcon busStopIcon = spawnedPoint.GetComponent<BusStopIcon>();
            int busStopId = selectedRouteInfo.busStopsIds[spawnedBusPoints.Count];
            busStopIcon.SetupWithName(TimeTable.GetStopName(busStopId));
            pointClickHandler.isBusStopPoint = true;
            spawnedPointTransform.anchoredPosition = position;
            spawnedBusPoints.Add(spawnedPoint);
            settedUpBusPositions.Add(position);
            pointClickHandler.SetPointIndex(settedUpBusPositions.Count - 1);
        }
        /// <summary>
        /// Destroys all old lines and draws one per consecutive pair, so n points give n - 1 lines
        /// and a route of zero or one point gives none.
        /// </summary>
        private void RedrawLines()
        {
            for (int i = 0; i < drawnLines.Count; i++)
            {
                Destroy(drawnLines[i]);
            }
            drawnLines.Clear();
            for (int i = 0; i < settedUpPositions.Count - 1; i++)
            {
                drawnLines.Add(RouteSelectController.DrawLine(
                    mapLineTemplate,
                    settedUpPositions[i],
                    settedUpPositions[i + 1],
                    mapImage));
            }
        }

        /// <summary>
        /// Removes all markers and positions; the final RedrawLines then leaves no lines, since no
        /// pairs remain.
        /// </summary>
        public void ClearAction()
        {
            settedUpPositions.Clear();
            settedUpBusPositions.Clear();
            for (int i = 0; i < spawnedPoints.Count; i++)
            {
                Destroy(spawnedPoints[i]);
            }
            for (int i = 0; i < spawnedBusPoints.Count; i++)
            {
                Destroy(spawnedBusPoints[i]);
            }
            spawnedPoints.Clear();
            spawnedBusPoints.Clear();
            RedrawLines();
        }

    }
}

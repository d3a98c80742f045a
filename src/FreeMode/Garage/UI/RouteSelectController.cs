using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// Route choice screen of the garage: lists the routes available at this garage, draws the
    /// chosen one on the map and shows its timetable in the intervals window. The game clock
    /// stands still while that window is open, so the shown times stay valid until the bus leaves.
    /// </summary>
    public class RouteSelectController : MonoBehaviour
    {
        [Header("Route list")]
        [Tooltip("Parent of the route entries (GarageStorage.routeTextTemplate copies).")]
        [SerializeField] private Transform routesContentArea;

        [Header("Map")]
        [SerializeField] private RectTransform mapImage;
        [SerializeField] private GameObject mapLineTemplate;
        [SerializeField] private GameObject busStopIconTemplate;

        [Header("Intervals window")]
        [SerializeField] private GameObject intervalsWindow;
        [SerializeField] private Text routeNameText;
        [SerializeField] private Text intervalsText;
        [SerializeField] private Button closeIntervalsButton;

        private List<GameObject> spawnedRouteEntries = new List<GameObject>();
        private List<GameObject> spawnedMapElements = new List<GameObject>();

        private void Awake()
        {
            if (closeIntervalsButton)
                closeIntervalsButton.onClick.AddListener(UnselectRoute);
        }

        private void OnEnable()
        {
            Redraw();
        }

        public GameObject GetIntervalsWindow()
        {
            return intervalsWindow;
        }

        /// <summary>
        /// Instantiates lineTemplate under parent as a segment from one anchored point to the
        /// other: centred between them, as long as they are apart and turned along them. The
        /// template needs a centred pivot and the same anchors as the points.
        /// </summary>
        public static GameObject DrawLine(GameObject lineTemplate, Vector2 from, Vector2 to, RectTransform parent)
        {
            GameObject line = Instantiate(lineTemplate, parent);
            RectTransform lineTransform = line.GetComponent<RectTransform>();
            Vector2 difference = to - from;

            lineTransform.anchoredPosition = (from + to) / 2f;
            lineTransform.sizeDelta = new Vector2(difference.magnitude, lineTransform.sizeDelta.y);
            lineTransform.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg);
            return line;
        }

        /// <summary>
        /// Rebuilds the route list from the garage's available routes. A chosen route stays shown
        /// (the screen is re-enabled after the pause menu, for example); once the choice has been
        /// reset, as on opening the garage, its window and drawing are removed.
        /// </summary>
        public void Redraw()
        {
            for (int i = 0; i < spawnedRouteEntries.Count; i++)
            {
                if (spawnedRouteEntries[i])
                    Destroy(spawnedRouteEntries[i]);
            }
            spawnedRouteEntries.Clear();

            if (!GarageController.sceneSingleton || GarageController.sceneSingleton.actualAvailableRoutes == null)
                return;

            RouteInfo selectedRoute = FreeModeController.sceneSingleton ? FreeModeController.sceneSingleton.selectedRouteInfo : null;
            bool isRouteShown = intervalsWindow && intervalsWindow.activeSelf;
            if (isRouteShown && (!selectedRoute || !GarageController.sceneSingleton.actualAvailableRoutes.Contains(selectedRoute)))
                UnselectRoute();

            GameObject template = GarageStorage.GetSingleton().routeTextTemplate;
            if (!template || !routesContentArea)
                return;

            List<RouteInfo> routes = GarageController.sceneSingleton.actualAvailableRoutes;
            for (int i = 0; i < routes.Count; i++)
            {
                if (!routes[i])
                    continue;
                RouteInfo route = routes[i];
                GameObject entry = Instantiate(template, routesContentArea);
                Text entryText = entry.GetComponentInChildren<Text>();
                if (entryText)
                    entryText.text = route.russianName;
                Button entryButton = entry.GetComponentInChildren<Button>();
                if (entryButton)
                    entryButton.onClick.AddListener(delegate { SelectRoute(route); });
                else
                    Debug.LogWarning("RouteSelectController: route entry template has no Button.");
                spawnedRouteEntries.Add(entry);
            }
        }

        /// <summary>
        /// Chooses the route for the next drive and shows it; the clock stops until the route is
        /// set up (FreeModeController.SetupRoute resumes it) or the choice is dropped.
        /// </summary>
        private void SelectRoute(RouteInfo route)
        {
            PlayClickAudio();
            FreeModeController.sceneSingleton.SelectRoute(route);

            GameTime gameTime = FreeModeController.sceneSingleton.sceneGameTime;
            if (gameTime)
                gameTime.Pause();

            DrawRouteOnMap(route);
            DrawIntervals(route, gameTime);
            if (intervalsWindow)
                intervalsWindow.SetActive(true);
        }

        private void UnselectRoute()
        {
            if (FreeModeController.sceneSingleton)
            {
                FreeModeController.sceneSingleton.UnselectRoute();
                if (FreeModeController.sceneSingleton.sceneGameTime)
                    FreeModeController.sceneSingleton.sceneGameTime.Continue();
            }
            if (intervalsWindow)
                intervalsWindow.SetActive(false);
            ClearMap();
        }

        private void DrawRouteOnMap(RouteInfo route)
        {
            ClearMap();
            if (!mapImage)
                return;

            List<Vector2> mapPoints = route.GetMapPoints();
            if (mapLineTemplate && mapPoints != null)
            {
                for (int i = 0; i < mapPoints.Count - 1; i++)
                {
                    spawnedMapElements.Add(DrawLine(mapLineTemplate, mapPoints[i], mapPoints[i + 1], mapImage));
                }
            }

            if (busStopIconTemplate && route.busStopPoints != null)
            {
                List<Vector2> busStopPoints = route.GetBusStopPoints();
                for (int i = 0; i < busStopPoints.Count && i < route.busStopsIds.Count; i++)
                {
                    // Unplaced stops (x of 0) are not drawn.
                    if (busStopPoints[i].x == 0f)
                        continue;
                    GameObject icon = Instantiate(busStopIconTemplate, mapImage);
                    icon.GetComponent<RectTransform>().anchoredPosition = busStopPoints[i];
                    BusStopIcon busStopIcon = icon.GetComponent<BusStopIcon>();
                    if (busStopIcon)
                        busStopIcon.SetupWithName(TimeTable.GetStopName(route.busStopsIds[i]));
                    spawnedMapElements.Add(icon);
                }
            }
        }

        /// <summary>
        /// One line per stop: name, arrival and, when the bus waits there, departure. Missing
        /// wait times count as 0 here.
        /// </summary>
        private void DrawIntervals(RouteInfo route, GameTime gameTime)
        {
            if (routeNameText)
                routeNameText.text = route.russianName;
            if (!intervalsText)
                return;
            if (!gameTime)
            {
                intervalsText.text = "";
                return;
            }

            List<int> waits = new List<int>(route.waitTimesInMinutes);
            while (waits.Count < route.intervalsInMinutes.Count)
                waits.Add(0);

            List<string[]> times = FreeModeController.GetActualTimesList(route.intervalsInMinutes, waits, gameTime);
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            int stopsCount = Mathf.Min(route.intervalsInMinutes.Count, route.busStopsIds.Count);
            for (int i = 0; i < stopsCount; i++)
            {
                builder.Append(TimeTable.GetStopName(route.busStopsIds[i]));
                builder.Append("  ");
                builder.Append(times[0][i]);
                if (times[1][i] != times[0][i])
                    builder.Append(" - ").Append(times[1][i]);
                if (i < stopsCount - 1)
                    builder.Append('\n');
            }
            intervalsText.text = builder.ToString();
        }

        private void ClearMap()
        {
            for (int i = 0; i < spawnedMapElements.Count; i++)
            {
                if (spawnedMapElements[i])
                    Destroy(spawnedMapElements[i]);
            }
            spawnedMapElements.Clear();
        }

        private void PlayClickAudio()
        {
            if (GarageController.sceneSingleton && GarageController.sceneSingleton.GarageAudio)
                GarageController.sceneSingleton.GarageAudio.PlayDefaultButtonClcikAudio();
        }
    }
}

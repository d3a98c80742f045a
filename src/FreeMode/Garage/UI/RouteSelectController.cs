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

        private readonly List<GameObject> spawnedRouteEntries = new List<GameObject>();
        private readonly List<GameObject> spawnedMapElements = new List<GameObject>();

        private void Awake()
        {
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
            DestroyAll(spawnedRouteEntries);

            // Enabled with the scene, before the garage has opened.
            if (!GarageController.sceneSingleton || GarageController.sceneSingleton.actualAvailableRoutes == null)
                return;

            if (intervalsWindow.activeSelf && !FreeModeController.sceneSingleton.selectedRouteInfo)
                UnselectRoute();

            foreach (RouteInfo route in GarageController.sceneSingleton.actualAvailableRoutes)
            {
                GameObject entry = Instantiate(GarageStorage.GetSingleton().routeTextTemplate, routesContentArea);
                entry.GetComponentInChildren<Text>(true).text = route.russianName;
                entry.GetComponentInChildren<Button>(true).onClick.AddListener(delegate { SelectRoute(route); });
                spawnedRouteEntries.Add(entry);
            }
        }

        /// <summary>
        /// Chooses the route for the next drive and shows it; the clock stops until the route is
        /// set up (FreeModeController.SetupRoute resumes it) or the choice is dropped.
        /// </summary>
        private void SelectRoute(RouteInfo route)
        {
            GarageController.sceneSingleton.GarageAudio.PlayDefaultButtonClcikAudio();
            FreeModeController.sceneSingleton.SelectRoute(route);
            FreeModeController.sceneSingleton.sceneGameTime.Pause();

            DrawRouteOnMap(route);
            DrawIntervals(route);
            intervalsWindow.SetActive(true);
        }

        private void UnselectRoute()
        {
            FreeModeController.sceneSingleton.UnselectRoute();
            FreeModeController.sceneSingleton.sceneGameTime.Continue();
            intervalsWindow.SetActive(false);
            DestroyAll(spawnedMapElements);
        }

        /// <summary>
        /// The route's line and its placed stops (unplaced ones have an x of 0).
        /// </summary>
        private void DrawRouteOnMap(RouteInfo route)
        {
            DestroyAll(spawnedMapElements);

            List<Vector2> mapPoints = route.GetMapPoints();
            for (int i = 0; i < mapPoints.Count - 1; i++)
                spawnedMapElements.Add(DrawLine(mapLineTemplate, mapPoints[i], mapPoints[i + 1], mapImage));

            List<Vector2> busStopPoints = route.GetBusStopPoints();
            for (int i = 0; i < route.busStopsIds.Count; i++)
            {
                if (busStopPoints[i].x == 0f)
                    continue;
                GameObject icon = Instantiate(busStopIconTemplate, mapImage);
                icon.GetComponent<RectTransform>().anchoredPosition = busStopPoints[i];
                icon.GetComponent<BusStopIcon>().SetupWithName(TimeTable.GetStopName(route.busStopsIds[i]));
                spawnedMapElements.Add(icon);
            }
        }

        /// <summary>
        /// One line per stop: name, arrival and, when the bus waits there, departure. Missing
        /// wait times count as 0 here.
        /// </summary>
        private void DrawIntervals(RouteInfo route)
        {
            routeNameText.text = route.russianName;

            List<int> waits = new List<int>(route.waitTimesInMinutes);
            while (waits.Count < route.intervalsInMinutes.Count)
                waits.Add(0);

            List<string[]> times = FreeModeController.GetActualTimesList(route.intervalsInMinutes, waits, FreeModeController.sceneSingleton.sceneGameTime);
            List<string> lines = new List<string>();
            int stopsCount = Mathf.Min(route.intervalsInMinutes.Count, route.busStopsIds.Count);
            for (int i = 0; i < stopsCount; i++)
            {
                string line = TimeTable.GetStopName(route.busStopsIds[i]) + "  " + times[0][i];
                if (times[1][i] != times[0][i])
                    line += " - " + times[1][i];
                lines.Add(line);
            }
            intervalsText.text = string.Join("\n", lines);
        }

        private static void DestroyAll(List<GameObject> objects)
        {
            foreach (GameObject obj in objects)
                Destroy(obj);
            objects.Clear();
        }
    }
}

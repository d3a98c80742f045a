using InputSystem;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Minimap
{
    /// <summary>
    /// Map of the city with the player's bus on it. Child 0 is the map panel. As the navigator
    /// the panel keeps its scene layout (the corner) and the bus in its centre; as the big map it
    /// is large and shows the whole city. The "Minimap" key action turns the panel on and off, the
    /// "Map" key action switches to the big map and back.
    /// </summary>
    public class Minimap : MonoBehaviour
    {
        /// <summary>
        /// True while the panel is laid out as the navigator, false for the big map.
        /// </summary>
        public bool workAsNavigator = true;

        [Tooltip("Map image inside the panel; icons and the bus mark are placed on it.")]
        [SerializeField] private RectTransform mapImage;
        [Tooltip("Mark of the player's bus, a child of the map image.")]
        [SerializeField] private RectTransform busIcon;

        [Header("World area covered by the map image (x and z)")]
        [SerializeField] private Vector2 worldMin = new Vector2(-1000, -1000);
        [SerializeField] private Vector2 worldMax = new Vector2(1000, 1000);

        [Header("Big map layout (the navigator keeps the panel's own)")]
        [SerializeField] private Vector2 bigMapPanelSize = new Vector2(900, 900);
        [SerializeField] private Vector2 bigMapPanelPosition = Vector2.zero;

        private RectTransform panel;
        private Vector2 navigatorPanelSize;
        private Vector2 navigatorPanelPosition;
        private Transform playerBus;
        private bool isDriving;

        private void Awake()
        {
            panel = transform.GetChild(0).GetComponent<RectTransform>();
            navigatorPanelSize = panel.sizeDelta;
            navigatorPanelPosition = panel.anchoredPosition;
            // Hidden until the bus starts driving.
            panel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Called when the player's bus starts: the map opens as the navigator.
        /// </summary>
        public void StartDriving()
        {
            isDriving = true;
            panel.gameObject.SetActive(true);
            ShowAsNavigator();
        }

        /// <summary>
        /// Lays the panel out as the small navigator that follows the bus.
        /// </summary>
        public void ShowAsNavigator()
        {
            workAsNavigator = true;
            ApplyLayout();
        }

        /// <summary>
        /// Puts a fixed icon on the map at the place of a world position.
        /// </summary>
        public void AddObjectToMap(Sprite icon, Vector3 worldPosition)
        {
            GameObject mapIcon = new GameObject("MapIcon");
            RectTransform iconTransform = mapIcon.AddComponent<RectTransform>();
            iconTransform.SetParent(mapImage, false);
            iconTransform.anchoredPosition = WorldToMap(worldPosition);
            mapIcon.AddComponent<Image>().sprite = icon;

            // The bus mark stays drawn above the icons.
            busIcon.SetAsLastSibling();
        }

        private void Update()
        {
            if (!isDriving)
                return;

            // Keys are ignored while the game is paused.
            if (Time.timeScale > 0)
                CheckInput();

            if (panel.gameObject.activeInHierarchy)
                UpdateBusPosition();
        }

        private void CheckInput()
        {
            if (InputController.GetKeyAction("Minimap").IsDown())
            {
                // Turning the panel on always brings back the navigator.
                bool show = !panel.gameObject.activeSelf || !workAsNavigator;
                panel.gameObject.SetActive(show);
                if (show)
                    ShowAsNavigator();
            }

            if (InputController.GetKeyAction("Map").IsDown())
            {
                if (panel.gameObject.activeSelf && !workAsNavigator)
                {
                    ShowAsNavigator();
                }
                else
                {
                    panel.gameObject.SetActive(true);
                    ShowAsBigMap();
                }
            }
        }

        private void ShowAsBigMap()
        {
            workAsNavigator = false;
            ApplyLayout();
        }

        private void ApplyLayout()
        {
            panel.sizeDelta = workAsNavigator ? navigatorPanelSize : bigMapPanelSize;
            panel.anchoredPosition = workAsNavigator ? navigatorPanelPosition : bigMapPanelPosition;

            // The navigator shows the map at full size; the big map shrinks it to fit the panel.
            Vector2 mapSize = mapImage.rect.size;
            float scale = workAsNavigator ? 1f : Mathf.Min(1f, Mathf.Min(bigMapPanelSize.x / mapSize.x, bigMapPanelSize.y / mapSize.y));
            mapImage.localScale = new Vector3(scale, scale, 1);
            if (!workAsNavigator)
                mapImage.anchoredPosition = Vector2.zero;
            UpdateBusPosition();
        }

        /// <summary>
        /// Moves the bus mark to the bus and turns it with the bus's heading; the navigator also
        /// shifts the map so the mark stays in the middle of the panel.
        /// </summary>
        private void UpdateBusPosition()
        {
            if (!playerBus)
                FindPlayerBus();
            if (!playerBus)
                return;

            Vector2 busMapPosition = WorldToMap(playerBus.position);
            busIcon.anchoredPosition = busMapPosition;
            busIcon.localEulerAngles = new Vector3(0, 0, -playerBus.eulerAngles.y);
            if (workAsNavigator)
                mapImage.anchoredPosition = -busMapPosition * mapImage.localScale.x;
        }

        /// <summary>
        /// Position on the map image, relative to its centre, of a world point: worldMin maps to
        /// the lower left corner and worldMax to the upper right one.
        /// </summary>
        private Vector2 WorldToMap(Vector3 worldPosition)
        {
            Vector2 size = mapImage.rect.size;
            float x = (worldPosition.x - worldMin.x) / (worldMax.x - worldMin.x);
            float y = (worldPosition.z - worldMin.y) / (worldMax.y - worldMin.y);
            return new Vector2((x - 0.5f) * size.x, (y - 0.5f) * size.y);
        }

        /// <summary>
        /// The player's bus is the one with a PlayerBus; it is replaced each time the garage
        /// respawns it.
        /// </summary>
        private void FindPlayerBus()
        {
            PassengersSystem.PlayerBus bus = FindObjectOfType<PassengersSystem.PlayerBus>();
            playerBus = bus ? bus.transform : null;
        }
    }
}

using InputSystem;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Minimap
{
    /// <summary>
    /// Map of the city with the player's bus on it. Child 0 is the map panel. As a navigator the
    /// panel is small, in the corner, and keeps the bus in its centre; as the big map it is large
    /// and shows the whole city. The "Minimap" key action turns the panel on and off, the "Map" key
    /// action switches to the big map and back.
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
        [Tooltip("Template of an icon added with AddObjectToMap; it needs an Image.")]
        [SerializeField] private GameObject iconTemplate;

        [Header("World area covered by the map image (x and z)")]
        [SerializeField] private Vector2 worldMin = new Vector2(-1000, -1000);
        [SerializeField] private Vector2 worldMax = new Vector2(1000, 1000);

        [Header("Layouts")]
        [SerializeField] private Vector2 navigatorPanelSize = new Vector2(300, 300);
        [SerializeField] private Vector2 navigatorPanelPosition = new Vector2(-170, 170);
        [SerializeField] private float navigatorMapScale = 1.0f;
        [SerializeField] private Vector2 bigMapPanelSize = new Vector2(900, 900);
        [SerializeField] private Vector2 bigMapPanelPosition = Vector2.zero;
        [SerializeField] private float bigMapScale = 0.45f;

        private RectTransform panel;
        private Transform playerBus;
        private bool isDriving;

        private void Awake()
        {
            panel = transform.GetChild(0).GetComponent<RectTransform>();
            // Hidden until the bus starts driving.
            panel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Called when the player's bus starts: the map follows that bus and opens as the
        /// navigator.
        /// </summary>
        public void StartDriving()
        {
            isDriving = true;
            FindPlayerBus();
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
            GameObject spawnedIcon;
            if (iconTemplate)
            {
                spawnedIcon = Instantiate(iconTemplate, mapImage);
            }
            else
            {
                spawnedIcon = new GameObject("MapIcon");
                spawnedIcon.AddComponent<RectTransform>();
                spawnedIcon.transform.SetParent(mapImage, false);
                spawnedIcon.AddComponent<Image>();
            }
            spawnedIcon.SetActive(true);

            Image iconImage = spawnedIcon.GetComponent<Image>();
            if (iconImage)
                iconImage.sprite = icon;
            spawnedIcon.GetComponent<RectTransform>().anchoredPosition = WorldToMap(worldPosition);

            // The bus mark stays drawn above the icons.
            if (busIcon)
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
            if (IsKeyActionDown("Minimap"))
            {
                // Turning the panel on always brings back the navigator.
                bool show = !panel.gameObject.activeSelf || !workAsNavigator;
                panel.gameObject.SetActive(show);
                if (show)
                    ShowAsNavigator();
            }

            if (IsKeyActionDown("Map"))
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

        /// <summary>
        /// A preset without this action never presses it.
        /// </summary>
        private static bool IsKeyActionDown(string actionName)
        {
            KeyAction keyAction = InputController.GetKeyAction(actionName);
            return keyAction != null && keyAction.IsDown();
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
            float scale = workAsNavigator ? navigatorMapScale : bigMapScale;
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
            if (busIcon)
            {
                busIcon.anchoredPosition = busMapPosition;
                busIcon.localEulerAngles = new Vector3(0, 0, -playerBus.eulerAngles.y);
            }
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

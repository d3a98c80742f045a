using UnityEngine;
using UnityEngine.EventSystems;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// Pans and zooms the route map it sits on: the scroll wheel zooms between 1 and maxZoom, and
    /// dragging with the left mouse button moves the map. The map never leaves its viewport.
    /// </summary>
    public class MapMover : MonoBehaviour
    {
        [Range(1, 4)]
        public float maxZoom = 2;

        [Tooltip("The visible area the map fills at zoom 1; the parent of this object when empty.")]
        [SerializeField] private RectTransform viewport;
        [SerializeField, Range(0.1f, 5.0f)] private float zoomSensivity = 1.0f;
        [SerializeField, Range(1.0f, 50.0f)] private float dragSensivity = 10.0f;

        private RectTransform mapTransform;
        private float zoom = 1;
        private bool isDragging;

        private void Awake()
        {
            mapTransform = GetComponent<RectTransform>();
            if (!viewport && transform.parent)
                viewport = transform.parent.GetComponent<RectTransform>();
        }

        private void OnEnable()
        {
            isDragging = false;
        }

        private void Update()
        {
            if (!mapTransform)
                return;

            // Like a drag, the wheel zooms only over the screen's UI; elsewhere it zooms the
            // garage camera.
            bool isPointerOverUI = EventSystem.current == null || EventSystem.current.IsPointerOverGameObject();
            float zoomInput = Input.GetAxis("Mouse ScrollWheel") * zoomSensivity;
            if (zoomInput != 0.0f && isPointerOverUI)
            {
                zoom = Mathf.Clamp(zoom + zoomInput, 1.0f, Mathf.Max(1.0f, maxZoom));
                mapTransform.localScale = new Vector3(zoom, zoom, 1);
            }

            // A drag must start on the map (or other UI of the screen), not elsewhere.
            if (Input.GetMouseButtonDown(0))
                isDragging = isPointerOverUI;
            if (!Input.GetMouseButton(0))
                isDragging = false;

            Vector2 position = mapTransform.anchoredPosition;
            if (isDragging)
                position += new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y")) * dragSensivity;
            mapTransform.anchoredPosition = ClampToViewport(position);
        }

        /// <summary>
        /// Keeps the scaled map covering the viewport; at zoom 1 with a map the size of the
        /// viewport it stays centred.
        /// </summary>
        private Vector2 ClampToViewport(Vector2 position)
        {
            Vector2 viewSize = viewport ? viewport.rect.size : mapTransform.rect.size;
            Vector2 mapSize = mapTransform.rect.size * zoom;
            float maxX = Mathf.Max(0, (mapSize.x - viewSize.x) / 2f);
            float maxY = Mathf.Max(0, (mapSize.y - viewSize.y) / 2f);
            return new Vector2(Mathf.Clamp(position.x, -maxX, maxX), Mathf.Clamp(position.y, -maxY, maxY));
        }
    }
}

using UnityEngine;
using UnityEngine.EventSystems;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// Pans and zooms the route map it sits on: the scroll wheel zooms between 1 and maxZoom, and
    /// dragging with the left mouse button moves the map. The map never leaves its parent, the
    /// viewport.
    /// </summary>
    public class MapMover : MonoBehaviour
    {
        [Range(1, 4)]
        public float maxZoom = 2;

        private RectTransform mapTransform;
        private RectTransform viewport;
        private float zoom = 1;
        private bool isDragging;
        private Vector3 lastMousePosition;

        private void Awake()
        {
            mapTransform = GetComponent<RectTransform>();
            viewport = transform.parent.GetComponent<RectTransform>();
        }

        private void Update()
        {
            // The wheel and a drag act only over the screen's UI; elsewhere the wheel zooms the
            // garage camera.
            bool isPointerOverUI = EventSystem.current == null || EventSystem.current.IsPointerOverGameObject();

            float zoomInput = Input.GetAxis("Mouse ScrollWheel");
            if (zoomInput != 0.0f && isPointerOverUI)
            {
                zoom = Mathf.Clamp(zoom + zoomInput, 1.0f, Mathf.Max(1.0f, maxZoom));
                mapTransform.localScale = new Vector3(zoom, zoom, 1);
            }

            if (Input.GetMouseButtonDown(0))
                isDragging = isPointerOverUI;
            if (!Input.GetMouseButton(0))
                isDragging = false;

            Vector2 position = mapTransform.anchoredPosition;
            if (isDragging)
                position += (Vector2)(Input.mousePosition - lastMousePosition);
            lastMousePosition = Input.mousePosition;
            mapTransform.anchoredPosition = ClampToViewport(position);
        }

        /// <summary>
        /// Keeps the scaled map covering the viewport; a map no bigger than the viewport stays
        /// centred.
        /// </summary>
        private Vector2 ClampToViewport(Vector2 position)
        {
            Vector2 mapSize = mapTransform.rect.size * zoom;
            float maxX = Mathf.Max(0, (mapSize.x - viewport.rect.size.x) / 2f);
            float maxY = Mathf.Max(0, (mapSize.y - viewport.rect.size.y) / 2f);
            return new Vector2(Mathf.Clamp(position.x, -maxX, maxX), Mathf.Clamp(position.y, -maxY, maxY));
        }
    }
}

/*
 * Sends pointer input on the map to the RouteEditController found at Start: a press adds a point,
 * a bus stop when the button is not the left one, and dragging moves the newest route point.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace FreeMode.Development.UI
{
    public class MapClickHandler : EventTrigger
    {
        RouteEditController routeEditController;

        private void Start()
        {
            routeEditController = FindObjectOfType<RouteEditController>();
        }
        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            routeEditController.MapClickAction(eventData.position, eventData.button != PointerEventData.InputButton.Left);
        }

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);
            routeEditController.UpdateLastPointPosition(eventData.position);
        }
    }
}

/*
 * Drag handler added to each spawned marker; it passes the index set at spawn and its bus-stop
 * flag so RouteEditController moves that marker and its stored position.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace FreeMode.Development.UI
{
    public class PointClickHandler : EventTrigger
    {

        RouteEditController routeEditController;
        int index;
        public bool isBusStopPoint { get; set; }

        private void Start()
        {
            routeEditController = FindObjectOfType<RouteEditController>();
        }
        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);
            routeEditController.UpdatePointPosition(index, eventData.position, isBusStopPoint);
        }
        public void SetPointIndex(int value)
        {
            index = value;
        }
    }
}

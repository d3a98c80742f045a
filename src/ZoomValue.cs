using UnityEngine;
using FreeMode.Garage.UI;

/// <summary>
/// Copies zoomValue into MapMover.maxZoom once at Start.
/// </summary>
public class ZoomValue : MonoBehaviour
{
    MapMover mapMover;
    [Range(1, 4)]
    public float zoomValue = 2;
    // Start is called before the first frame update
    void Start()
    {
        // A MapMover is needed on this object. Later changes to zoomValue do not reach it.
        mapMover = GetComponent<MapMover>();
        mapMover.maxZoom = zoomValue;
    }

    // Update is called once per frame
    void Update()
    {

    }
}

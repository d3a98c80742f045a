using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// Bus stop mark on a route map, labelled with the stop's name.
    /// </summary>
    public class BusStopIcon : MonoBehaviour
    {
        [SerializeField] private Text nameText;

        public void SetupWithName(string stopName)
        {
            nameText.text = stopName;
        }
    }
}

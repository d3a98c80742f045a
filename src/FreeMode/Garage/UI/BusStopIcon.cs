using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// Bus stop mark on a route map, labelled with the stop's name.
    /// </summary>
    public class BusStopIcon : MonoBehaviour
    {
        [Tooltip("Label of the mark; the first Text among the children when empty.")]
        [SerializeField] private Text nameText;

        public void SetupWithName(string stopName)
        {
            if (!nameText)
                nameText = GetComponentInChildren<Text>(true);
            if (nameText)
                nameText.text = stopName;
            gameObject.name = "BusStop " + stopName;
        }
    }
}

/*
 * Fills the dropdown with the names of GarageStorage's available routes and selects the first one
 * in the RouteEditController on Start. Later choices select the route at the chosen index, because
 * option order matches the routes list.
 */
using FreeMode.Development.UI;
using FreeMode.Garage;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace FreeMode.Development.UI
{
    public class RouteSelectDropdown : MonoBehaviour
    {
        [SerializeField]
        private Dropdown selfDropdown;
        private List<RouteInfo> routes;

        void Start()
        {
            routes = GarageStorage.GetSingleton().availableRoutes;
            // With no routes the dropdown keeps its existing options and no route is selected.
            if(routes.Count == 0)
                return;
            {
                List<Dropdown.OptionData> options = new List<Dropdown.OptionData>();
                for (int i = 0; i < routes.Count; i++)
                {
                    Dropdown.OptionData spawnedOption = new Dropdown.OptionData(routes[i].russianName);
                    options.Add(spawnedOption);
                }
                selfDropdown.ClearOptions();
                selfDropdown.AddOptions(options); 
            }
            FindObjectOfType<RouteEditController>().SelectRoute(routes[0]);
        }
        public void OnValueChanged(Dropdown sender)
        {
            FindObjectOfType<RouteEditController>().SelectRoute(routes[sender.value]);
        }
    }
}

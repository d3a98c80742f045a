/*
 * Serializable data for routes and per-stop passenger settings, plus two empty marker attributes
 * that PlayerBus puts on curRoute and nextStop. PlayerBus matches routes by routeName and uses
 * positions in StopsOnRoute as stop numbers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PassengersSystem
{
    [System.Serializable]
    public class Route
    {
        public GameObject line;
        public GameObject pathIndicator;
        public string routeName = string.Empty;
        /// <summary>
        /// Ordered list: PlayerBus uses a stop's index here as its stop number.
        /// </summary>
        public List<BusStop> StopsOnRoute = new List<BusStop>();
    }


    //настройки пассажиров на остановках 
    [System.Serializable]
    public class BusStopPasSettings
    {
        public int curRoute; //текущий маршрут
        public Route pasRoute; //пассажирский маршрут
        public IntRange countRange; //количество пассажиров за раз
    }
    public class RouteSelectorAttribute : PropertyAttribute { }
    public class BusStopSelectorAttribute : PropertyAttribute { }
}

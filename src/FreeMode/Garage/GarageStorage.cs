/*
 * Holds the shared garage catalogue (routes, upgrades, buses, UI templates, gas spot map positions
 * and city sounds) as a ScriptableObject that GetSingleton loads once from Resources. Upgrade ids
 * are array indexes assigned at that load, and bus ids are found by matching textId.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FreeMode.Garage
{
    [CreateAssetMenu(fileName = "GarageStorage", menuName = "FreeMode/Garage/Garage Storage")]
    public class GarageStorage : ScriptableObject
    {
        private static GarageStorage singleton;
        public List<RouteInfo> availableRoutes = new List<RouteInfo>();
        public UpgradeCategory[] allUpgradeCategories;
        public Upgrade[] allUpgrades;
        public BusData[] allBuses;

        [Header("UI Templates")]
        public GameObject upgradeTemplate;
        public GameObject upgradeCategoryTemplate;
        public GameObject busDrawerTemplate;
        public GameObject routeTextTemplate;
        public GameObject skinCategoryTemplate;
        public GameObject skinUpgradeTemplate;

        public Vector2[] gasSpotsOnMapPositions;
        public AudioClip[] dayCitySounds;
        public AudioClip nightCitySound;

        public static GarageStorage GetSingleton()
        {
            if(!singleton)
            {
                singleton = Resources.Load("Data/GarageStorage") as GarageStorage;

                // Ids are assigned only on first load, so reordering allUpgrades changes which id
                // each upgrade gets.
                for(int i = 0; i < singleton.allUpgrades.Length; i++)
                {
                    singleton.allUpgrades[i].uniqueId = i;
                }
            }

            return singleton;
        }

        public int GetBusDataId(BusData busData)
        {
            for(int i = 0; i < allBuses.Length; i++)
            {
                if(busData.textId == allBuses[i].textId)
                {
                    return i;
                }
            }

            // A bus whose textId matches no entry raises NullReferenceException instead of
            // returning an index.
            throw new System.NullReferenceException("No bus data in game info!");
        }

        public int GetUpgradeId(Upgrade upgrade)
        {
            // Returns the index stamped in GetSingleton.
            return upgrade.uniqueId;
        }
    }   
}

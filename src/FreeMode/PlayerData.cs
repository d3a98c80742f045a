/*
 * Stores the player's free-mode progress in one static ScriptableObject instance. GetCurrentData
 * creates it lazily: a copy of the Resources default asset, overwritten by JSON saved in
 * FileBasedPrefs. Initialize then turns the stored bus and upgrade ids into GarageStorage objects.
 * The saved state is the id lists, fuel, selection, position, time, flags and money. boughtBuses
 * and boughtUpgrades are unsaved runtime lists that AddBus and AddUpgrade keep in step with the
 * ids. Most changes call SaveCurrentData, which rewrites the whole instance. BusUpgradesList
 * records each bus's installed upgrades as indexes into allUpgrades.
 */
using UnityEngine;
using System.Collections.Generic;
using FreeMode.Garage;

namespace FreeMode
{
    [CreateAssetMenu(fileName = "PlayerData", menuName = "FreeMode/Player Data")]
    [System.Serializable]
    public class PlayerData : ScriptableObject
    {
        private const string playerPrefsName = "FreeModeSave";
        private static PlayerData currentPlayerData;

        [HideInInspector]
        public List<int> boughtBusesIds = new List<int>();

        /// <summary>
        /// Parallel to boughtBusesIds: entry i is the fuel of the i-th bought bus.
        /// </summary>
        [HideInInspector]
        public List<float> boughtBusesFuel = new List<float>();

        [HideInInspector]
        public List<int> boughtUpgradesIds = new List<int>();

        [HideInInspector]
        public List<BusUpgradesList> busUpgradesLists = new List<BusUpgradesList>();

        /// <summary>
        /// This is a position in the bought lists, not in GarageStorage.allBuses; -1 means none.
        /// SelectedBusIdInAllBuses converts it to an allBuses id.
        /// </summary>
        [HideInInspector]
        public int selectedBus = -1;

        [HideInInspector]
        public Vector3 lastBusPositionIngame;

        /// <summary>
        /// Holds the same object as the scene GameTime's keeper, so saving captures the live clock.
        /// </summary>
        [HideInInspector]
        public TimeKeeper actualTimeKeeper;

        [System.NonSerialized]
        [HideInInspector]
        public List<Upgrade> boughtUpgrades = new List<Upgrade>();

        [System.NonSerialized]
        [HideInInspector]
        public List<BusData> boughtBuses = new List<BusData>();

        [HideInInspector]
        public bool isFirstStart = true;

        [HideInInspector]
        public bool isFirstStartSerpuhov = true;

        public int money = 0;

        /// <summary>
        /// Appends without clearing, so it must run once per loaded instance; LoadData and
        /// ResetData call it right after the data is in place.
        /// </summary>
        public void Initialize()
        {
            // Ids are direct array indexes, so id 2 resolves to allBuses[2].
            for (int i = 0; i < boughtBusesIds.Count; i++)
            {
                boughtBuses.Add(GarageStorage.GetSingleton().allBuses[boughtBusesIds[i]]);
            }

            for (int i = 0; i < boughtUpgradesIds.Count; i++)
            {
                boughtUpgrades.Add(GarageStorage.GetSingleton().allUpgrades[boughtUpgradesIds[i]]);
            }
        }

        public void SpendMoney(int amount, bool saveData = true)
        {
            // Money is clamped at zero. With 300 and a cost of 500, money becomes 0 instead of
            // -200.
            money -= amount;
            if (money < 0)
            {
                money = 0;
            }
            if (saveData)
            {
                SaveCurrentData();
            }
        }

        public void AddMoney(int amount)
        {
            // Negative amounts are ignored, so this method cannot reduce money.
            if (amount < 0)
            {
                return;
            }
            money += amount;
            SaveCurrentData();
        }

        public void AddUpgrade(Upgrade upgrade)
        {
            boughtUpgrades.Add(upgrade);
            boughtUpgradesIds.Add(GarageStorage.GetSingleton().GetUpgradeId(upgrade));
            AchievementsHandler.AddAchievement(SteamStatsAndAchievements.Achievement.Upgrade);
            AchievementsHandler.AddAchievement(SteamStatsAndAchievements.Achievement.Upgrade10, true);
            SaveCurrentData();
        }

        public void AddBus(BusData busData)
        {
            boughtBuses.Add(busData);
            boughtBusesIds.Add(GarageStorage.GetSingleton().GetBusDataId(busData));
            // A newly bought bus starts with the maximum gas of its prefab's BusGasHandler.
            boughtBusesFuel.Add(busData.busPrefab.GetComponent<BusGasHandler>().getMaxGasValue);
            // The Collection achievement is granted once the count of bought buses equals the
            // number of entries in allBuses.
            if (boughtBuses.Count == GarageStorage.GetSingleton().allBuses.Length)
            {
                AchievementsHandler.AddAchievement(SteamStatsAndAchievements.Achievement.Collection);
            }
            SaveCurrentData();
        }

        public bool IsHaveAnyBus()
        {
            return boughtBuses.Count > 0;
        }

        public bool IsHaveBus(BusData busData)
        {
            for (int i = 0; i < boughtBuses.Count; i++)
            {
                if (boughtBuses[i] == busData)
                {
                    return true;
                }
            }

            return false;
        }

        public void SelectBus(int busId)
        {
            selectedBus = busId;
            SaveCurrentData();
        }

        public void SelectBus(BusData busData)
        {
            for (int i = 0; i < boughtBuses.Count; i++)
            {
                if (boughtBuses[i] == busData)
                {
                    // Selects the position of the first match in boughtBuses.
                    SelectBus(i);
                    return;
                }
            }

            // Selecting a bus that was not bought throws instead of leaving the selection
            // unchanged.
            throw new System.NullReferenceException("No such bus to select from bought buses!");
        }

        public float GetCurrentBusFuel()
        {
            // With no fuel entries this returns 0. Otherwise selectedBus must be a valid index.
            if (boughtBusesFuel.Count == 0)
            {
                return 0;
            }
            return boughtBusesFuel[selectedBus];
        }

        public void SetCurrentBusFuel(float newValue)
        {
            boughtBusesFuel[selectedBus] = newValue;
        }

        public void LoadCurrentBusUpgrades(BusCustomizer busCustomizer, int busId)
        {
            BusUpgradesList busUpgrades = GetListUpgradesForBus(busId);
            for (int i = 0; i < busUpgrades.Count; i++)
            {
                busUpgrades[i].InstallOn(busCustomizer);
            }
        }

        /// <summary>
        /// A missing entry is created and added to busUpgradesLists, so even queries like
        /// IsUpgradeInstalled add a list. It is written to disk with the next save.
        /// </summary>
        public BusUpgradesList GetListUpgradesForBus(int busId)
        {
            for (int i = 0; i < busUpgradesLists.Count; i++)
            {
                if (busUpgradesLists[i].busId == busId)
                {
                    return busUpgradesLists[i];
                }
            }

            BusUpgradesList busUpgradesList = new BusUpgradesList();
            busUpgradesList.busId = busId;
            busUpgradesLists.Add(busUpgradesList);
            return busUpgradesList;
        }

        public void InstallUpgrade(int busId, Upgrade upgrade)
        {
            BusUpgradesList busUpgrades = GetListUpgradesForBus(busId);
            // When the category allows only one upgrade, the first installed upgrade of that
            // category is removed before the new one goes in, so installing replaces it.
            if (!upgrade.category.allowInstalSeveralUpgrades)
            {
                foreach (int upgradeIndex in busUpgrades.upgradesIndexes)
                {
                    Upgrade currentUpgrade = GarageStorage.GetSingleton().allUpgrades[upgradeIndex];
                    if (currentUpgrade.category == upgrade.category)
                    {
                        busUpgrades.Remove(currentUpgrade);
                        break;
                    }
                }
            }

            // An upgrade is never listed twice for the same bus.
            if (!busUpgrades.Contains(upgrade))
            {
                busUpgrades.Add(upgrade);
            }
            SaveCurrentData();
        }

        public void UninstallUpgrade(int busId, Upgrade upgrade)
        {
            BusUpgradesList busUpgrades = GetListUpgradesForBus(busId);
            // Saves only when something was actually removed.
            if (busUpgrades.Contains(upgrade))
            {
                busUpgrades.Remove(upgrade);
                SaveCurrentData();
            }
        }

        public bool IsUpgradeInstalled(int busId, Upgrade upgrade)
        {
            BusUpgradesList busUpgrades = GetListUpgradesForBus(busId);
            return busUpgrades.Contains(upgrade);
        }

        public bool IsUpgradeBought(Upgrade upgrade)
        {
            return boughtUpgrades.Contains(upgrade);
        }

        public int SelectedBusIdInAllBuses
        {
            get
            {
                return boughtBusesIds[selectedBus];
            }
        }

        public static PlayerData GetCurrentData()
        {
            if (!currentPlayerData)
            {
                // The first access loads from disk. Later calls return the same instance until
                // ResetData replaces it.
                LoadData();
            }
            return currentPlayerData;
        }

        public static void SaveCurrentData()
        {
            // JsonUtility skips the NonSerialized lists, so only ids and plain values are written.
            string dataString = JsonUtility.ToJson(currentPlayerData);
            FileBasedPrefs.SetString(playerPrefsName, dataString);
        }

        public static void LoadDefaultData()
        {
            // Instantiate makes a copy, so changes never modify the default asset itself.
            currentPlayerData = Instantiate<PlayerData>(Resources.Load("Data/DefaultPlayerData") as PlayerData);
        }

        /// <summary>
        /// Discards the saved progress and immediately writes the defaults over it.
        /// </summary>
        public static void ResetData()
        {
            LoadDefaultData();
            currentPlayerData.Initialize();
            SaveCurrentData();
        }

        private static void LoadData()
        {
            LoadDefaultData();
            if (FileBasedPrefs.HasKey(playerPrefsName))
            {
                // FromJsonOverwrite only replaces fields present in the JSON. Any others keep
                // their default-asset values.
                JsonUtility.FromJsonOverwrite(FileBasedPrefs.GetString(playerPrefsName, ""), currentPlayerData);
            }

            currentPlayerData.Initialize();
        }
    }

    [System.Serializable]
    public class BusUpgradesList
    {
        public int busId;
        public List<int> upgradesIndexes = new List<int>();

        public Upgrade this[int index]
        {
            get
            {
                return GarageStorage.GetSingleton().allUpgrades[upgradesIndexes[index]];
            }
            set
            {
                upgradesIndexes[index] = GarageStorage.GetSingleton().GetUpgradeId(value);
            }
        }

        public int Count
        {
            get
            {
                return upgradesIndexes.Count;
            }
        }

        public bool Contains(Upgrade upgrade)
        {
            int upgradeId = GarageStorage.GetSingleton().GetUpgradeId(upgrade);
            return upgradesIndexes.Contains(upgradeId);
        }

        public void Add(Upgrade upgrade)
        {
            int upgradeId = GarageStorage.GetSingleton().GetUpgradeId(upgrade);
            upgradesIndexes.Add(upgradeId);
        }

        public void Remove(Upgrade upgrade)
        {
            int upgradeId = GarageStorage.GetSingleton().GetUpgradeId(upgrade);
            upgradesIndexes.Remove(upgradeId);
        }
    }
}

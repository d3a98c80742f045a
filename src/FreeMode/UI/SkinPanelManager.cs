using System;
using System.Collections.Generic;
using System.IO;
using FreeMode.Garage;
using FreeMode.Localization;
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.UI
{
    /// <summary>
    /// Skins panel of the main menu. It shows the bus of the chosen scenario and one button per
    /// skin of that bus. Choosing a skin stores its folder name in PlayerPrefs "BusSkin" + bus
    /// index, which BusTextureLoader reads when the bus is spawned.
    /// </summary>
    public class SkinPanelManager : MonoBehaviour
    {
        [SerializeField] Text busNameText;
        [SerializeField] Image busIcon;

        /// <summary>
        /// Parent of the spawned skin buttons.
        /// </summary>
        [SerializeField] Transform skinsContent;

        /// <summary>
        /// Button with a child Text, cloned once per skin. It may sit inactive in the scene.
        /// </summary>
        [SerializeField] GameObject skinButtonTemplate;

        [SerializeField, LocalizedText] string stockSkinTextId = "StockSkin";
        [SerializeField] Color selectedSkinColor = Color.green;
        [SerializeField] Color skinColor = Color.white;

        /// <summary>
        /// Filled once by GetAllBuses; positions are the bus indices of GarageStorage.allBuses,
        /// the same numbering as ScenariesInfo.busIndex and BusTextureLoader's busId.
        /// </summary>
        private List<BusData> buses = new List<BusData>();

        /// <summary>
        /// Skin folder names of the shown bus; entry 0 is always the stock skin (the bus's
        /// shortName).
        /// </summary>
        private List<string> skins = new List<string>();
        private List<GameObject> skinButtons = new List<GameObject>();
        private int shownBus = -1;

        public void GetAllBuses()
        {
            buses.Clear();
            buses.AddRange(GarageStorage.GetSingleton().allBuses);
        }

        /// <summary>
        /// Shows the bus with index busIndex and rebuilds the skin buttons for it. An index
        /// outside the bus list only logs a warning.
        /// </summary>
        public void ChangeBus(int busIndex)
        {
            if (busIndex < 0 || busIndex >= buses.Count)
            {
                Debug.LogWarning("[SkinPanelManager] No bus with index " + busIndex + ".");
                return;
            }

            shownBus = busIndex;
            BusData bus = buses[busIndex];

            if (busNameText)
                busNameText.text = LocalizationStorage.GetTranslation(bus.textId);
            if (busIcon)
                busIcon.sprite = bus.icon;

            skins = FindSkins(bus.shortName);
            DrawSkinButtons();
        }

        /// <summary>
        /// The stock skin comes first. The others are the folders under StreamingAssets/Buses
        /// whose name starts with the bus's shortName, e.g. "LAZ695_Red" for "LAZ695", sorted by
        /// name. BusTextureLoader loads its textures from such a folder.
        /// </summary>
        private List<string> FindSkins(string shortName)
        {
            List<string> foundSkins = new List<string>();
            foundSkins.Add(shortName);

            string busesPath = Path.Combine(Application.streamingAssetsPath, "Buses");
            if (!Directory.Exists(busesPath))
                return foundSkins;

            List<string> folders = new List<string>();
            foreach (string directory in Directory.GetDirectories(busesPath))
            {
                string folderName = Path.GetFileName(directory);
                if (folderName != shortName && folderName.StartsWith(shortName, StringComparison.Ordinal))
                    folders.Add(folderName);
            }

            folders.Sort(StringComparer.Ordinal);
            foundSkins.AddRange(folders);
            return foundSkins;
        }

        private void DrawSkinButtons()
        {
            for (int i = 0; i < skinButtons.Count; i++)
            {
                Destroy(skinButtons[i]);
            }
            skinButtons.Clear();

            string selectedSkin = GetSelectedSkin();

            for (int i = 0; i < skins.Count; i++)
            {
                GameObject skinButton = Instantiate(skinButtonTemplate, skinsContent);
                skinButton.SetActive(true);
                skinButtons.Add(skinButton);

                Text label = skinButton.GetComponentInChildren<Text>();
                if (label)
                    label.text = GetSkinLabel(i);

                // A copy of the loop index, so each listener keeps its own skin.
                int skinIndex = i;
                skinButton.GetComponent<Button>().onClick.AddListener(() => SelectSkin(skinIndex));

                MarkButton(skinButton, skins[i] == selectedSkin);
            }
        }

        /// <summary>
        /// Stock skin: the translated stockSkinTextId. Others: the folder name without the bus
        /// prefix and leading separators, or the whole name if nothing is left.
        /// </summary>
        private string GetSkinLabel(int skinIndex)
        {
            if (skinIndex == 0)
                return LocalizationStorage.GetTranslation(stockSkinTextId);

            string label = skins[skinIndex].Substring(buses[shownBus].shortName.Length).TrimStart('_', '-', ' ', '.');
            return label.Length > 0 ? label : skins[skinIndex];
        }

        /// <summary>
        /// The stored skin, or the stock one when none is stored or the stored folder is gone.
        /// </summary>
        private string GetSelectedSkin()
        {
            string key = "BusSkin" + shownBus;
            if (PlayerPrefs.HasKey(key))
            {
                string storedSkin = PlayerPrefs.GetString(key);
                if (skins.Contains(storedSkin))
                    return storedSkin;
            }
            return skins[0];
        }

        private void SelectSkin(int skinIndex)
        {
            PlayerPrefs.SetString("BusSkin" + shownBus, skins[skinIndex]);
            PlayerPrefs.Save();

            for (int i = 0; i < skinButtons.Count; i++)
            {
                MarkButton(skinButtons[i], i == skinIndex);
            }

            // Buses already in the scene take the new skin at once.
            BusTextureLoader[] loaders = FindObjectsOfType<BusTextureLoader>();
            for (int i = 0; i < loaders.Length; i++)
            {
                loaders[i].Reload();
            }
        }

        private void MarkButton(GameObject skinButton, bool isSelected)
        {
            Image image = skinButton.GetComponent<Image>();
            if (image)
                image.color = isSelected ? selectedSkinColor : skinColor;
        }
    }
}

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

        /// <summary>
        /// Set by GetAllBuses; indices are the bus indices of GarageStorage.allBuses, the same
        /// numbering as ScenariesInfo.busIndex and BusTextureLoader's busId.
        /// </summary>
        private BusData[] buses;

        /// <summary>
        /// Skin folder names of the shown bus; entry 0 is always the stock skin (the bus's
        /// shortName).
        /// </summary>
        private List<string> skins = new List<string>();
        private List<Button> skinButtons = new List<Button>();
        private int shownBus;

        public void GetAllBuses()
        {
            buses = GarageStorage.GetSingleton().allBuses;
        }

        /// <summary>
        /// Shows the bus with index busIndex and rebuilds the skin buttons for it.
        /// </summary>
        public void ChangeBus(int busIndex)
        {
            shownBus = busIndex;
            BusData bus = buses[busIndex];

            busNameText.text = LocalizationStorage.GetTranslation(bus.textId);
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

        /// <summary>
        /// One button per skin; the chosen skin's button is not interactable.
        /// </summary>
        private void DrawSkinButtons()
        {
            foreach (Button skinButton in skinButtons)
                Destroy(skinButton.gameObject);
            skinButtons.Clear();

            string selectedSkin = PlayerPrefs.GetString("BusSkin" + shownBus, skins[0]);

            for (int i = 0; i < skins.Count; i++)
            {
                Button skinButton = Instantiate(skinButtonTemplate, skinsContent).GetComponent<Button>();
                skinButton.gameObject.SetActive(true);
                skinButton.GetComponentInChildren<Text>(true).text = GetSkinLabel(i);

                // A copy of the loop index, so each listener keeps its own skin.
                int skinIndex = i;
                skinButton.onClick.AddListener(() => SelectSkin(skinIndex));
                skinButton.interactable = skins[i] != selectedSkin;
                skinButtons.Add(skinButton);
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

            string label = skins[skinIndex].Substring(skins[0].Length).TrimStart('_', '-', ' ', '.');
            return label.Length > 0 ? label : skins[skinIndex];
        }

        private void SelectSkin(int skinIndex)
        {
            PlayerPrefs.SetString("BusSkin" + shownBus, skins[skinIndex]);
            PlayerPrefs.Save();

            for (int i = 0; i < skinButtons.Count; i++)
                skinButtons[i].interactable = i != skinIndex;

            // Buses already in the scene take the new skin at once.
            foreach (BusTextureLoader loader in FindObjectsOfType<BusTextureLoader>())
                loader.Reload();
        }
    }
}

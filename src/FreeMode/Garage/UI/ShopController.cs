using System.Collections.Generic;
using FreeMode.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// Upgrade shop screen: lists every upgrade category, keeps the upgrade picked on a tile and
    /// buys it with the buy button.
    /// </summary>
    public class ShopController : MonoBehaviour
    {
        [Tooltip("Parent of the category lists spawned at start.")]
        [SerializeField] private Transform categoriesContentArea;
        [Tooltip("Category list template; GarageStorage.upgradeCategoryTemplate when empty.")]
        [SerializeField] private GameObject categoryTemplate;

        [SerializeField] private Button buyButton;
        [SerializeField] private Text selectedUpgradeNameText;
        [SerializeField] private Text selectedUpgradePriceText;

        private List<UpgradeDrawer> upgradeDrawers = new List<UpgradeDrawer>();
        private bool areCategoriesSpawned;

        public Upgrade selectedUpgrade { get; protected set; }

        private void Awake()
        {
            if (buyButton)
                buyButton.onClick.AddListener(BuySelectedUpgrade);
        }

        private void Start()
        {
            SpawnCategories();
            DrawSelection();
        }

        private void OnEnable()
        {
            DrawSelection();
        }

        /// <summary>
        /// Tiles register here when they start, so a new selection can redraw them all.
        /// </summary>
        public void OnUpgradeDrawerSpawned(UpgradeDrawer upgradeDrawer)
        {
            RemoveDestroyedDrawers();
            if (!upgradeDrawers.Contains(upgradeDrawer))
                upgradeDrawers.Add(upgradeDrawer);
        }

        /// <summary>
        /// Marks the upgrade as the one to buy; the tile itself redraws after this call.
        /// </summary>
        public void SelectUpgrade(Upgrade upgrade, UpgradeDrawer upgradeDrawer)
        {
            selectedUpgrade = upgrade;
            OnUpgradeDrawerSpawned(upgradeDrawer);
            RedrawDrawers();
            DrawSelection();
        }

        /// <summary>
        /// One list per category of GarageStorage, spawned once.
        /// </summary>
        private void SpawnCategories()
        {
            if (areCategoriesSpawned || !categoriesContentArea)
                return;
            areCategoriesSpawned = true;

            GarageStorage storage = GarageStorage.GetSingleton();
            GameObject template = categoryTemplate ? categoryTemplate : storage.upgradeCategoryTemplate;
            if (!template)
                return;

            for (int i = 0; i < storage.allUpgradeCategories.Length; i++)
            {
                if (!storage.allUpgradeCategories[i])
                    continue;
                GameObject spawnedCategory = Instantiate(template, categoriesContentArea);
                UpgradeCategoryDrawer categoryDrawer = spawnedCategory.GetComponent<UpgradeCategoryDrawer>();
                if (categoryDrawer)
                    categoryDrawer.SetupWithCategory(storage.allUpgradeCategories[i]);
            }
        }

        /// <summary>
        /// Pays for the selected upgrade and adds it to the bought ones; PlayerData saves. Nothing
        /// happens when it is already bought or the money is not enough.
        /// </summary>
        private void BuySelectedUpgrade()
        {
            if (!CanBuySelectedUpgrade())
                return;

            PlayerData playerData = PlayerData.GetCurrentData();
            playerData.SpendMoney(selectedUpgrade.price, false);
            playerData.AddUpgrade(selectedUpgrade);

            if (GarageController.sceneSingleton)
            {
                if (GarageController.sceneSingleton.GarageAudio)
                    GarageController.sceneSingleton.GarageAudio.PlayChangeUpgradeAudio();
                // Money changed and the install lists gain the upgrade.
                GarageController.sceneSingleton.GetGarageUI.Redraw(true);
            }

            RedrawDrawers();
            DrawSelection();
        }

        private bool CanBuySelectedUpgrade()
        {
            if (!selectedUpgrade)
                return false;
            PlayerData playerData = PlayerData.GetCurrentData();
            return !playerData.IsUpgradeBought(selectedUpgrade) && playerData.money >= selectedUpgrade.price;
        }

        private void DrawSelection()
        {
            if (buyButton)
                buyButton.interactable = CanBuySelectedUpgrade();
            if (selectedUpgradeNameText)
                selectedUpgradeNameText.text = selectedUpgrade ? LocalizationStorage.GetTranslation(selectedUpgrade.textId) : "";
            if (selectedUpgradePriceText)
                selectedUpgradePriceText.text = selectedUpgrade ? selectedUpgrade.price + " ₽" : "";
        }

        private void RedrawDrawers()
        {
            RemoveDestroyedDrawers();
            for (int i = 0; i < upgradeDrawers.Count; i++)
            {
                upgradeDrawers[i].RedrawIt();
            }
        }

        private void RemoveDestroyedDrawers()
        {
            upgradeDrawers.RemoveAll(delegate (UpgradeDrawer drawer) { return !drawer; });
        }
    }
}

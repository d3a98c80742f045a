using System.Collections.Generic;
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
        [SerializeField] private Button buyButton;

        private readonly List<UpgradeDrawer> upgradeDrawers = new List<UpgradeDrawer>();

        public Upgrade selectedUpgrade { get; protected set; }

        private void Awake()
        {
            buyButton.onClick.AddListener(BuySelectedUpgrade);
        }

        /// <summary>
        /// One list per category of GarageStorage.
        /// </summary>
        private void Start()
        {
            GarageStorage storage = GarageStorage.GetSingleton();

            foreach (UpgradeCategory category in storage.allUpgradeCategories)
            {
                GameObject spawnedCategory = Instantiate(storage.upgradeCategoryTemplate, categoriesContentArea);
                spawnedCategory.GetComponent<UpgradeCategoryDrawer>().SetupWithCategory(category);
            }
        }

        /// <summary>
        /// The money may have changed while the screen was hidden.
        /// </summary>
        private void OnEnable()
        {
            UpdateBuyButton();
        }

        /// <summary>
        /// Tiles register here when they start, so a new selection can redraw them all.
        /// </summary>
        public void OnUpgradeDrawerSpawned(UpgradeDrawer upgradeDrawer)
        {
            upgradeDrawers.Add(upgradeDrawer);
        }

        /// <summary>
        /// Marks the upgrade as the one to buy; the tile itself redraws after this call.
        /// </summary>
        public void SelectUpgrade(Upgrade upgrade, UpgradeDrawer upgradeDrawer)
        {
            selectedUpgrade = upgrade;
            RedrawDrawers();
            UpdateBuyButton();
        }

        /// <summary>
        /// Pays for the selected upgrade and adds it to the bought ones; PlayerData saves.
        /// </summary>
        private void BuySelectedUpgrade()
        {
            if (!CanBuySelectedUpgrade())
                return;

            PlayerData playerData = PlayerData.GetCurrentData();
            playerData.SpendMoney(selectedUpgrade.price, false);
            playerData.AddUpgrade(selectedUpgrade);

            GarageController.sceneSingleton.GarageAudio.PlayChangeUpgradeAudio();
            // Money changed and the install lists gain the upgrade.
            GarageController.sceneSingleton.GetGarageUI.Redraw(true);

            RedrawDrawers();
            UpdateBuyButton();
        }

        /// <summary>
        /// An upgrade is bought once, and only with enough money.
        /// </summary>
        private bool CanBuySelectedUpgrade()
        {
            PlayerData playerData = PlayerData.GetCurrentData();
            return selectedUpgrade && !playerData.IsUpgradeBought(selectedUpgrade) && playerData.money >= selectedUpgrade.price;
        }

        private void UpdateBuyButton()
        {
            buyButton.interactable = CanBuySelectedUpgrade();
        }

        /// <summary>
        /// Tiles destroyed by a list redraw are dropped first.
        /// </summary>
        private void RedrawDrawers()
        {
            upgradeDrawers.RemoveAll(drawer => !drawer);
            foreach (UpgradeDrawer drawer in upgradeDrawers)
                drawer.RedrawIt();
        }
    }
}

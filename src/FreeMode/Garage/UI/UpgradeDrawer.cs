/*
 * Shows one upgrade as a tile and handles clicks on it. In the buy view a click selects the
 * upgrade in the ShopController; in the install view it toggles the upgrade on the selected bus.
 * Redraw highlights the tile green when the upgrade is installed and yellow when it is the shop's
 * selected upgrade, fills in name, price and icon, then draws the parts specific to the view. The
 * category drawer that spawns the tile sets its view and upgrade, and a toggle redraws that whole
 * category.
 */
using FreeMode.Localization;
using UnityEngine;
using UnityEngine.UI;
namespace FreeMode.Garage.UI
{
    public class UpgradeDrawer : LotDrawer
    {
        [SerializeField] protected Text priceText;


        [SerializeField] protected Image outline;

        [SerializeField] protected DrawType drawType;
        public enum DrawType
        {
            BuyUpgrades,
            InstallUpgrades
        }

        [SerializeField] protected Image selectionDrawerImage;
        protected UpgradeCategoryDrawer selfCategoryDrawer;
        protected Upgrade upgrade;

        protected ShopController shopController;
        /// <summary>
        /// Start runs after the setup calls made right after spawning, so those first redraws see a
        /// null shopController and skip the shop selection check.
        /// </summary>
        protected virtual void Start()
        {
            shopController = FindObjectOfType<ShopController>();
            shopController.OnUpgradeDrawerSpawned(this);
        }
        public override void ClickAction()
        {
            GarageController.sceneSingleton.GarageAudio.PlayDefaultButtonClcikAudio();
            switch (drawType)
            {
                case DrawType.BuyUpgrades:
                    SelectUpgradeToBuy();
                    break;
                case DrawType.InstallUpgrades:
                    InstallUpgrade();
                    break;
            }
        }
        protected virtual void SelectUpgradeToBuy()
        {
            shopController.SelectUpgrade(upgrade, this);
            Redraw();
        }
        /// <summary>
        /// If the upgrade is not installed on the selected bus it is installed on the current
        /// customizer and recorded; otherwise it is removed. The category is then redrawn so every
        /// tile updates.
        /// </summary>
        protected virtual void InstallUpgrade()
        {
            if (!PlayerData.GetCurrentData().IsUpgradeInstalled(
                PlayerData.GetCurrentData().SelectedBusIdInAllBuses, upgrade))
            {
                upgrade.InstallOn(GarageController.sceneSingleton.currentBusCustomizer);
                PlayerData.GetCurrentData().InstallUpgrade(
                PlayerData.GetCurrentData().SelectedBusIdInAllBuses, upgrade);
            }
            else
            {
                upgrade.UninstallFrom(GarageController.sceneSingleton.currentBusCustomizer);
                PlayerData.GetCurrentData().UninstallUpgrade(
                PlayerData.GetCurrentData().SelectedBusIdInAllBuses, upgrade);
            }
            GarageController.sceneSingleton.GarageAudio.PlayChangeUpgradeAudio();
            selfCategoryDrawer.Redraw();
        }
        public virtual void SetupWithUpgrade(Upgrade newUpgrade)
        {
            upgrade = newUpgrade;
            Redraw();
        }
        public void SetupSelfCategoryDrawer(UpgradeCategoryDrawer selfCategoryDrawer)
        {
            this.selfCategoryDrawer = selfCategoryDrawer;
            drawType = selfCategoryDrawer.GetDrawType();
            Redraw();
        }
        public void RedrawIt() { Redraw(); }
        /// <summary>
        /// Returns at once until an upgrade is set, so SetupSelfCategoryDrawer and SetDrawType can
        /// run before SetupWithUpgrade.
        /// </summary>
        protected override void Redraw()
        {
            if (!upgrade)
                return;
            bool isInstalled = PlayerData.GetCurrentData().IsUpgradeInstalled(
                PlayerData.GetCurrentData().SelectedBusIdInAllBuses, upgrade);
            // Shown when the upgrade is installed (green wins) or is the shop's selected upgrade
            // (yellow).
            selectionDrawerImage.enabled =
                (shopController && shopController.selectedUpgrade == upgrade) ||
                isInstalled;
            selectionDrawerImage.color = isInstalled ? Color.green : Color.yellow;
            textName.text = LocalizationStorage.GetTranslation(upgrade.textId);
            priceText.text = upgrade.price + " ₽";
            imageIcon.sprite = upgrade.icon;
            switch (drawType)
            {
                case DrawType.BuyUpgrades:
                    DrawBuyUpgradesUI();
                    break;
                case DrawType.InstallUpgrades:
                    DrawInstallUpgradesUI();
                    break;
            }
            GarageController.sceneSingleton.GetGarageUI.RefocusOnUI(false);
        }
        /// <summary>
        /// A bought upgrade loses its price text and gets a green outline if one is assigned;
        /// boughtText is cleared in both cases.
        /// </summary>
        protected virtual void DrawBuyUpgradesUI()
        {
            if (PlayerData.GetCurrentData().IsUpgradeBought(upgrade))
            {
                priceText.text = "";
                if (outline)
                    outline.color = new Color32(64, 255, 64, 255);
            }
            boughtText.text = "";
        }
        protected virtual void DrawInstallUpgradesUI()
        {
            bool isInstalled = PlayerData.GetCurrentData().IsUpgradeInstalled(
                PlayerData.GetCurrentData().SelectedBusIdInAllBuses, upgrade);
            // In the install view, installed upgrades show the text Installed and others show
            // nothing.
            boughtText.text = isInstalled ? "Installed" : "";
        }
        public void SetDrawType(DrawType drawType)
        {
            this.drawType = drawType;
            Redraw();
        }
    }
}

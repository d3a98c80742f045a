/*
 * Builds the upgrade tiles for one category, in either the buy view or the install view chosen by
 * drawType. Each Redraw shows the object, calls the base Redraw, then spawns a tile for each
 * upgrade that is made for the selected bus and, in the install view, has already been bought. A
 * category with nothing to show hides itself.
 */
using FreeMode.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Garage.UI
{
    public class UpgradeCategoryDrawer : LostListDrawer
    {
        [SerializeField] protected Text textCategoryName;

        [SerializeField] protected Image imageCategoryIcon;

        [SerializeField] protected UpgradeDrawer.DrawType drawType;

        [SerializeField] protected ScrollRect scrollRect;

        private UpgradeCategory upgradeCategory;
        public UpgradeDrawer.DrawType GetDrawType() { return drawType; }

        private void OnEnable()
        {
            Redraw();
        }

        public void SetupWithCategory(UpgradeCategory newCategory)
        {
            upgradeCategory = newCategory;
            Redraw();
        }
        public override void Redraw()
        {
            // Activated first so that an earlier empty result does not leave it hidden; with no
            // category or no bus it returns here and stays active.
            gameObject.SetActive(true);
            base.Redraw();
            if (!upgradeCategory || !PlayerData.GetCurrentData().IsHaveAnyBus())
                return;
            if(drawType == UpgradeDrawer.DrawType.InstallUpgrades)
            {
                // The install view hides the icon's parent instead of filling in the name and
                // icon.
                imageCategoryIcon.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                textCategoryName.text = upgradeCategory.russianName;
                imageCategoryIcon.sprite = upgradeCategory.icon;
            }
            int spawnedUpgrades = 0;
            for (int i = 0; i < upgradeCategory.upgradesInCategory.Length; i++)
            {
                Upgrade currentCategoryUpgrade = upgradeCategory.upgradesInCategory[i];
                // Skips entries that are not bought (install view only), null, or made for a bus
                // other than the selected one.
                if (drawType == UpgradeDrawer.DrawType.InstallUpgrades)
                    if (!PlayerData.GetCurrentData().IsUpgradeBought(currentCategoryUpgrade))
                        continue;
                if (!currentCategoryUpgrade)
                    continue;
                if (currentCategoryUpgrade.forBus != PlayerData.GetCurrentData().SelectedBusIdInAllBuses)
                    continue;
                GameObject spawnedUpgradeDrawer = Instantiate(GarageStorage.GetSingleton().upgradeTemplate, contentArea);
                UpgradeDrawer spawnedDrawerInstance = spawnedUpgradeDrawer.GetComponent<UpgradeDrawer>();
                // The category is passed before the upgrade so the tile takes this drawType before
                // it first draws its content.
                spawnedDrawerInstance.SetupSelfCategoryDrawer(this);
                spawnedDrawerInstance.SetupWithUpgrade(currentCategoryUpgrade);
                spawnedChildUIElements.Add(spawnedUpgradeDrawer);
                spawnedUpgrades++;
            }
            // Zero matching upgrades hides the whole category.
            if (spawnedUpgrades == 0)
                gameObject.SetActive(false);
            GarageController.sceneSingleton.GetGarageUI.RefocusOnUI(false);
        }
    }
}

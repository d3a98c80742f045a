using FreeMode.Localization;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// One bus tile of the garage's bus list: a bought bus is put on the stand and driven next; any
    /// other is bought with the money, unless it needs a DLC that is not installed.
    /// </summary>
    public class BusDrawer : LotDrawer
    {
        [SerializeField] private Text priceText;

        private BusData bus;

        public void SetupWithBus(BusData newBus)
        {
            bus = newBus;
            Redraw();
        }

        public override void ClickAction()
        {
            GarageController.sceneSingleton.GarageAudio.PlayDefaultButtonClcikAudio();
            PlayerData playerData = PlayerData.GetCurrentData();
            if (!playerData.IsHaveBus(bus))
            {
                if (bus.isDlcNeeded && !SteamApps.BIsDlcInstalled(new AppId_t(System.Convert.ToUInt32(bus.dlcId))))
                    return;
                if (playerData.money < bus.price)
                {
                    GarageController.sceneSingleton.GetGarageUI.GarageHint.Show(LocalizationStorage.GetTranslation("NoMoneyForBus"));
                    return;
                }
                playerData.SpendMoney(bus.price, false);
                playerData.AddBus(bus);
            }
            GarageController.sceneSingleton.SelectBus(bus);
            GarageController.sceneSingleton.GetGarageUI.Redraw(true);
        }

        /// <summary>
        /// Name and price; a bought bus shows no price, and the selected one is marked.
        /// </summary>
        protected override void Redraw()
        {
            PlayerData playerData = PlayerData.GetCurrentData();
            bool isBought = playerData.IsHaveBus(bus);
            textName.text = LocalizationStorage.GetTranslation(bus.textId);
            imageIcon.sprite = bus.icon;
            priceText.text = isBought ? "" : bus.price + " ₽";
            bool isSelected = isBought && playerData.selectedBus >= 0 && playerData.boughtBuses[playerData.selectedBus] == bus;
            boughtText.text = isSelected ? LocalizationStorage.GetTranslation("BusSelected") : "";
        }
    }
}

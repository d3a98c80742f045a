using UnityEngine;

namespace FreeMode.Garage.UI
{
    /// <summary>
    /// The garage's bus list: one tile (GarageStorage.busDrawerTemplate) per bus of the game, to
    /// buy it or, once bought, to put it on the stand.
    /// </summary>
    public class BusListDrawer : LostListDrawer
    {
        private void OnEnable()
        {
            Redraw();
        }

        public override void Redraw()
        {
            base.Redraw();
            foreach (BusData bus in GarageStorage.GetSingleton().allBuses)
            {
                GameObject tile = Instantiate(GarageStorage.GetSingleton().busDrawerTemplate, contentArea);
                tile.GetComponent<BusDrawer>().SetupWithBus(bus);
                spawnedChildUIElements.Add(tile);
            }
        }
    }
}

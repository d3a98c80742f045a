/*
 * An upgrade asset that, for each enabled flag, saves the bus's current maximum drive force or
 * maximum brake force into its own fields and writes the new value. Uninstall writes the saved
 * values back. A component missing from the customizer's GameObject is skipped.
 */
using UnityEngine;
using EVP;

namespace FreeMode
{
	[System.Serializable, CreateAssetMenu(fileName = "PowerUpgrade", menuName = "FreeMode/Upgrades/Power Upgrade")]
	public class PowerUpgrade : Upgrade
	{
		public bool changeMaxDriveForce;
		public int newMaxDriveForce = 5000;
		/// <summary>
		/// The default values are overwritten at every install. The literals are used only if
		/// uninstall runs with no install before it. These fields live on the asset, so every bus
		/// using it shares them.
		/// </summary>
		int defaultMaxDriveForce = 4000;
		public bool changeMaxBrakeForce;
		public float newMaxBrakeForce = 21000;
		float defaultMaxBrakeForce = 20000;

		public override void InstallOn(BusCustomizer busCustomizer)
		{
			if (changeMaxDriveForce || changeMaxBrakeForce)
			{
				// Both components are looked up on the customizer's own GameObject. A missing one
				// leaves its force unchanged.
				BusControl busControl = busCustomizer.GetComponent<BusControl>();
				VehicleController vehicleController = busCustomizer.GetComponent<VehicleController>();

				if (busControl && changeMaxDriveForce)
				{
					defaultMaxDriveForce = busControl.maxDriveForce;
					busControl.maxDriveForce = newMaxDriveForce;
				}
				
				if (vehicleController && changeMaxBrakeForce)
				{
					defaultMaxBrakeForce = vehicleController.maxBrakeForce;
					vehicleController.maxBrakeForce = newMaxBrakeForce;
				}
			}
		}

		public override void UninstallFrom(BusCustomizer busCustomizer)
		{
			if (changeMaxDriveForce || changeMaxBrakeForce)
			{
				BusControl busControl = busCustomizer.GetComponent<BusControl>();
				VehicleController vehicleController = busCustomizer.GetComponent<VehicleController>();

				// This restores whatever the last install saved on this asset.
				if (busControl && changeMaxDriveForce)
					busControl.maxDriveForce = defaultMaxDriveForce;
				
				if (vehicleController && changeMaxBrakeForce)
					vehicleController.maxBrakeForce = defaultMaxBrakeForce;
			}
		}
	}
}

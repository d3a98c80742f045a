/*
 * An upgrade asset that sets the bus carpet's material texture to carpetTexture on install, and
 * sets it back to the customizer's defaultCarpetTexture on removal.
 */
using UnityEngine;

namespace FreeMode
{
	[CreateAssetMenu(fileName = "UpgradeCategory", menuName = "FreeMode/Upgrades/Carpet Upgrade")]
	public class CarpetUpgrade : Upgrade
	{
		[Tooltip("Текстура ковра/подложки на двигателе автобуса в водительской кабине.")]
		public Texture carpetTexture;

		public override void InstallOn(BusCustomizer busCustomizer)
		{
			base.InstallOn(busCustomizer);

			// Both methods call the base method first, and only then check the carpet. So a
			// customizer without a carpet still runs the base logic, logs a warning and changes no
			// texture.
			if (!busCustomizer.carpet)
			{
				Debug.LogWarning("Параметр Carpet в BusCustomizer выбранного автобуса не задан. Для установки апгрейда он необходим.");
				return;
			}

			busCustomizer.carpet.material.SetTexture("_MainTex", carpetTexture);
		}

		public override void UninstallFrom(BusCustomizer busCustomizer)
		{
			base.UninstallFrom(busCustomizer);

			if (!busCustomizer.carpet)
			{
				Debug.LogWarning("Параметр Carpet в BusCustomizer выбранного автобуса не задан. Для установки апгрейда он необходим.");
				return;
			}

			// Removal writes defaultCarpetTexture taken from the customizer, not a value saved at
			// install time.
			busCustomizer.carpet.material.SetTexture("_MainTex", busCustomizer.defaultCarpetTexture);
		}
	}
}

/*
 * An asset that groups upgrades and, when enabled, links each listed upgrade back to this
 * category.
 */
using UnityEngine;

namespace FreeMode
{
	[CreateAssetMenu(fileName = "UpgradeCategory", menuName = "FreeMode/Upgrades/Upgrade Category")]
	public class UpgradeCategory : ScriptableObject
	{
		public string russianName;
		public Sprite icon;
		public Upgrade[] upgradesInCategory;
		public bool allowInstalSeveralUpgrades;

		/// <summary>
		/// An upgrade listed in two categories keeps whichever category was enabled last.
		/// </summary>
		public void OnEnable() {
			for (int i = 0; i < upgradesInCategory.Length; i++) {
				upgradesInCategory[i].category = this;
			}
		}
	}
}

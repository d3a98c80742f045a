/*
 * A base upgrade asset that holds display and shop data. Its install and uninstall hooks do
 * nothing; subclasses override them to change a BusCustomizer.
 */
using UnityEngine;
using EVP;

namespace FreeMode
{
	[System.Serializable, CreateAssetMenu(fileName = "Upgrade", menuName = "FreeMode/Upgrades/Upgrade")]
	public class Upgrade : ScriptableObject
	{
		/// <summary>
		/// The category is filled in by UpgradeCategory.OnEnable for every upgrade it lists.
		/// </summary>
		[HideInInspector] public UpgradeCategory category;
		
		[FreeMode.Localization.LocalizedText] public string textId;
		public string russianName;
		public Sprite icon;
		public int price;

		/// <summary>
		/// This is the bus the upgrade is meant for, chosen in the inspector through BusSelector.
		/// </summary>
		[Tooltip("Для какого автобуса предназначен апгрейд"), BusSelector] public int forBus;

		[HideInInspector] public int uniqueId;


		public virtual void InstallOn(BusCustomizer busCustomizer)
		{

		}

		public virtual void UninstallFrom(BusCustomizer busCustomizer)
		{

		}
	}
}

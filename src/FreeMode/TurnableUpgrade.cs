/*
 * An upgrade asset that shows (install) or hides (uninstall) the customizer's turnableObjects
 * entry at turnableNumber. It skips with a warning when the customizer is missing or the index is
 * out of range.
 */
using UnityEngine;

namespace FreeMode
{
	[CreateAssetMenu(fileName = "TurnableUpgrade", menuName = "FreeMode/Upgrades/Turnable Upgrade")]
	public class TurnableUpgrade : Upgrade
	{
		/// <summary>
		/// This indexes BusCustomizer.turnableObjects. Unlike the doors upgrade, the range allows
		/// index 0.
		/// </summary>
		[Range(0, 99), Tooltip("Номер объекта TurnableObject в массиве в BusCustomizer")] public int turnableNumber;

		public override void InstallOn(BusCustomizer busCustomizer)
		{
			// The index must be below the array length. With two objects, only 0 and 1 are
			// applied.
			if (!busCustomizer || busCustomizer.turnableObjects.Length <= turnableNumber)
			{
				Debug.LogWarning("[TurnableUpgrade - установка апгрейда] BusCustomizer пустой или номер апгрейда больше, чем их доступно на автобусе. Апгрейд будет пропущен. Возможно, не критичная ошибка в последовательности действий в коде.");
				return;
			}

			busCustomizer.turnableObjects[turnableNumber].SetActive(true);
		}

		public override void UninstallFrom(BusCustomizer busCustomizer)
		{
			if (!busCustomizer || busCustomizer.turnableObjects.Length <= turnableNumber)
			{
				Debug.LogWarning("[TurnableUpgrade - снятие апгрейда] BusCustomizer пустой или номер апгрейда больше, чем их доступно на автобусе. Апгрейд будет пропущен. Возможно, не критичная ошибка в последовательности действий в коде.");
				return;
			}

			busCustomizer.turnableObjects[turnableNumber].SetActive(false);
		}
	}
}

/*
 * An upgrade asset that shows (install) or hides (uninstall) one entry of the customizer's
 * doorsObjects array, picked by doorsNumber. It does nothing beyond logging when the index is out
 * of range.
 */
using UnityEngine;

namespace FreeMode
{
	[CreateAssetMenu(fileName = "DoorsAdvancedUpgrade", menuName = "FreeMode/Upgrades/Doors Advanced Upgrade")]
	public class DoorsAdvancedUpgrade : Upgrade
	{
		/// <summary>
		/// This is an index into BusCustomizer.doorsObjects. The inspector range starts at 1, so
		/// element 0 cannot be picked through the inspector.
		/// </summary>
		[Range(1, 99), Tooltip("Номер объекта DoorsObject в массиве в BusCustomizer")] public int doorsNumber = 1;

		public override void InstallOn(BusCustomizer busCustomizer)
		{
			// A missing customizer is checked first, so the array is only read on a real object.
			// The index must be below the array length: with three door objects (indices 0 to 2),
			// doorsNumber 3 is skipped with a warning.
			if (!busCustomizer || busCustomizer.doorsObjects.Length <= doorsNumber)
			{
				Debug.LogWarning("[DoorsAdvancedUpgrade - установка апгрейда] BusCustomizer пустой или номер апгрейда больше, чем их доступно на автобусе. Апгрейд будет пропущен. Возможно, не критичная ошибка в последовательности действий в коде.");
				return;
			}

			busCustomizer.doorsObjects[doorsNumber].SetActive(true);
		}

		public override void UninstallFrom(BusCustomizer busCustomizer)
		{
			if (!busCustomizer || busCustomizer.doorsObjects.Length <= doorsNumber)
			{
				Debug.LogWarning("[DoorsAdvancedUpgrade - снятие апгрейда] BusCustomizer пустой или номер апгрейда больше, чем их доступно на автобусе. Апгрейд будет пропущен. Возможно, не критичная ошибка в последовательности действий в коде.");
				return;
			}

			busCustomizer.doorsObjects[doorsNumber].SetActive(false);
		}
	}
}

/*
 * Turns street lamps on at night, based on the in-game hour. It toggles emission on the lamp
 * material and sets the window material's specular intensity. While lights are on, only lamps
 * within offDistance of the bus stay active, and this is rechecked about once per second. Material
 * changes are reset when the controller is destroyed.
 */
using UnityEngine;

namespace FreeMode
{
	public class StreetLightsController : MonoBehaviour
	{
		/// <summary>
		/// onHour and offHour set the lit period, which wraps past midnight: lights are on when
		/// hour &gt;= onHour or hour &lt; offHour.
		/// </summary>
		[SerializeField] int onHour = 17;
		[SerializeField] int offHour = 7;
		[SerializeField, Range(100f, 500f)] float offDistance = 100f;
		[SerializeField] Material streetLightMaterial;
		[SerializeField] Material FensterMaterial;

		/// <summary>
		/// The array starts empty, so the loops are safe before Start fills it.
		/// </summary>
		GameObject[] streetLights = new GameObject[0];
		Transform busTransform;
		bool lightsState;
		/// <summary>
		/// TurnOnLights forces the distance check on at start without changing either material.
		/// </summary>
		public bool TurnOnLights;

		float squaredDistance;
		float recheckTimer;

		void Start()
		{
			// Resources.FindObjectsOfTypeAll also returns inactive objects, so lamps switched off
			// earlier are still found.
			StreetLight[] loadedExamples = Resources.FindObjectsOfTypeAll<StreetLight>();

			streetLights = new GameObject[loadedExamples.Length];

			for (int i = 0; i < loadedExamples.Length; i++)
				streetLights[i] = loadedExamples[i].gameObject;

			if (streetLights.Length == 0)
				Debug.LogWarning("[StreetLightsController] Не найдено ни одного источника освещения. Проверьте, чтобы на фонарях был тег StreetLight.");

			// The controller subscribes to hour changes only in free mode, then applies the
			// current hour at once.
			if (FreeModeController.isFreemodeRunning)
			{
				FreeModeController.sceneSingleton.sceneGameTime.timeKeeper.onNewHour += OnNewHour;
				OnNewHour(FreeModeController.sceneSingleton.sceneGameTime.timeKeeper.Hour);
			}

			if (TurnOnLights)		
			{
				lightsState = true;
			}

			// The distance is squared so it can be compared with sqrMagnitude without a square
			// root. For example, 100 becomes 10000.
			squaredDistance = Mathf.Pow(offDistance, 2);
		}

		void Update()
		{
			if(lightsState)
			{
				// recheckTimer limits distance passes to one per second while lights are on.
				if (recheckTimer > 0)
				{
					recheckTimer -= Time.deltaTime;
					return;
				}

				UpdateLightsByDistance();

				recheckTimer = 1;
			}
		}

		void OnNewHour(int hour)
		{
			// With the defaults, hours 17 to 23 and 0 to 6 are lit, and 7 to 16 are dark.
			SetLightsState(hour >= onHour || hour < offHour);
		}

		void SetLightsState(bool enabled)
		{
			lightsState = enabled;

			// Only the lamp material is checked for null before both materials are changed.
			if (streetLightMaterial)
			{
				if (lightsState)
				{
					streetLightMaterial.EnableKeyword("_EMISSION");
					FensterMaterial.SetFloat("_SpecIntensity", 0.3f);
				}
				else
				{
					streetLightMaterial.DisableKeyword("_EMISSION");
					FensterMaterial.SetFloat("_SpecIntensity", 1f);
				}
			}

			UpdateLightsByDistance();
		}

		void UpdateLightsByDistance()
		{
			if (lightsState)
			{
				// The bus is found lazily. The search is retried on each pass until a BusControl
				// exists.
				if (!busTransform)
				{
					BusControl busControl = FindObjectOfType<BusControl>();

					if (busControl)
						busTransform = busControl.transform;
				}

				if (!busTransform)
					return;
				
				for (int i = 0; i < streetLights.Length; i++)
				{
					if (streetLights[i])
						streetLights[i].SetActive((streetLights[i].transform.position - busTransform.position).sqrMagnitude <= squaredDistance);
				}
			}
			else
			{
				for (int i = 0; i < streetLights.Length; i++)
				{
					if (streetLights[i])
						streetLights[i].SetActive(false);
				}
			}
		}

		/// <summary>
		/// Both materials are reset so the night settings do not stay on them. A failure is logged
		/// as a warning instead of thrown.
		/// </summary>
		void OnDestroy()
		{
			try
			{
				streetLightMaterial.DisableKeyword("_EMISSION");
				FensterMaterial.SetFloat("_SpecIntensity", 1);
			}
			catch (System.Exception error)
			{
				Debug.LogWarning("Failed to disable emission on lights when destroing Lights Controller. Exception: " + error);
			}
		}
	}
}

/*
 * Scales each bus stop's passenger-count range by an hourly coefficient. Start records every
 * stop's default range, taken from its first settings entry, in a list matched to the stop list by
 * index. The component subscribes to the current time keeper's hour event and to any time keeper
 * set later. Each new hour rebuilds every stop's range from its saved default.
 */
using System.Collections.Generic;
using UnityEngine;
using PassengersSystem;

namespace FreeMode
{
	public class TimedPassangersCount : MonoBehaviour
	{
		/// <summary>
		/// There is one coefficient per hour, indexed by hour 0 to 23. Hours past the array's end
		/// use coefficient 1.
		/// </summary>
		[SerializeField] float[] passangersCoefficientPerHour = new float[24];
		[SerializeField] Transform busStopsParent;

		List<BusStop> allBusStops = new List<BusStop>();
		/// <summary>
		/// Entry i holds the default range of allBusStops[i]. Both lists are filled in the same
		/// order in Start.
		/// </summary>
		List<IntRange> busStopsDefaultPassangersCount = new List<IntRange>();

		void Start()
		{
			// Stops on inactive children are included.
			allBusStops = new List<BusStop>(busStopsParent.GetComponentsInChildren<BusStop>(true));

			GameTime gameTime = FindObjectOfType<GameTime>();
			gameTime.timeKeeper.onNewHour += OnNewHour;
			gameTime.onNewTimeKeeperSet += OnNewTimeKeeperSet;
			
			// Only busStopPasSettings[0] of each stop is recorded and later changed.
			for (int i = 0; i < allBusStops.Count; i++)
				AddDefaultBusStopInfo(allBusStops[i].busStopPasSettings[0]);

			if (passangersCoefficientPerHour.Length < 24)
				Debug.LogWarning("[TimedPassangersCount] Часовых коэффициентов должно быть 24, иначе скрипт будет работать некорректно.");
		}

		public void OnNewTimeKeeperSet(TimeKeeper timeKeeper)
		{
			timeKeeper.onNewHour += OnNewHour;
		}

		void AddDefaultBusStopInfo(BusStopPasSettings busStopPasSettings)
		{
			busStopsDefaultPassangersCount.Add(busStopPasSettings.countRange);
		}

		/// <summary>
		/// Each bound is truncated to an integer, clamped to 0..30 and raised to 1 if it is zero.
		/// For example, default 4–10 gives 2–5 at coefficient 0.5, 1–1 at coefficient 0.1, and
		/// 20–30 at coefficient 5.
		/// </summary>
		public void OnNewHour(int hour)
		{
			for (int i = 0; i < allBusStops.Count; i++)
			{
				float coefficient = 1;

				if (passangersCoefficientPerHour.Length > hour)
					coefficient = passangersCoefficientPerHour[hour];
				
				IntRange newCountRange = new IntRange();
				newCountRange.RangeStart = busStopsDefaultPassangersCount[i].RangeStart;
				newCountRange.RangeEnd = busStopsDefaultPassangersCount[i].RangeEnd;

				newCountRange.RangeStart = Mathf.Clamp((int)(newCountRange.RangeStart * coefficient), 0, 30);
				if (newCountRange.RangeStart == 0)
					newCountRange.RangeStart = 1;
				
				newCountRange.RangeEnd = Mathf.Clamp((int)(newCountRange.RangeEnd * coefficient), 0, 30);
				if (newCountRange.RangeEnd == 0)
					newCountRange.RangeEnd = 1;
				
				allBusStops[i].busStopPasSettings[0].countRange = newCountRange;
			}
		}
	}
}

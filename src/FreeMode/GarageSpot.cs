/*
 * A spot that opens the garage when activated. While the player's bus is inside the trigger, it
 * keeps the on-screen prompt current by re-running UpdateText every 0.1 s. Activation passes this
 * spot's route list to the garage controller, stops the prompt loop and turns off CarsControl's
 * cars. The spot also supplies a spawn position, and it can be cleared from outside when the bus
 * is sent to the garage after a wreck.
 */
using System.Collections.Generic;
using UnityEngine;
using FreeMode.Localization;
using FreeMode.UI;

namespace FreeMode
{
	public class GarageSpot : ActionSpot
	{
		public List<RouteInfo> AvailableHereRoutes
		{
			get { return availableHereRoutes; }
		}

		public string StationTextId
		{
			get { return stationTextId; }
		}

		public bool IsStartSpot
		{
			get { return isStartSpot; }
		}

		/// <summary>
		/// This prompt is shown instead of actionTextId while a route is running.
		/// </summary>
		[SerializeField, LocalizedText] string endRouteTextId = "GarageSpotCancelRouteText";

		[SerializeField, LocalizedText] string stationTextId = "Lenina";
		[SerializeField] bool isStartSpot = false;
		[SerializeField] List<RouteInfo> availableHereRoutes = new List<RouteInfo>();
		[SerializeField] Transform spawnPoint;

		CarsControl carsControl;
		TimeTable timeTable;

		/// <summary>
		/// DoAction hands this spot's own availableHereRoutes list to the garage.
		/// </summary>
		protected override void DoAction()
		{
			base.DoAction();

			FreeMode.Garage.GarageController.sceneSingleton.OpenGarage(availableHereRoutes);
			
			// Clearing the flag makes the pending UpdateText call return early, which ends the 0.1
			// s refresh loop.
			isBusInActionZone = false;

			if (CarsControl.Instance)
				CarsControl.Instance.CarsActive(false);
		}

		protected override void OnTriggerEnter(Collider other)
		{
			if (!IsPlayerObject(other.gameObject))
				return;
			
			isBusInActionZone = true;

			UpdateText();
		}

		/// <summary>
		/// UpdateText reschedules itself by method name through Invoke, so renaming it breaks the
		/// loop. It runs only while isBusInActionZone is true.
		/// </summary>
		void UpdateText()
		{
			if (!isBusInActionZone)
				return;
			
			if (!timeTable)
				timeTable = FindObjectOfType<TimeTable>();

			string resultText;

			if (FreeModeController.isRouteRunning)
				resultText = LocalizationStorage.GetTranslation(endRouteTextId);
			else
				resultText = LocalizationStorage.GetTranslation(actionTextId);

			// "#" in the translated text is replaced with the Submit key's name. A key named
			// "Return" is then shown as "Enter".
			resultText = resultText.Replace("#", InputSystem.InputController.GetKeyAction("Submit").KeyName);
			resultText = resultText.Replace("Return", "Enter");
			
			FreeModeUIController.sceneSingleton.SetSpotActionText(resultText);

			if (isBusInActionZone)
				Invoke("UpdateText", 0.1f);
		}

		/// <summary>
		/// Draws a cyan arrow in the editor along the spot's forward direction, with the head one
		/// unit out.
		/// </summary>
		void OnDrawGizmos()
		{
			Gizmos.color = Color.cyan;
			Gizmos.DrawLine(transform.position, transform.position + transform.forward);

			Gizmos.DrawLine(transform.position + transform.forward, transform.position + transform.forward / 2 + transform.right / 2);
			Gizmos.DrawLine(transform.position + transform.forward, transform.position + transform.forward / 2 - transform.right / 2);
		}

		/// <summary>
		/// GetSpawnPoint falls back to the spot's own position when no spawnPoint is assigned.
		/// </summary>
		public Vector3 GetSpawnPoint()
		{
			if (spawnPoint != null)
				return spawnPoint.position;
			else
				return transform.position;
		}

		/// <summary>
		/// Clears the zone flag and the prompt, so the next UpdateText call stops the refresh loop.
		/// </summary>
		public void GoToGarageOnWreck()
		{
			isBusInActionZone = false;
			FreeModeUIController.sceneSingleton.SetSpotActionText("");
		}
	}
}

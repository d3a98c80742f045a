/*
 * Runs a refuelling station. When the player's bus enters the trigger outside a route, a prompt
 * appears. Pressing Submit snaps the bus to busPoint, freezes its physics, stops the engine and
 * sets the parking brake. It also stores the camera pose and disables the camera's controller.
 * While Submit stays active, each DoAction call puts the camera at cameraPoint, adds
 * gasValuePerFrame to a pending total and charges money. Pressing ShowCursor restores the camera
 * and physics, gives the pending fuel to BusGasHandler and saves player data.
 */
using UnityEngine;
using UnityEngine.UI;
using EVP;
using UnityEngine.XR;
using FreeMode.UI;
using FreeMode.Localization;

namespace FreeMode
{
	public class GasSpot : ActionSpot
	{
		/// <summary>
		/// This is the fuel added per DoAction call. Each call costs this amount times
		/// FreeModeController's GasLiterPrice.
		/// </summary>
		[SerializeField, Range(0.01f, 0.5f)] float gasValuePerFrame = 0.05f;
		[SerializeField] AudioSource useSoundSource;
		[SerializeField] Text gasAddedText;
		[SerializeField] Text priceText;
		[SerializeField] Transform cameraPoint;
		[SerializeField] Transform busPoint;
		
		[Header("Localization")]
		[SerializeField, LocalizedText] string gasFullTextId;
		[SerializeField, LocalizedText] string noMoneyTextId;
		[SerializeField, LocalizedText] string cantRefuelOnRouteTextId;

		/// <summary>
		/// The flag is static, so it is shared by every GasSpot: while any spot is refuelling,
		/// Submit cannot start refuelling on another one.
		/// </summary>
		public static bool isRefuelingNow = false;

		BusGasHandler gasHandler;
		float gasAdded;
		float moneySpended;
		Vector3 cameraPreviousLocalPosition;
		Quaternion cameraPreviousLocalRotation;
		Camera mainCamera;
		bool isFlyCamera;

		Transform busTransform;
		Rigidbody busRigidbody;
		Vector3 busLastPos;
		/// <summary>
		/// spendmoney and gasCount are the session's charged money and pending fuel. gasCount is
		/// added to the tank only on exit, and both are zeroed there.
		/// </summary>
		int spendmoney = 0;
		float gasCount = 0;
		/// <summary>
		/// This keeps input checks running on this spot during refuelling, even if the zone flag is
		/// false.
		/// </summary>
		bool isRefuelingOnThisSpot;

		protected override void OnTriggerEnter(Collider other)
		{
			if (!IsPlayerObject(other.gameObject))
				return;

			// During a route the zone flag stays false, so only the "can't refuel" text is shown
			// and Submit does nothing here.
			if (FreeModeController.isRouteRunning)
			{
				isBusInActionZone = false;

				FreeModeUIController.sceneSingleton.SetSpotActionText(LocalizationStorage.GetTranslation(cantRefuelOnRouteTextId));
			}
			else
			{
				isBusInActionZone = true;

				UpdateActionText();
			}
		}

		public void OnTriggerExit(Collider other)
		{
			if (!IsPlayerObject(other.gameObject))
				return;

			FreeModeUIController.sceneSingleton.SetSpotActionText("");
			isBusInActionZone = false;
		}


		/// <summary>
		/// While the game is paused, the input delay is reset to 0.5 on every check and the method
		/// returns. Input is then ignored as long as inputDelayTimer is above zero.
		/// </summary>
		protected override void CheckInput()
		{
			if (Time.timeScale == 0)
			{
				inputDelayTimer = 0.5f;
				return;
			}

			if (inputDelayTimer > 0)
				return;
			
			if (InputSystem.InputController.GetKeyActionIsDown("Submit") && !isRefuelingNow)
			{
				isRefuelingNow = true;
				isRefuelingOnThisSpot = true;

				BusControl busControl= FindObjectOfType<BusControl>();

				// The camera is picked from BusControl's four cameras by its cameraChange value, 0
				// to 3.
				switch(busControl.cameraChange)
				{
				case 0:
					mainCamera = busControl.camera0.GetComponent<Camera>();
					break;
				case 1:
					mainCamera = busControl.camera1.GetComponent<Camera>();
					break;
				case 2:
					mainCamera = busControl.camera2.GetComponent<Camera>();
					break;
				case 3:
					mainCamera = busControl.camera3.GetComponent<Camera>();
					break;
				}

				busTransform = busControl.GetComponent<Transform>();
				busLastPos = busTransform.position;
				// The bus is moved onto busPoint and made kinematic with zero velocities, so it
				// cannot roll away during the session.
				busTransform.position = busPoint.position;
				busTransform.rotation = busPoint.rotation;

				busRigidbody = busControl.GetComponent<Rigidbody>();
				busRigidbody.isKinematic = true;
				busRigidbody.velocity = Vector3.zero;
				busRigidbody.angularVelocity = Vector3.zero;

				busControl.StopEngine();
				busControl.GetComponent<VehicleStandardInput>().SetParkingBrake(true);

				// These display counters start at zero for each session. gasCount and spendmoney
				// are cleared only when the session ends.
				moneySpended = 0;
				gasAdded = 0;
				gasAddedText.text = "0";
				priceText.text = "0 ₽";
				// The camera's local pose is saved because DoAction moves the camera in world
				// space. The exit branch writes this pose back.
				cameraPreviousLocalPosition = mainCamera.transform.localPosition;
				cameraPreviousLocalRotation = mainCamera.transform.localRotation;
				// Only one controller is turned off: the VehicleCameraController when it exists
				// and FlyCamera is off, otherwise FlyCamera. The exit branch reuses isFlyCamera to
				// turn the same one back on.
				isFlyCamera = mainCamera.GetComponent<FlyCamera>().enabled;

				VehicleCameraController controller = mainCamera.GetComponent<VehicleCameraController> ();
				if (controller && !isFlyCamera) {
					controller.enabled = false;
				} else {
					mainCamera.GetComponent<FlyCamera> ().enabled = false;
				}

				// BusControl is disabled 0.1 s later, by method name.
				Invoke("DisableBusControl", 0.1f);
			}

			// While Submit is active, DoAction runs on every input check. The flag was set just
			// above, so a step can also run on the frame Submit is pressed.
			if (InputSystem.InputController.GetKeyActionIsActive("Submit") && isRefuelingNow)
				DoAction();

			// ShowCursor ends the session. It is the only path that clears isRefuelingNow.
			if (InputSystem.InputController.GetKeyActionIsDown("ShowCursor") && isRefuelingNow)
			{
				BusControl busControl = FindObjectOfType<BusControl>();

				VehicleCameraController controller = mainCamera.GetComponent<VehicleCameraController> ();
				if (controller && !isFlyCamera) {
					controller.enabled = true;
				} else {
					mainCamera.GetComponent<FlyCamera> ().enabled = true;
				}
				
				busRigidbody.isKinematic = false;
				busRigidbody.velocity = Vector3.zero;
				busRigidbody.angularVelocity = Vector3.zero;

				mainCamera.transform.localPosition = cameraPreviousLocalPosition;
				mainCamera.transform.localRotation = cameraPreviousLocalRotation;
				isRefuelingNow = false;
				isRefuelingOnThisSpot = false;

				busControl.enabled = true;

				// UpdateActionText runs before AddGas because it fetches gasHandler again with
				// FindObjectOfType.
				UpdateActionText();

				// Fuel is applied to the bus only here, on exit, from the total gasCount; the money,
				// already taken frame by frame, is saved with it.
				gasHandler.AddGas(gasCount);
				// The tank value is stored after AddGas, so the saved fuel includes this session's
				// pending gasCount.
				PlayerData.GetCurrentData().SetCurrentBusFuel(gasHandler.currentGasValue);
				PlayerData.SaveCurrentData();
				gasCount = 0;
				spendmoney = 0;
			}
		}

		void DisableBusControl()
		{
			FindObjectOfType<BusControl>().enabled = false;
		}

		protected override void DoAction()
		{
			// The camera is pinned to cameraPoint on every call, not only once.
			mainCamera.transform.position = cameraPoint.position;
			mainCamera.transform.rotation = cameraPoint.rotation;

			// For example, with gasValuePerFrame 0.05 and a litre price of 50, fuelPrice is 2.5
			// per call.
			float fuelPrice = gasValuePerFrame * FreeModeController.sceneSingleton.GasLiterPrice;

			// Pending gasCount counts toward the limit because it is not in the tank yet. With
			// current 95, pending 5 and max 100, refuelling stops. It also stops when money is
			// below one call's price.
			if (gasHandler == null || gasHandler.currentGasValue + gasCount >= gasHandler.getMaxGasValue || PlayerData.GetCurrentData().money < fuelPrice)
			{
				// When both limits are hit, the tank-full message wins over the no-money message.
				if (gasHandler == null || gasHandler.currentGasValue + gasCount >= gasHandler.getMaxGasValue)
					FreeModeUIController.sceneSingleton.SetSpotActionText(LocalizationStorage.GetTranslation(gasFullTextId) + GetSecondText());
				else if (PlayerData.GetCurrentData().money < fuelPrice)
					FreeModeUIController.sceneSingleton.SetSpotActionText(LocalizationStorage.GetTranslation(noMoneyTextId) + GetSecondText());

				if (useSoundSource && useSoundSource.isPlaying)
					useSoundSource.Stop();

				return;
			}
			
			if (useSoundSource && !useSoundSource.isPlaying)
				useSoundSource.Play();

			gasAdded += gasValuePerFrame;
			moneySpended += fuelPrice;

			// Litres are shown rounded to two decimals, so 0.15000001 appears as 0.15. The price
			// label shows the floor of the running total.
			gasAddedText.text = System.Math.Round(gasAdded, 2).ToString();
			priceText.text = Mathf.FloorToInt(moneySpended) + " ₽";
			

			// Only when XR is enabled and refuelling is under way are the totals repeated in the
			// spot text.
			if (IsNeededShowOnUI())
				FreeModeUIController.sceneSingleton.SetSpotActionText(GetSecondText());

			gasCount += gasValuePerFrame;
			PlayerData.GetCurrentData().SpendMoney(Mathf.FloorToInt(fuelPrice), false);
			spendmoney += Mathf.FloorToInt(fuelPrice);
		}

		/// <summary>
		/// This builds the size-14 rich-text tail: the litre and price totals (XR only) and the
		/// exit-key hint. The local priceText hides the field, so the field is reached through
		/// this.priceText.
		/// </summary>
		string GetSecondText()
		{
			string exitRefuelKey = InputSystem.InputController.GetKeyAction("ShowCursor").KeyName;
			string refuelText = "";
			string gasText = LocalizationStorage.GetTranslation("Gas");
			string priceText = LocalizationStorage.GetTranslation("Price");
			
			if (IsNeededShowOnUI())
				refuelText = "\n<size=14>" + gasText + ": " + gasAddedText.text + "\n" + priceText + ": " + this.priceText.text + "</size>";

			return refuelText + "\n<size=14>" + LocalizationStorage.GetTranslation("ExitGasSpot") + " " + exitRefuelKey + "</size>";
		}

		bool IsNeededShowOnUI()
		{
			return XRSettings.enabled && isRefuelingNow;
		}

		void UpdateActionText()
		{
			// gasHandler is fetched again on every prompt update. When none is found, the
			// tank-full text is shown.
			gasHandler = FindObjectOfType<BusGasHandler>();

			if (gasHandler && !gasHandler.IsGasFull())
			{
				string resultText = LocalizationStorage.GetTranslation(actionTextId);
				resultText = resultText.Replace("#", InputSystem.InputController.GetKeyAction("Submit").KeyName);
				resultText = resultText.Replace("Return", "Enter");

				FreeModeUIController.sceneSingleton.SetSpotActionText(resultText + GetSecondText());
			}
			else
				FreeModeUIController.sceneSingleton.SetSpotActionText(LocalizationStorage.GetTranslation(gasFullTextId) + GetSecondText());
		}

		/// <summary>
		/// Input is checked while the bus is in the zone or while this spot is refuelling, so the
		/// exit key still works once the zone flag is cleared.
		/// </summary>
		protected override bool IsNeedCheckInput()
		{
			return isBusInActionZone || isRefuelingOnThisSpot;
		}
	}
}

using UnityEngine;

namespace AI.Cars
{
	/// <summary>
	/// The turn signals: while TurnLeft or TurnRight is set, that side's lamps blink together.
	/// </summary>
	public class CarLights : CarComponent
	{
		[Header("Turn signals")]
		[SerializeField] GameObject[] leftSignals;
		[SerializeField] GameObject[] rightSignals;
		[SerializeField] float blinkInterval = 0.5f;

		bool turnLeft;
		bool turnRight;
		bool lampsOn;
		float blinkTimer;

		public bool TurnLeft {
			get {
				return turnLeft;
			}
			set {
				if (value && !turnLeft) {
					StartBlink ();
				}
				turnLeft = value;
				ShowSignals ();
			}
		}

		public bool TurnRight {
			get {
				return turnRight;
			}
			set {
				if (value && !turnRight) {
					StartBlink ();
				}
				turnRight = value;
				ShowSignals ();
			}
		}

		public override void ResetComponent ()
		{
			TurnLeft = false;
			TurnRight = false;
		}

		public override void OnCarDestroy ()
		{
			base.OnCarDestroy ();
			ResetComponent ();
		}

		void Update ()
		{
			if (!turnLeft && !turnRight) {
				return;
			}

			blinkTimer += Time.deltaTime;

			if (blinkTimer >= blinkInterval) {
				blinkTimer -= blinkInterval;
				lampsOn = !lampsOn;
				ShowSignals ();
			}
		}

		/// <summary>
		/// A signal that is switched on lights at once.
		/// </summary>
		void StartBlink ()
		{
			lampsOn = true;
			blinkTimer = 0f;
		}

		void ShowSignals ()
		{
			SetActive (leftSignals, turnLeft && lampsOn);
			SetActive (rightSignals, turnRight && lampsOn);
		}

		void SetActive (GameObject[] lamps, bool active)
		{
			if (lamps == null) {
				return;
			}

			foreach (GameObject lamp in lamps) {
				if (lamp != null) {
					lamp.SetActive (active);
				}
			}
		}
	}
}

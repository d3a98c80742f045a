using UnityEngine;

namespace AI.Cars
{
	/// <summary>
	/// The turn signals: while TurnLeft or TurnRight is set, that side's lamps blink.
	/// </summary>
	public class CarLights : CarComponent
	{
		[Header("Turn signals")]
		[SerializeField] GameObject[] leftSignals;
		[SerializeField] GameObject[] rightSignals;
		[SerializeField] float blinkInterval = 0.5f;

		bool turnLeft;
		bool turnRight;

		public bool TurnLeft {
			set {
				turnLeft = value;
				ShowSignals ();
			}
		}

		public bool TurnRight {
			set {
				turnRight = value;
				ShowSignals ();
			}
		}

		public override void ResetComponent ()
		{
			TurnLeft = false;
			TurnRight = false;
		}

		void Update ()
		{
			if (turnLeft || turnRight) {
				ShowSignals ();
			}
		}

		/// <summary>
		/// Lamps are lit for blinkInterval, then dark for blinkInterval, on the game clock.
		/// </summary>
		void ShowSignals ()
		{
			bool lit = Mathf.Repeat (Time.time, 2f * blinkInterval) < blinkInterval;

			foreach (GameObject lamp in leftSignals) {
				lamp.SetActive (turnLeft && lit);
			}

			foreach (GameObject lamp in rightSignals) {
				lamp.SetActive (turnRight && lit);
			}
		}
	}
}

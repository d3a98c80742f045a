/*
 * Drives three clock labels. With useNew set, it mirrors the free-mode GameTime keeper. Otherwise
 * it runs its own counter that ticks one second per second of scaled time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CurrentTime : MonoBehaviour {
	public Text second;
	public Text minutes;
	public Text hours;
	public float param;
	public int second1;
	public int minuta1;
	public int hours1;
	public bool useNew;
	private FreeMode.GameTime gameTime;

	private void Start() {
		this.gameTime = UnityEngine.Object.FindObjectOfType<FreeMode.GameTime>();
	}

	private void Update () {
		if (this.useNew) {
			second1 = this.gameTime.timeKeeper.Second;
			minuta1 = this.gameTime.timeKeeper.Minute;
			hours1 = this.gameTime.timeKeeper.Hour;
			second.text = this.gameTime.timeKeeper.GetSecondString();
			minutes.text = this.gameTime.timeKeeper.GetMinuteString() + ":";
			hours.text = this.gameTime.timeKeeper.GetHourString() + ":";
			return;
		}
		// param counts down to the next tick, and at 0 or below it resets to 1 and adds a second.
		// For example, 59 becomes 60 and rolls over to the next minute with second 0 in the same
		// frame.
		this.param -= Time.deltaTime;
		if (param <= 0) {
			param = 1f;
			second1 += 1;
		}

		if (second1 >= 60) {
			minuta1 += 1;
			second1 = 0;
		}

		if (minuta1 >= 60) {
			hours1 += 1;
			minuta1 = 0;
		}

		if (hours1 > 23) {
			hours1 = 0;
		}

		if (second1 > 9) {
			second.text = "" + second1;
		}
		else {
			second.text = "0" + second1;
		}

		if (minuta1 > 9) {
			minutes.text = "" + minuta1 + ":";
		}
		else {
			minutes.text = "0" + minuta1 + ":";
		}

		if (hours1 > 9 ) {
			hours.text = "" + hours1 + ":";
		}
		else {
			hours.text = "0" + hours1 + ":";
		}
	}
}

using UnityEngine;

namespace AI.Cars
{
	/// <summary>
	/// The root of a pooled AI car (tagged Car). It keeps the car's brakes, forwards speed limits to
	/// CarDrive, and resets or removes all its CarComponents when the spawner reuses or drops it.
	/// </summary>
	public class Car : MonoBehaviour
	{
		[Header("Parts")]
		[SerializeField] GameObject lookAt;
		[SerializeField] GameObject respTriggerPoint;
		[SerializeField] WheelCollider frontLeftWheel;
		[SerializeField] WheelCollider frontRightWheel;

		// Seconds a brake lasts when nothing cancels or repeats it: some triggers never cancel.
		[Header("Brakes")]
		[SerializeField] float brakeTime = 1f;

		/// <summary>
		/// Time.time until which each brake holds, indexed by BrakeType; 0 when released.
		/// </summary>
		readonly float[] brakeUntil = new float[3];

		static readonly BrakeType[] byStrength = { BrakeType.Hard, BrakeType.Soft, BrakeType.VerySoft };

		CarComponent[] components;
		CarDrive carDrive;
		CarWaypoints carWaypoints;
		Rigidbody body;

		CarsSpawner spawner;
		bool removed;

		public GameObject LookAt {
			get {
				return lookAt;
			}
		}

		public GameObject RespTriggerPoint {
			get {
				return respTriggerPoint;
			}
		}

		public WheelCollider FrontLeftWheel {
			get {
				return frontLeftWheel;
			}
		}

		public WheelCollider FrontRightWheel {
			get {
				return frontRightWheel;
			}
		}

		void Awake ()
		{
			components = GetComponents<CarComponent> ();
			carDrive = GetComponent<CarDrive> ();
			carWaypoints = GetComponent<CarWaypoints> ();
			body = GetComponent<Rigidbody> ();
		}

		/// <summary>
		/// Brakes with this type for brakeTime; a second call renews it.
		/// </summary>
		public void Brake (BrakeType brakeType)
		{
			brakeUntil [(int)brakeType] = Time.time + brakeTime;
		}

		public void CancelBrake (BrakeType brakeType)
		{
			brakeUntil [(int)brakeType] = 0f;
		}

		/// <summary>
		/// True while any brake holds; strongest is Hard over Soft over VerySoft.
		/// </summary>
		public bool IsBraking (out BrakeType strongest)
		{
			foreach (BrakeType brakeType in byStrength) {
				if (Time.time < brakeUntil [(int)brakeType]) {
					strongest = brakeType;
					return true;
				}
			}

			strongest = BrakeType.VerySoft;
			return false;
		}

		public void DefaultMaxSpeed ()
		{
			carDrive.SetDefaultMaxSpeed ();
		}

		public void SetMaxSpeed (float speed)
		{
			carDrive.MaxSpeed = speed;
		}

		/// <summary>
		/// Called by the spawner once the car stands, active, at its spawn point: releases the
		/// brakes, stops the body, reopens the anti-spawn window, resets every component and
		/// enters the group.
		/// </summary>
		public void Spawn (CarsSpawner owner, GameObject waypointGroup)
		{
			spawner = owner;
			removed = false;

			for (int i = 0; i < brakeUntil.Length; i++) {
				brakeUntil [i] = 0f;
			}

			if (body != null) {
				body.velocity = Vector3.zero;
				body.angularVelocity = Vector3.zero;
			}

			// AntiRespTrigger switches itself off after its window, so a reused car turns it on again.
			foreach (AntiRespTrigger antiResp in GetComponentsInChildren<AntiRespTrigger> (true)) {
				antiResp.gameObject.SetActive (true);
			}

			// Components are reset before the group is entered, because entering a turn or a
			// circle changes the speed and ray length that the reset restores.
			foreach (CarComponent component in components) {
				component.ResetComponent ();
			}

			carWaypoints.NewWaypointGroup (waypointGroup);
		}

		/// <summary>
		/// Removes the car once: its components let go of lines and triggers, then the spawner
		/// lowers its count and pools the car. A car no spawner made is destroyed.
		/// </summary>
		public void DestroyCar ()
		{
			if (removed) {
				return;
			}
			removed = true;

			foreach (CarComponent component in components) {
				component.OnCarDestroy ();
			}

			if (spawner != null) {
				spawner.ReturnCar (this);
			} else {
				Destroy (gameObject);
			}
		}
	}
}

/*
 * Turns a look-at object smoothly toward the current waypoint each frame, then reads that object's
 * local yaw as the steering angle for both front wheel colliders. CarWaypoints supplies waypoints
 * through the Waypoint property. Awake takes the wheels and the look-at object from the Car
 * component. ResetComponent clears the waypoint and makes the rotation state start again from the
 * look-at object.
 */
using UnityEngine;

namespace AI.Cars
{
	public class CarSteer : CarComponent
	{
		[Header("Settings")]
		[SerializeField] float maxSteerAngle = 30;
		[SerializeField] float rotationSpeed = 15;
		[SerializeField] float rotationFinishTolerance = 0.0001f;

		bool initRotation = true;

		WheelCollider frontLeftWheel;
		WheelCollider frontRightWheel;

		GameObject lookAt;
		GameObject waypoint;

		bool waypointIsNotNull = false;

		Quaternion lastRotation;
		Quaternion desiredRotation;

		bool pause;

		Car car;

		/// <summary>
		/// Setting this also updates the flag that SmoothLookAt tests. Without a waypoint, Update
		/// still steers from the look-at object's last yaw.
		/// </summary>
		public GameObject Waypoint {
			get {
				return waypoint;
			}
			set {
				waypointIsNotNull = value != null;
				waypoint = value;
			}
		}

		public override void ResetComponent ()
		{
			// Makes the next SmoothLookAt start from the look-at object's current rotation rather
			// than a stale saved one.
			initRotation = true;
			waypoint = null;
			waypointIsNotNull = false;
		}

		void Awake ()
		{
			car = GetComponent<Car> ();
			frontLeftWheel = car.FrontLeftWheel;
			frontRightWheel = car.FrontRightWheel;
			lookAt = car.LookAt;
		}

		void Update ()
		{
			SmoothLookAt ();
			float rot = GetRotation ();

			// Local yaw is in [0, 360), so angles above 180 are moved below zero to steer left:
			// 350 becomes -10. The zero set here is then replaced by the clamped call below.
			if (Mathf.Abs (rot) <= 2f) {
				SetSteerAngle (0f);
			} else if (rot > 180f) {
				rot -= 360f;
			}

			// With the default 30, 100 steers at 30 and 260 (-100) at -30.
			rot = Mathf.Clamp (rot, -maxSteerAngle, maxSteerAngle);
	
			SetSteerAngle (rot);
		}

		void SmoothLookAt ()
		{
			if (!waypointIsNotNull)
				return;

			if (initRotation) {
				lastRotation = lookAt.transform.rotation;
				desiredRotation = lastRotation;
				initRotation = false;
			}
			
			Vector3 position = lookAt.transform.position;
			
			// Flatten the waypoint to the look-at height
			Vector3 wayPos = waypoint.transform.position;
			wayPos.y = position.y;

			if (Mathf.Abs (Vector3.Angle (wayPos - position, lookAt.transform.forward)) <= rotationFinishTolerance) {
				return;
			}

			Vector3 direction = wayPos - position;
			
			if (direction != Vector3.zero && direction.sqrMagnitude > 0) {
				desiredRotation = Quaternion.LookRotation (direction, Vector3.up);
			}
			
			// Each frame covers a fraction of the remaining turn: at 60 frames per second and the
			// default speed of 15, t is 0.25, so the turn eases out instead of snapping.
			lastRotation = Quaternion.Slerp (lastRotation, desiredRotation, Time.deltaTime * rotationSpeed);
			
			lookAt.transform.rotation = lastRotation;

			Debug.DrawLine (position, wayPos, Color.black);
		}

		void SetSteerAngle (float angle)
		{		
			frontLeftWheel.steerAngle = angle;
			frontRightWheel.steerAngle = angle;
		}

		float GetRotation ()
		{
			return lookAt.transform.localEulerAngles.y;
		}
	}
}

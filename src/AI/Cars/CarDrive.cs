using UnityEngine;

namespace AI.Cars
{
	/// <summary>
	/// Moves the car along its forward, speeding up or slowing down toward MaxSpeed (km/h), and
	/// slowing to a stop, as hard as the brake type says, while the car brakes. The front wheels'
	/// steer angle turns the car as a bicycle model would.
	/// </summary>
	public class CarDrive : CarComponent
	{
		[Header("Speed (km/h)")]
		[SerializeField] float maxSpeed = 40;
		[Header("Rates (m/s per second)")]
		[SerializeField] float acceleration = 3;
		[SerializeField] float hardBrake = 12;
		[SerializeField] float softBrake = 5;
		[SerializeField] float verySoftBrake = 2.5f;
		[Header("Steering")]
		[SerializeField] float wheelBase = 2.7f;

		float defaultMaxSpeed;
		float speed;

		Car car;
		Rigidbody body;

		public float MaxSpeed {
			set {
				maxSpeed = Mathf.Max (0f, value);
			}
		}

		public float HalfSpeed {
			get {
				return defaultMaxSpeed * 0.5f;
			}
		}

		public void SetDefaultMaxSpeed ()
		{
			maxSpeed = defaultMaxSpeed;
		}

		/// <summary>
		/// A spawned car joins the traffic at its default cruising speed.
		/// </summary>
		public override void ResetComponent ()
		{
			SetDefaultMaxSpeed ();
			speed = maxSpeed / 3.6f;
		}

		void Awake ()
		{
			car = GetComponent<Car> ();
			body = GetComponent<Rigidbody> ();
			defaultMaxSpeed = maxSpeed;
		}

		void FixedUpdate ()
		{
			float dt = Time.fixedDeltaTime;
			float targetSpeed = maxSpeed / 3.6f;
			float rate = acceleration;
			BrakeType brakeType;

			if (car.IsBraking (out brakeType)) {
				targetSpeed = 0f;
				rate = brakeType == BrakeType.Hard ? hardBrake : brakeType == BrakeType.Soft ? softBrake : verySoftBrake;
			}

			speed = Mathf.MoveTowards (speed, targetSpeed, rate * dt);

			// Yaw rate of a bicycle model: speed * tan(steer) / wheel base, in radians per second.
			float steer = (car.FrontLeftWheel.steerAngle + car.FrontRightWheel.steerAngle) * 0.5f;
			float yaw = speed * Mathf.Tan (steer * Mathf.Deg2Rad) / wheelBase * Mathf.Rad2Deg * dt;
			transform.rotation = transform.rotation * Quaternion.Euler (0f, yaw, 0f);

			Vector3 velocity = transform.forward * speed;

			if (body != null && !body.isKinematic) {
				// The vertical part is left to the rigidbody.
				velocity.y = body.velocity.y;
				body.velocity = velocity;
			} else {
				transform.position += velocity * dt;
			}
		}
	}
}

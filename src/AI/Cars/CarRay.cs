using UnityEngine;

namespace AI.Cars
{
	/// <summary>
	/// Casts a ray ahead from the car's look-at point each frame; an obstacle within RayLength
	/// brakes the car hard.
	/// </summary>
	public class CarRay : CarComponent
	{
		[Header("Raycast Settings")]
		[SerializeField] float rayLength = 10;
		// Everything but Ignore Raycast (2), where the brake trigger trails and red-light walls lie.
		[SerializeField] LayerMask raycastLayerMask = Physics.DefaultRaycastLayers;

		float defaultRayLength;

		Car car;
		GameObject lookAt;

		public float RayLength {
			get {
				return rayLength;
			}
			set {
				rayLength = value;
			}
		}

		/// <summary>
		/// A car removed in the middle of a circle gets its normal ray back.
		/// </summary>
		public override void ResetComponent ()
		{
			rayLength = defaultRayLength;
		}

		void Awake ()
		{
			car = GetComponent<Car> ();
			lookAt = car.LookAt;
			defaultRayLength = rayLength;

			// Walls moved to IgnoreRayAndColl must not stop cars either.
			raycastLayerMask = raycastLayerMask & ~(1 << LayerMask.NameToLayer ("IgnoreRayAndColl"));
		}

		void Update ()
		{
			RaycastHit hit;

			// Triggers are not obstacles, and neither is the car's own body.
			if (Physics.Raycast (lookAt.transform.position, transform.forward, out hit, rayLength, raycastLayerMask, QueryTriggerInteraction.Ignore)
			    && !hit.collider.transform.IsChildOf (transform)) {
				car.Brake (BrakeType.Hard);
			}
		}
	}
}

using UnityEngine;

namespace AI.Cars
{
	/// <summary>
	/// Casts a ray ahead from the car's look-at point each frame. An obstacle within RayLength
	/// brakes the car: softly in the far part of the ray, hard in the near part.
	/// </summary>
	public class CarRay : CarComponent
	{
		[Header("Raycast Settings")]
		[SerializeField] float rayLength = 10;
		[SerializeField] float hardBrakeShare = 0.6f;
		// Everything but Ignore Raycast (2), where the brake trigger trails and red-light walls lie.
		[SerializeField] LayerMask raycastLayerMask = ~(1 << 2);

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
			int ignoreLayer = LayerMask.NameToLayer ("IgnoreRayAndColl");
			if (ignoreLayer >= 0) {
				raycastLayerMask = raycastLayerMask & ~(1 << ignoreLayer);
			}
		}

		void Update ()
		{
			float distance;

			if (FindObstacle (out distance)) {
				car.Brake (distance <= rayLength * hardBrakeShare ? BrakeType.Hard : BrakeType.Soft);
			}
		}

		/// <summary>
		/// Nearest solid collider ahead that is not part of this car.
		/// </summary>
		bool FindObstacle (out float distance)
		{
			Vector3 direction = transform.forward;
			Vector3 origin = lookAt.transform.position;
			float travelled = 0f;
			RaycastHit hit;

			// A ray that meets the car's own body goes on from just beyond the hit point.
			for (int i = 0; i < 3; i++) {
				if (!Physics.Raycast (origin, direction, out hit, rayLength - travelled, raycastLayerMask, QueryTriggerInteraction.Ignore)) {
					break;
				}

				if (!hit.collider.transform.IsChildOf (transform)) {
					distance = travelled + hit.distance;
					return true;
				}

				travelled += hit.distance + 0.01f;
				origin = hit.point + direction * 0.01f;
			}

			distance = 0f;
			return false;
		}
	}
}

/*
 * Keeps two brake trigger boxes, soft and very soft, trailing behind the car. ResetComponent
 * creates them on first use or reactivates them, then starts a coroutine. Every 0.8 seconds, once
 * the car has moved over 3.5 units, it moves the very soft box to where the soft box was and the
 * soft box to the RespTriggerPoint position. OnCarDestroy stops the coroutine and deactivates the
 * boxes so a later reset can reuse them.
 */
using UnityEngine;
using System.Collections;

namespace AI.Cars
{
	public class CarTriggers : CarComponent
	{
		GameObject softBrakeTriggerGO = null;
		BoxCollider softBrakeTrigger = null;
		BrakeCarTrigger softBrakeCarTrigger;

		GameObject verySoftBrakeTriggerGO = null;
		BoxCollider verySoftBrakeTrigger = null;
		BrakeCarTrigger verySoftBrakeCarTrigger;

		Transform respTriggerPoint;

		Vector3 lastPos = Vector3.zero;

		bool slowSpeed;

		public void HideTriggers ()
		{
			StartCoroutine (HideTriggers (2f));
		}

		public override void ResetComponent ()
		{
			// With lastPos at the origin, the first coroutine tick shifts the boxes at once,
			// unless the car sits within 3.5 units of the origin.
			lastPos = Vector3.zero;
		
			CreateOrShowTrigger (ref softBrakeTriggerGO, ref softBrakeTrigger, ref softBrakeCarTrigger, BrakeType.Soft);
			CreateOrShowTrigger (ref verySoftBrakeTriggerGO, ref verySoftBrakeTrigger, ref verySoftBrakeCarTrigger, BrakeType.VerySoft);

			StartCoroutine (ChangeTriggersCouroutine ());
		}

		public override void OnCarDestroy ()
		{
			StopAllCoroutines ();

			if (softBrakeTriggerGO != null) {
				softBrakeTriggerGO.SetActive (false);
			}

			if (verySoftBrakeTriggerGO != null) {
				verySoftBrakeTriggerGO.SetActive (false);
			}
		}

		void Awake ()
		{
			Car car = GetComponent<Car> ();
			respTriggerPoint = car.RespTriggerPoint.transform;
		}

		void CreateOrShowTrigger (ref GameObject go, ref BoxCollider trigger, ref BrakeCarTrigger brakeCarTrigger, BrakeType brakeType)
		{
			if (go == null) {
				go = new GameObject (name + " " + brakeType + " trigger");
				// The box is parented to the car's parent rather than the car, so it stays where
				// it was placed while the car drives on.
				go.transform.parent = gameObject.transform.parent;
				go.transform.position = respTriggerPoint.position;
				go.layer = 2; //IgnoreRaycast
				trigger = go.AddComponent<BoxCollider> ();
				trigger.isTrigger = true;
				trigger.size = new Vector3 (2, 2, 2);
				brakeCarTrigger = go.AddComponent<BrakeCarTrigger> ();
				brakeCarTrigger.Brake = brakeType;
				brakeCarTrigger.CancelBrakeOnExit = true;
			} else {
				go.SetActive (true);
				// The collider is re-enabled as well, because a destroy during HideTriggers stops
				// the coroutine before it switches the colliders back on.
				trigger.enabled = true;
			}
		}

		IEnumerator ChangeTriggersCouroutine ()
		{
			while (true) {
				if (Vector3.Distance (lastPos, transform.position) > 3.5f) {
					
					lastPos = transform.position;
					verySoftBrakeTriggerGO.transform.position = softBrakeTriggerGO.transform.position;
					softBrakeTriggerGO.transform.position = respTriggerPoint.position;
				
				}
				yield return new WaitForSeconds (0.8f);
			}
		}

		IEnumerator HideTriggers (float time)
		{
			SetTriggersEnabled (false);
			yield return new WaitForSeconds (time);
			SetTriggersEnabled (true);
		}

		void SetTriggersEnabled (bool status)
		{
			softBrakeTrigger.enabled = status;
			verySoftBrakeTrigger.enabled = status;
		}
	}
}

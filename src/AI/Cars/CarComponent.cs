using UnityEngine;

namespace AI.Cars
{
	/// <summary>
	/// A part of a pooled AI car. Car calls ResetComponent each time the car is spawned or reused,
	/// and OnCarDestroy when the car is removed.
	/// </summary>
	public abstract class CarComponent : MonoBehaviour
	{
		public abstract void ResetComponent ();

		/// <summary>
		/// By default the component just stops its coroutines, since the car is about to be
		/// deactivated and put back in the pool.
		/// </summary>
		public virtual void OnCarDestroy ()
		{
			StopAllCoroutines ();
		}
	}
}

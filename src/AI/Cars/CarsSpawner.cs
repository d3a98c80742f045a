using System.Collections.Generic;
using AI.Road;
using UnityEngine;

namespace AI.Cars
{
	/// <summary>
	/// Spawns AI cars on free lines of waypoint groups near the player and keeps removed cars in a
	/// pool per prefab. Cars that end up farther than maxRadius + DespawnMargin from the player
	/// are removed.
	/// </summary>
	public class CarsSpawner : Spawner
	{
		const float DespawnMargin = 20;

		[Header("Cars")]
		[SerializeField] SpawnProbability[] cars;

		readonly List<Car> activeCars = new List<Car> ();
		readonly Dictionary<GameObject, List<Car>> pool = new Dictionary<GameObject, List<Car>> ();
		readonly Dictionary<Car, GameObject> prefabOfCar = new Dictionary<Car, GameObject> ();

		GameObject player;

		/// <summary>
		/// The waypoint (or a parent of it) must be a CarWaypointGroup that is not blinking and
		/// has a free line; the car starts on that line, facing its first waypoint.
		/// </summary>
		protected override bool CreateObject (Transform waypoint)
		{
			CarWaypointGroup group = waypoint.GetComponentInParent<CarWaypointGroup> ();

			if (group == null || !group.IsFree || !group.ContainsFreeLine ()) {
				return false;
			}

			GameObject line = group.GetRandomFreeLine ();
			GameObject prefab = SpawnerPrefabs.Choose (cars);

			if (line == null || prefab == null) {
				return false;
			}

			Car car = TakeCar (prefab, line.transform.position, GetLineRotation (line.transform));
			activeCars.Add (car);
			car.Spawn (this, group.gameObject);
			return true;
		}

		/// <summary>
		/// Removes every car on the road; the count drops to zero.
		/// </summary>
		public void DestroyAllCars ()
		{
			foreach (Car car in activeCars.ToArray ()) {
				car.DestroyCar ();
			}
		}

		/// <summary>
		/// Called once per spawn by Car.DestroyCar: lowers the count and pools the car.
		/// </summary>
		public void ReturnCar (Car car)
		{
			car.gameObject.SetActive (false);
			activeCars.Remove (car);
			ObjectsCount--;
			pool [prefabOfCar [car]].Add (car);
		}

		void Update ()
		{
			if (player == null) {
				player = GameObject.FindGameObjectWithTag (playerTag);
				if (player == null) {
					return;
				}
			}

			float despawnDistance = maxRadius + DespawnMargin;

			foreach (Car car in activeCars.ToArray ()) {
				if (Vector3.Distance (car.transform.position, player.transform.position) > despawnDistance) {
					car.DestroyCar ();
				}
			}
		}

		Car TakeCar (GameObject prefab, Vector3 position, Quaternion rotation)
		{
			List<Car> pooled;

			if (!pool.TryGetValue (prefab, out pooled)) {
				pooled = new List<Car> ();
				pool [prefab] = pooled;
			}

			if (pooled.Count > 0) {
				Car reused = pooled [pooled.Count - 1];
				pooled.RemoveAt (pooled.Count - 1);
				reused.transform.position = position;
				reused.transform.rotation = rotation;
				reused.gameObject.SetActive (true);
				return reused;
			}

			Car car = Instantiate (prefab, position, rotation, transform).GetComponent<Car> ();
			prefabOfCar [car] = prefab;
			return car;
		}

		/// <summary>
		/// Faces the first waypoint of the line's first route, or keeps the line's own rotation.
		/// </summary>
		static Quaternion GetLineRotation (Transform line)
		{
			if (line.childCount > 0 && line.GetChild (0).childCount > 0) {
				Vector3 direction = line.GetChild (0).GetChild (0).position - line.position;
				direction.y = 0f;

				if (direction.sqrMagnitude > 0.0001f) {
					return Quaternion.LookRotation (direction, Vector3.up);
				}
			}

			return line.rotation;
		}
	}
}

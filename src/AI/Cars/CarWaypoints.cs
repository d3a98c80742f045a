/*
 * Moves the car along waypoint routes. On each new waypoint group it picks the closest active
 * line, calls the group's EnterLine for it, chooses a random route under that line and hands its
 * waypoints one by one to CarSteer. Update advances once the car is within minDistanceToWaypoint.
 * After the last waypoint, the turn settings are undone and a forward raycast looks for the next
 * group. The route's name also sets the turn lights, MaxSpeed set to HalfSpeed for turns, or a
 * longer CarRay length for circles.
 */
using UnityEngine;
using AI.Road;

namespace AI.Cars
{
	public class CarWaypoints : CarComponent
	{
		[Header("Settings")]
		[SerializeField] float minDistanceToWaypoint = 5;
		[Space]
		[Header("Raycast Settings")]
		[SerializeField] float rayLength = 40;
		[SerializeField] LayerMask raycastLayerMask = 1 << 8;

		int lineNumber = -1;

		GameObject lookAt;

		CarWaypointGroup currWaypointGroup;

		GameObject direction;

		GameObject waypoint;
		bool waypointIsNotNull = false;

		int totalWaypoints;
		int waypointIndex;
	
		Direction directionType;

		float defaultRayLength;

		Car car;
		CarDrive carDrive;
		CarRay carRay;
		CarSteer carSteer;
		CarLights carLights;

		/// <summary>
		/// The closest line's name must parse as an integer, since Convert.ToInt32 throws
		/// otherwise. LeaveLine runs first so the previous group is told about the old line before
		/// currWaypointGroup is replaced.
		/// </summary>
		public void NewWaypointGroup (GameObject waypointGroup)
		{		
			LeaveLine (lineNumber);

			if (waypointGroup != null) {
				currWaypointGroup = waypointGroup.GetComponent<CarWaypointGroup> ();	
			
				GameObject closestLine = GetClosestLine (waypointGroup);
				lineNumber = System.Convert.ToInt32 ((closestLine.name));
			
				EnterLine (lineNumber);
			
				SelectDirection (closestLine);
				SelectFirstWaypoint ();

				if (currWaypointGroup != null) {
					currWaypointGroup.TagBlink ();
				}
			}
		}

		public bool IsTurn ()
		{
			// Rebuilt and circle routes do not count as turns.
			return directionType == Direction.Left || directionType == Direction.Right;
		}

		public override void OnCarDestroy ()
		{
			LeaveLine (lineNumber);
		}

		public override void ResetComponent ()
		{
			lineNumber = -1;

			waypoint = null;
			waypointIsNotNull = false;
		}

		void Awake ()
		{
			car = GetComponent<Car> ();
			carDrive = GetComponent<CarDrive> ();
			carRay = GetComponent<CarRay> ();
			carSteer = GetComponent<CarSteer> ();
			carLights = GetComponent<CarLights> ();
			lookAt = car.LookAt;
		}

		void Update ()
		{
			if (waypointIsNotNull && Vector3.Distance (transform.position, waypoint.transform.position) < minDistanceToWaypoint) {
				NextWaypoint ();
			}
		}

		void NextWaypoint ()
		{
			waypointIndex++;

			// This is reached when the index passes the last child, for example on the fourth
			// advance along a route of four waypoints.
			if (waypointIndex >= totalWaypoints) {
				waypoint = null;
				waypointIsNotNull = false;

				EndWaypointGroup ();

				FindNewWaypointGroup ();

				return;
			}

			waypoint = direction.transform.GetChild (waypointIndex).gameObject;
			carSteer.Waypoint = waypoint;
			waypointIsNotNull = waypoint != null;

			if (directionType == Direction.Circle) {
				if (waypoint.name.Contains ("_Right")) {
					carLights.TurnRight = true;
				}
			}

		}

		void FindNewWaypointGroup ()
		{
			Vector3 direction = this.transform.TransformDirection (new Vector3 (0, 0, 1));
			Vector3 position = lookAt.transform.position;

			RaycastHit hit;

			// Casts from the look-at position along the car's forward axis. Only layers in
			// raycastLayerMask (layer 8 by default) can be hit, and a miss leaves the car with no
			// waypoint.
			Physics.Raycast (position, direction, out hit, rayLength, raycastLayerMask);
			Debug.DrawLine (position, position + direction * Mathf.Min(rayLength, 1000f), Color.red);

			if (hit.collider != null) {
				NewWaypointGroup (hit.collider.gameObject);
			} 
		}

		void SelectDirection (GameObject closestLine)
		{
			direction = GetRandomChild (closestLine);

			string newDirection = direction.name;

			// Rebuilt names are tested before plain Right and Left because they contain those
			// words. Circle is tested only when neither side appears, so a name like Circle_Right
			// takes the right-turn path.
			if (newDirection.Contains ("RightRebuilt")) {
				RightRebuilt ();
			} else if (newDirection.Contains ("LeftRebuilt")) {
				LeftRebuilt ();
			} else if (newDirection.Contains ("Right")) { //Right and Circle_Right
				TurnRight ();
			} else if (newDirection.Contains ("Left")) { //Left and Circle_Left
				TurnLeft ();
			} else if (newDirection.Contains ("Circle")) {
				Circle ();
			} else {
				directionType = Direction.Straight;
			}

		}

		void SelectFirstWaypoint ()
		{
			totalWaypoints = direction.transform.childCount;
			waypointIndex = 0;
			waypoint = direction.transform.GetChild (0).gameObject;
			carSteer.Waypoint = waypoint;
			waypointIsNotNull = waypoint != null;
		}

		void EndWaypointGroup ()
		{
			switch (directionType) {
			case Direction.LeftRebuilt:
				carLights.TurnLeft = false;
				break;
			
			case Direction.RightRebuilt:
				carLights.TurnRight = false;
				break;
			
			case Direction.Left:
				carLights.TurnLeft = false;
				carDrive.SetDefaultMaxSpeed ();
				break;
			
			case Direction.Right:
				carLights.TurnRight = false;
				carDrive.SetDefaultMaxSpeed ();
				break;

			// Restores the ray length saved by Circle.
			case Direction.Circle:
				carLights.TurnRight = false;
				carRay.RayLength = defaultRayLength;
				break;
			}
		}

		void TurnLeft ()
		{
			directionType = Direction.Left;
			carLights.TurnLeft = true;
			carDrive.MaxSpeed = carDrive.HalfSpeed;
		}
		
		void TurnRight ()
		{	
			directionType = Direction.Right;
			carLights.TurnRight = true;
			carDrive.MaxSpeed = carDrive.HalfSpeed;
		}
		
		void LeftRebuilt ()
		{
			directionType = Direction.LeftRebuilt;
			carLights.TurnLeft = true;
		}
		
		void RightRebuilt ()
		{		
			directionType = Direction.RightRebuilt;
			carLights.TurnRight = true;
		}

		void Circle ()
		{
			directionType = Direction.Circle;
			defaultRayLength = carRay.RayLength;
			// Saves the current length for EndWaypointGroup; for example, 20 becomes 36.
			carRay.RayLength = defaultRayLength * 1.8f;
		}

		GameObject GetClosestLine (GameObject waypointGroup)
		{
			int totalLines = waypointGroup.transform.childCount;
			GameObject closestLine = null;
			float closestDist = Mathf.Infinity;
			
			for (int i = 0; i < totalLines; i++) {
		
				Transform line = waypointGroup.transform.GetChild (i);

				// Only active children whose name contains 0 are candidates. Because the test uses
				// <=, a tie goes to the later child, and null comes back when none qualify.
				if (line.gameObject.name.Contains ("0") && line.gameObject.activeSelf) {
					if ((line.position - transform.position).sqrMagnitude <= closestDist) {
						closestLine = line.gameObject;
						closestDist = (line.position - transform.position).sqrMagnitude;
					}
				}
			}
			
			return closestLine;
		}

		GameObject GetRandomChild (GameObject parent)
		{
			Transform parentTransform = parent.transform;
			int totalChildren = parentTransform.childCount;

			if (totalChildren == 0)
				return null;

			// The integer upper bound is exclusive, so any child from 0 to count-1 can be picked.
			// SelectDirection reads the result's name at once, so a line needs at least one route.
			GameObject randomChild = parentTransform.GetChild (Random.Range (0, totalChildren)).gameObject;
			
			return randomChild;
		}

		void EnterLine (int line)
		{
			if (currWaypointGroup != null) {
				currWaypointGroup.EnterLine (line);
			}
		}

		void LeaveLine (int line)
		{
			if (currWaypointGroup != null) {
				currWaypointGroup.LeaveLine (line);
			}
		}
	}
}

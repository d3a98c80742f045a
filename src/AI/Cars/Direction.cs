namespace AI.Cars
{
	/// <summary>
	/// The kind of route a car follows through a waypoint group, taken from the route's name.
	/// Straight is the default, so a car with no group is not turning.
	/// </summary>
	public enum Direction
	{
		Straight,
		Left,
		Right,
		LeftRebuilt,
		RightRebuilt,
		Circle
	}
}

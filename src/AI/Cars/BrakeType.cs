namespace AI.Cars
{
	/// <summary>
	/// How hard a car brakes. Every brake stops the car; the type sets the deceleration
	/// (Hard strongest, VerySoft weakest).
	/// </summary>
	public enum BrakeType
	{
		Soft,
		VerySoft,
		Hard
	}
}

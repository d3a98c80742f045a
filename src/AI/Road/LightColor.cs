namespace AI.Road
{
    /// <summary>
    /// The lamp a traffic light shows.
    /// </summary>
    public enum LightColor
    {
        Red,
        Yellow,
        Green
    }
}

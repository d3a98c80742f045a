/// <summary>
/// State of a sequence, held by OrientationName.Sequence. Nothing reads or sets it.
/// </summary>
public enum Setup
{
}

/*
 * A Unity property attribute that records a minimum and maximum float.
 */
using UnityEngine;

public class TOD_RangeAttribute : PropertyAttribute
{
	public float min;

	public float max;

	public TOD_RangeAttribute(float min, float max)
	{
		this.min = min;
		this.max = max;
	}
}

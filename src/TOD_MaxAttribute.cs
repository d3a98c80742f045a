/*
 * A Unity property attribute that records a maximum float value.
 */
using UnityEngine;

public class TOD_MaxAttribute : PropertyAttribute
{
	public float max;

	public TOD_MaxAttribute(float max)
	{
		this.max = max;
	}
}

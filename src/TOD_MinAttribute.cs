/*
 * A Unity property attribute that records a minimum float value.
 */
using UnityEngine;

public class TOD_MinAttribute : PropertyAttribute
{
	public float min;

	public TOD_MinAttribute(float min)
	{
		this.min = min;
	}
}

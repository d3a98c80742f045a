using System;
using UnityEngine;

// A serialized gear class.
[Serializable]
public class GearParametre
{
	public string name;
	public float minSpeed = 0;
	/// <summary>
	/// Unless set in the Inspector, maxSpeed stays 0, giving an empty range.
	/// </summary>
	public float maxSpeed;
}

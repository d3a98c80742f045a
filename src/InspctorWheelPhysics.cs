/*
 * Holds wheel suspension and friction tuning values as public fields that can be edited in the
 * Inspector, reached through a lazily found static instance.
 */
using UnityEngine;

public class InspctorWheelPhysics : MonoBehaviour
{
	
	private static InspctorWheelPhysics myInstance;
	public static InspctorWheelPhysics Instance
	{
		get {
			// The scene is searched only while the cache is null; if no instance exists, the
			// getter returns null and searches again on the next access.
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(InspctorWheelPhysics)) as InspctorWheelPhysics;
			}
			return myInstance;
		}
	}
	
	
	public float MysuspensionSpring_spring = 1500000;
	public float MysuspensionSpring_damper = 20000;
	public float MysuspensionSpring_targetPosition = 0.5f;
	public float MyforwardFriction_extremumSlip = 5000;
	public float MyforwardFriction_extremumValue = 20000;
	public float MyforwardFriction_asymptoteSlip = 1000;
	public float MyforwardFriction_asymptoteValue = 50000;
	public float MyforwardFriction_stiffness = 1;
	public float MysidewaysFriction_extremumSlip = 0.005f;
	public float MysidewaysFriction_extremumValue = 0.4f;
	public float MysidewaysFriction_asymptoteSlip = 0.7f;
	public float MysidewaysFriction_asymptoteValue = 1;
	public float MysidewaysFriction_stiffness = 1;

	// Use this for initialization
	void Start () 
	{
		
	}

}

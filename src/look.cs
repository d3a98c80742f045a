/*
 * Turns a set of bones toward a target in LateUpdate, after animation, while use is set; Start
 * sets the animator's aiming flag.
 */
using UnityEngine;
using System;

[Serializable]
public class BodySegment_test
{
    public Transform bone_target;
    public Transform bone_original;
    public float weight = 0.1f;
}

public class look : MonoBehaviour {

    public BodySegment_test[] bs;
    public Transform target;
    public Animator a;
    public bool use;

	// Use this for initialization
	void Start ()
    {
        a.SetBool("aiming", true);
   
	}
	
	// Update is called once per frame
	void LateUpdate ()
    {
        if (!use)
            return;

        foreach (BodySegment_test _b in bs)
        {
            Quaternion target_rotation = Quaternion.LookRotation(target.position - _b.bone_original.position);
            // Slerps by weight each frame, so a weight of 0.1 covers a tenth of the remaining
            // angle per frame.
            _b.bone_target.rotation = Quaternion.Slerp(_b.bone_target.rotation, target_rotation * _b.bone_original.rotation, _b.weight);
        }
        
	}
}

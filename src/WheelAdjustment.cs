/*
 * At start, collects the active WheelColliders on this object and its children and gives every one
 * the same suspension spring and forward and sideways friction curves, built once in Start.
 */
using UnityEngine;

public class WheelAdjustment : MonoBehaviour
{

    WheelCollider[] wheels;
    JointSpring MysuspensionSpring;
    WheelFrictionCurve MyforwardFriction;
    WheelFrictionCurve MysidewaysFriction;

    void Start()
    {
        wheels = GetComponentsInChildren<WheelCollider>();

        MysuspensionSpring.spring = 1500000;
        MysuspensionSpring.damper = 20000f;
        MysuspensionSpring.targetPosition = .5f;

        MyforwardFriction.extremumSlip = 5000;
        MyforwardFriction.extremumValue = 20000;
        MyforwardFriction.asymptoteSlip = 1000;
        MyforwardFriction.asymptoteValue = 50000;
        MyforwardFriction.stiffness = 1;

        MysidewaysFriction.extremumSlip = .005f;
        MysidewaysFriction.extremumValue = 0.4f;
        MysidewaysFriction.asymptoteSlip = .7f;
        MysidewaysFriction.asymptoteValue = 1f;
        MysidewaysFriction.stiffness = 1f;

        int I;

        for (I = 0; I < wheels.Length; I++)
        {
            // These settings are structs, so each wheel receives its own copy; changing the fields
            // afterwards affects no wheel unless they are assigned again.
            wheels[I].suspensionSpring = MysuspensionSpring;
            wheels[I].forwardFriction = MyforwardFriction;
            wheels[I].sidewaysFriction = MysidewaysFriction;
        }

    }

}

using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Has no reader or writer in this file.
/// </summary>
public class WheelForceData
{
    public float lastDownforce;
    public float lastWheelBumpTime;
}

public class ForceFeedback : MonoBehaviour
{
    public EVP.VehicleController VehicleController;
    [Range(0, 100)]
    public float damperValueOnSpeed = 30;
    public float minForceForBump = 30000;
    float collisionValue = 50, bumpValue = 50;

    int index = -1;

    private int damperValue;
    private int springValue;
    private int degree;
    private float prefsOptionsUpdateTimer;
    LogitechGSDK.LogiControllerPropertiesData properties;
    string init;
    private float collisionTime;
    private int playCollisionForce;
    private float startCollisionTime = 0.5f;

    /// <summary>
    /// Checks once per second. index ends as the last joystick slot with a connected wheel, or -1
    /// if there is none.
    /// </summary>
    IEnumerator CheckForControllers()
    {
        while (true)
        {
            string[] readNames = Input.GetJoystickNames();
            index = -1;
            for (int i = 0; i < readNames.Length; i++)
            {
                if (LogitechGSDK.LogiIsDeviceConnected(i, LogitechGSDK.LOGI_DEVICE_TYPE_WHEEL))
                {
                    index = i;
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }
    void Awake()
    {
        StartCoroutine(CheckForControllers());
    }

    private void Start()
    {
        // The SDK is set up once. The result is kept only as a string.
        init = LogitechGSDK.LogiSteeringInitialize(false).ToString();
        VehicleController = GetComponent<EVP.VehicleController>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Collisions are ignored unless the SDK updates and a wheel is present.
        if (!LogitechGSDK.LogiUpdate())
        {
            return;
        }
        if (index >= 0)
        {
            // Scales with impact speed up to 5 m/s. With collisionValue 50 at 2.5 m/s the force is
            // 25, fading out over startCollisionTime in Update.
            float force = collisionValue * Mathf.InverseLerp(0, 5, collision.relativeVelocity.magnitude);
            collisionTime = startCollisionTime;
            playCollisionForce = (int)force;
        }
    }

    void Update()
    {
        float frontForce = 1;
        float rearForce = 1;
        // When a wheel is off the ground, its force stays at 1.
        if (VehicleController.wheels[0].wheelCollider.GetGroundHit(out WheelHit hitF))
        {
            frontForce = hitF.force;
        }
        if (VehicleController.wheels[1].wheelCollider.GetGroundHit(out WheelHit hitR))
        {
            rearForce = hitR.force;
        }

        // A positive diff means the front load is higher.
        float diff = frontForce - rearForce;
        float inverse = 0;


        // Maps diff to -1..1. With minForceForBump 30000, a diff of 65000 gives 0.5, and anything
        // within ±30000 gives 0.
        if (diff > 0)
        {
            inverse = Mathf.InverseLerp(minForceForBump, 100000, diff);
        }
        else
        {
            inverse = Mathf.InverseLerp(-minForceForBump, -100000, diff) * -1;
        }

        if (LogitechGSDK.LogiUpdate() && index >= 0)
        {
            // Prefs are read again about once a second. After the first read, the field defaults
            // of 50 are replaced by the saved values or 0.
            if (prefsOptionsUpdateTimer <= 0)
            {
                damperValue = FileBasedPrefs.GetInt("DamperValue", 0);
                springValue = FileBasedPrefs.GetInt("SpringValue", 0);
                bumpValue = FileBasedPrefs.GetInt("BumpValue", 0);
                collisionValue = FileBasedPrefs.GetInt("CollisionValue", 0);
                degree = FileBasedPrefs.GetInt("WheelDegrees", 360);
                prefsOptionsUpdateTimer = 1;
            }
            else
            {
                prefsOptionsUpdateTimer -= Time.deltaTime;
            }
            System.Text.StringBuilder _model = new System.Text.StringBuilder(256);
            LogitechGSDK.LogiGetFriendlyProductName(index, _model, 256);
            // Setting name renames this GameObject to the wheel's product name, every frame.
            name = _model.ToString();

            properties.wheelRange = degree;
            properties.forceEnable = true;
            properties.overallGain = 80;
            properties.springGain = 80;
            properties.damperGain = 80;
            properties.allowGameSettings = true;
            properties.combinePedals = false;
            properties.defaultSpringEnabled = true;
            properties.defaultSpringGain = 80;
            LogitechGSDK.LogiSetPreferredControllerProperties(properties);

            LogitechGSDK.LogiControllerPropertiesData outData = new LogitechGSDK.LogiControllerPropertiesData();
            LogitechGSDK.LogiGetCurrentControllerProperties(index, ref outData);

            // Adds up to damperValueOnSpeed as speed rises. At half of maxSpeedForward the extra
            // is 15.
            float speedDamper = damperValueOnSpeed * (VehicleController.speed / VehicleController.maxSpeedForward);

            LogitechGSDK.LogiPlayDamperForce(index, damperValue + (int)speedDamper);
            LogitechGSDK.LogiPlaySpringForce(index, 0, 0, springValue);

            float collisionForceTotal = 0;
            if (collisionTime <= 0)
            {
                playCollisionForce = 0;
                collisionTime = 0;
            }
            else
            {
                if (playCollisionForce >= 0)
                {
                    // The collision force falls linearly from full to zero over 0.5 s.
                    float colInverse = Mathf.InverseLerp(0, startCollisionTime, collisionTime);
                    collisionForceTotal = playCollisionForce * colInverse;
                }
                collisionTime -= Time.deltaTime;
            }

            float bumpValF = (bumpValue * (Mathf.Abs(inverse)) * 0.9f);
            // The constant force keeps the sign of inverse, so it pushes either way. The bumpy
            // effect uses 90% of its size, plus the collision.
            float bumpVal = (bumpValue * inverse);
            LogitechGSDK.LogiPlayConstantForce(index, (int)bumpVal);
            LogitechGSDK.LogiPlayBumpyRoadEffect(index, (int)bumpValF + (int)collisionForceTotal);
        }
    }
}

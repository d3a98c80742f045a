// Stand-in for the Time of Day asset: TOD_Sky, the sky and its day cycle.
using System;
using UnityEngine;

/// <summary>The sky's place in the day cycle.</summary>
[Serializable]
public class TOD_CycleParameters
{
    /// <summary>Time of day in hours, 0..24.</summary>
    public float Hour = 12.0f;
}

/// <summary>
/// Keeps the time of day (Cycle.Hour) and turns the sun's light (TOD_Components.Light) to match
/// it each LateUpdate: the sun rises in the east at 6, stands highest at 12 and sets at 18.
/// </summary>
public class TOD_Sky : MonoBehaviour
{
    public TOD_CycleParameters Cycle = new TOD_CycleParameters();
    public TOD_Components Components;

    /// <summary>Sun height above the horizon in degrees: 0 at 6 and 18, 90 at 12, -90 at 0.</summary>
    float SunAltitude
    {
        get { return Mathf.Sin((Cycle.Hour - 6.0f) / 24.0f * 2.0f * Mathf.PI) * 90.0f; }
    }

    void Awake()
    {
        if (Components == null) Components = GetComponent<TOD_Components>();
    }

    void LateUpdate()
    {
        if (Components == null || Components.Light == null) return;
        // The light shines from the sun: its yaw goes round once a day, from east (90) at 6 to
        // west (270) at 18, and its pitch is the sun's altitude.
        float azimuth = Mathf.Repeat(Cycle.Hour, 24.0f) / 24.0f * 360.0f;
        Components.Light.transform.rotation = Quaternion.Euler(SunAltitude, azimuth + 180.0f, 0.0f);
    }
}

// Stand-in for the Time of Day asset: TOD_Animation, the cloud movement, with the game's own
// RewindTime.
using UnityEngine;

/// <summary>
/// Moves the clouds with the wind: CloudUV shifts by WindSpeed in the WindDegrees direction each
/// second of game time. RewindTime moves them as far as they would go in that many minutes, so a
/// jump of the clock leaves the clouds where they would have drifted.
/// </summary>
public class TOD_Animation : MonoBehaviour
{
    /// <summary>Direction the wind blows towards, in degrees (0 = +z, 90 = +x).</summary>
    public float WindDegrees = 0.0f;
    /// <summary>Cloud speed in texture units per second.</summary>
    public float WindSpeed = 0.001f;
    /// <summary>Cloud offset (x and z).</summary>
    public Vector3 CloudUV = Vector3.zero;

    void Update()
    {
        Advance(Time.deltaTime);
    }

    /// <summary>Moves the clouds forward by this many minutes of game time.</summary>
    public void RewindTime(int minutes)
    {
        Advance(minutes * 60.0f);
    }

    void Advance(float seconds)
    {
        float radians = WindDegrees * Mathf.Deg2Rad;
        Vector3 wind = new Vector3(Mathf.Sin(radians), 0.0f, Mathf.Cos(radians)) * WindSpeed;
        // Kept within 0..1 like a texture offset, so it does not lose precision over time.
        CloudUV = new Vector3(Mathf.Repeat(CloudUV.x + wind.x * seconds, 1.0f), 0.0f, Mathf.Repeat(CloudUV.z + wind.z * seconds, 1.0f));
    }
}

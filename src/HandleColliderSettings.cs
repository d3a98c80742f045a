using UnityEngine;

/// <summary>
/// Configurable settings attribute for NPC more flexability and customazation requirements
/// Using system with range MIN and MAX or set RangeStart and RangeEnd
/// </summary>
public class IntRangeAttribute : PropertyAttribute
{
    public int MinLimit;
    public int MaxLimit;

    public IntRangeAttribute(int minLimit, int maxLimit)
    {
        MinLimit = minLimit;
        MaxLimit = maxLimit;
    }
}

[System.Serializable]
public class IntRange
{
    public int RangeStart;
    public int RangeEnd;
    /// <summary>
    /// The int Random.Range excludes RangeEnd, so {2, 5} yields 2 to 4. Equal bounds return that
    /// value.
    /// </summary>
    private int GetRandomValue()
    {
        if (RangeStart == RangeEnd) return RangeStart;
        return Random.Range(RangeStart, RangeEnd);
    }
    /// <summary>
    /// Every conversion draws a new value, so reading the same IntRange twice can give two
    /// different numbers.
    /// </summary>
    public static implicit operator int(IntRange d) { return d.GetRandomValue(); }
}

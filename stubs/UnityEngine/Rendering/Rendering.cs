// Stands in for Unity's UnityEngine.Rendering namespace, which the game imports (`using UnityEngine.Rendering;`)
// without naming any of its types; one enum keeps the namespace in existence.
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

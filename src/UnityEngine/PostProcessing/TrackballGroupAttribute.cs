/*
 * Marker attribute derived from PropertyAttribute that carries no data.
 */
namespace UnityEngine.PostProcessing
{
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        public TrackballGroupAttribute() { }
    }
}

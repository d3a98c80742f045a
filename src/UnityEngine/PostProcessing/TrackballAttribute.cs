/*
 * Attribute that stores a method name string for a trackball property.
 */
namespace UnityEngine.PostProcessing
{
    public sealed class TrackballAttribute : PropertyAttribute
    {
        public readonly string method;
        public TrackballAttribute(string method) { this.method = method; }
    }
}

/*
 * Plain data for one tire mark point: position, normal, tangent, intensity, lastIndex and the posl
 * and posr vectors, all starting at zero.
 */
using UnityEngine;
namespace EVP
{
    public class MarkPoint
    {
        public Vector3 pos = Vector3.zero;
        public Vector3 normal = Vector3.zero;
        public Vector4 tangent = Vector4.zero;
        public float intensity = 0;
        public int lastIndex = 0;
        public Vector3 posl = Vector3.zero;
        public Vector3 posr = Vector3.zero;
    }
}

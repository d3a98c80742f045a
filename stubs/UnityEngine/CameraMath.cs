// Stands in for Unity's Camera projection (rays and point conversions from the camera's pose, fieldOfView and Screen size)
// and RenderTexture, which only holds its size. Nothing is ever drawn. With XR on, the camera's pose takes the tracked
// head's local pose, as a headset's camera does.
using System;

namespace UnityEngine
{
    public class RenderTexture : Texture
    {
    }

    public partial class Camera
    {
        public RenderTexture targetTexture;

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
                return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
            }
            set
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
                rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }

        /// <summary>The camera-space point (x right, y up, z forward) seen at viewport (vx, vy) at depth z.</summary>
        Vector3 ViewportToLocal(float vx, float vy, float z)
        {
            float nx = vx * 2f - 1f, ny = vy * 2f - 1f;
            if (orthographic) return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, z);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3(nx * tan * aspect * z, ny * tan * z, z);
        }
        Quaternion Rotation => XR.XRSettings.enabled ? transform.rotation * XR.InputTracking.GetLocalRotation(XR.XRNode.CenterEye) : transform.rotation;
        Vector3 LocalToWorld(Vector3 local) => transform.position + (XR.XRSettings.enabled ? transform.rotation * XR.InputTracking.GetLocalPosition(XR.XRNode.CenterEye) : Vector3.zero) + Rotation * local;

        public Ray ViewportPointToRay(Vector3 pos)
        {
            Vector3 near = ViewportToLocal(pos.x, pos.y, nearClipPlane);
            Vector3 origin = LocalToWorld(near);
            Vector3 dir = Rotation * (orthographic ? Vector3.forward : near);
            return new Ray(origin, dir);
        }
        public Ray ScreenPointToRay(Vector3 pos) => ViewportPointToRay(ScreenToViewportPoint(pos));
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.width > 0 ? (position.x - r.x) / r.width : 0f, r.height > 0 ? (position.y - r.y) / r.height : 0f, position.z);
        }
    }
}

// Stands in for Unity's Camera projection (rays and point conversions from the camera's pose, fieldOfView and Screen size)
// and RenderTexture, which only holds its size. Nothing is ever drawn.
using System;

namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7, DefaultHDR = 9 }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; this.depth = depth; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth) { this.format = format; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool IsCreated() => true;
        public bool Create() => true;
        public void Release() { }
        public static RenderTexture active { get; set; }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public enum StereoTargetEyeMask { None = 0, Left = 1, Right = 2, Both = 3 }

    public partial class Camera
    {
        public RenderTexture targetTexture;
        public StereoTargetEyeMask stereoTargetEye = StereoTargetEyeMask.Both;
        public int eventMask = -1;
        public bool stereoEnabled => false;

        public int pixelWidth => (int)Math.Round(pixelRect.width);
        public int pixelHeight => (int)Math.Round(pixelRect.height);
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
        public Matrix4x4 cameraToWorldMatrix => transform.localToWorldMatrix * Matrix4x4.Scale(new Vector3(1f, 1f, -1f));
        public Matrix4x4 worldToCameraMatrix => cameraToWorldMatrix.inverse;

        public void Render() { }
        public void ResetAspect() { aspect = pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; }

        /// <summary>The camera-space point (x right, y up, z forward) seen at viewport (vx, vy) at depth z.</summary>
        Vector3 ViewportToLocal(float vx, float vy, float z)
        {
            float nx = vx * 2f - 1f, ny = vy * 2f - 1f;
            if (orthographic) return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, z);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3(nx * tan * aspect * z, ny * tan * z, z);
        }
        Vector3 LocalToViewport(Vector3 local)
        {
            float z = local.z;
            if (orthographic) return new Vector3(local.x / (orthographicSize * aspect) * 0.5f + 0.5f, local.y / orthographicSize * 0.5f + 0.5f, z);
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            if (Math.Abs(z) < 1e-9f) z = 1e-9f;
            return new Vector3(local.x / (tan * aspect * z) * 0.5f + 0.5f, local.y / (tan * z) * 0.5f + 0.5f, local.z);
        }
        Vector3 LocalToWorld(Vector3 local) => transform.position + transform.rotation * local;
        Vector3 WorldToLocal(Vector3 world) => Quaternion.Inverse(transform.rotation) * (world - transform.position);

        public Ray ViewportPointToRay(Vector3 pos)
        {
            Vector3 near = ViewportToLocal(pos.x, pos.y, nearClipPlane);
            Vector3 origin = LocalToWorld(near);
            Vector3 dir = orthographic ? transform.forward : transform.rotation * near;
            return new Ray(origin, dir);
        }
        public Ray ScreenPointToRay(Vector3 pos) => ViewportPointToRay(ScreenToViewportPoint(pos));
        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.width > 0 ? (position.x - r.x) / r.width : 0f, r.height > 0 ? (position.y - r.y) / r.height : 0f, position.z);
        }
        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(position.x * r.width + r.x, position.y * r.height + r.y, position.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 position) => LocalToViewport(WorldToLocal(position));
        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
        public Vector3 ViewportToWorldPoint(Vector3 position) => LocalToWorld(ViewportToLocal(position.x, position.y, position.z));
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
    }
}

// Stands in for Unity's Camera, Canvas, CanvasRenderer, Shader and Material (textures are in Textures.cs); they hold values only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20 }
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    // Texture, Texture2D and Sprite live in Textures.cs.

    public partial class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        /// <summary>
        /// This aspect stays 16:9 until it is set, whereas Unity works it out from the camera's
        /// target size until a script sets it.
        /// </summary>
        public float aspect { get; set; } = 16f / 9f;
    }

    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public int sortingOrder;
        public bool overrideSorting;
    }

    public sealed class CanvasRenderer : Component
    {
        [NonSerialized] float m_Alpha = 1f;
        public void SetAlpha(float alpha) { m_Alpha = alpha; }
    }
}

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        internal Shader() { }
        /// <summary>
        /// Here an ID is the same hash Animator.StringToHash gives, so two names can share one,
        /// whereas Unity gives each property name its own ID.
        /// </summary>
        public static int PropertyToID(string name) => Animator.StringToHash(name);
    }

    /// <summary>A material that only keeps its values.</summary>
    public partial class Material : Object
    {
        [System.NonSerialized] internal readonly System.Collections.Generic.Dictionary<int, object> m_Props = new System.Collections.Generic.Dictionary<int, object>();
        [System.NonSerialized] internal readonly System.Collections.Generic.HashSet<string> m_Keywords = new System.Collections.Generic.HashSet<string>();
        public Material(Material source)
        {
            World.Current.RegisterOther(this);
            if (source == null) return;
            shader = source.shader; m_Name = source.m_Name; renderQueue = source.renderQueue;
            foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value;
            m_Keywords.UnionWith(source.m_Keywords);
        }
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        T Get<T>(int id, T def) => m_Props.TryGetValue(id, out var v) && v is T t ? t : def;
        public void SetColor(string name, Color value) { m_Props[Shader.PropertyToID(name)] = value; }
        public Color GetColor(string name) => Get(Shader.PropertyToID(name), name == "_Color" ? Color.white : Color.clear);
        public void SetFloat(string name, float value) { m_Props[Shader.PropertyToID(name)] = value; }
        public void SetFloat(int nameID, float value) { m_Props[nameID] = value; }
        public float GetFloat(string name) => Get(Shader.PropertyToID(name), 0f);
        public void SetTexture(string name, Texture value) { m_Props[Shader.PropertyToID(name)] = value; }
        public Texture GetTexture(string name) => Get<Texture>(Shader.PropertyToID(name), null);
        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) => m_Keywords.Contains(keyword);
    }
}

// Stands in for Unity's art objects (Font; textures are in Textures.cs), Camera, Canvas and CanvasRenderer; they hold values only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20 }
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
    public enum SpriteMeshType { FullRect = 0, Tight = 1 }

    // Texture, Texture2D and Sprite live in Textures.cs.

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { m_Name = name ?? ""; }
        public bool dynamic => true;
        public int fontSize => 14;
        public string[] fontNames { get; set; } = new string[0];
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname);
        public static string[] GetOSInstalledFontNames() => new string[0];
    }

    public partial class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int targetDisplay;
        public bool allowHDR = true, allowMSAA = true, useOcclusionCulling = true;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float aspect { get; set; } = 16f / 9f;

        public static Camera main
        {
            get
            {
                foreach (var go in World.Current.LiveGameObjects())
                    if (go.m_Tag == "MainCamera" && go.activeInHierarchy)
                        foreach (var c in go.m_Components) if (c is Camera cam && !cam.m_Destroyed && cam.enabled) return cam;
                return null;
            }
        }
        public static Camera current => main;
        public static Camera[] allCameras
        {
            get
            {
                var l = new List<Camera>();
                foreach (var o in World.Current.FindObjects(typeof(Camera), false, false)) if (((Camera)o).isActiveAndEnabled) l.Add((Camera)o);
                return l.ToArray();
            }
        }
        public static int allCamerasCount => allCameras.Length;
    }

    [RequireComponent(typeof(RectTransform))]
    [DisallowMultipleComponent]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public int sortingOrder;
        public Camera worldCamera;
        public bool overrideSorting;
        public bool pixelPerfect;
        public float planeDistance = 100f;
        public float scaleFactor = 1f;
        public float referencePixelsPerUnit = 100f;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
        public int targetDisplay;
        public bool isRootCanvas
        {
            get { var t = transform.m_Parent; return t == null || t.m_GameObject.GetComponentInParent<Canvas>() == null; }
        }
        public Canvas rootCanvas
        {
            get
            {
                Canvas r = this;
                for (var t = transform.m_Parent; t != null; t = t.m_Parent) { var c = t.m_GameObject.GetComponent<Canvas>(); if (c != null) r = c; }
                return r;
            }
        }
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasRenderer : Component
    {
        [NonSerialized] float m_Alpha = 1f;
        [NonSerialized] Color m_Color = Color.white;
        public bool cull { get; set; }
        public void SetAlpha(float alpha) { m_Alpha = alpha; }
        public float GetAlpha() => m_Alpha;
        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() => m_Color;
        public void Clear() { }
    }
}

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        internal Shader() { }
        public static Shader Find(string name) => new Shader { m_Name = name ?? "" };
        public static int PropertyToID(string name) => Animator.StringToHash(name);
        public int maximumLOD { get; set; } = -1;
        public bool isSupported => true;
    }

    /// <summary>A material that only keeps its values.</summary>
    public partial class Material : Object
    {
        [System.NonSerialized] internal readonly System.Collections.Generic.Dictionary<int, object> m_Props = new System.Collections.Generic.Dictionary<int, object>();
        [System.NonSerialized] internal readonly System.Collections.Generic.HashSet<string> m_Keywords = new System.Collections.Generic.HashSet<string>();
        public Material(Shader shader) { this.shader = shader; World.Current.RegisterOther(this); }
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
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public string[] shaderKeywords { get { var a = new string[m_Keywords.Count]; m_Keywords.CopyTo(a); return a; } set { m_Keywords.Clear(); if (value != null) m_Keywords.UnionWith(value); } }
        T Get<T>(int id, T def) => m_Props.TryGetValue(id, out var v) && v is T t ? t : def;
        public bool HasProperty(string name) => true;
        public bool HasProperty(int nameID) => true;
        public void SetColor(string name, Color value) { m_Props[Shader.PropertyToID(name)] = value; }
        public void SetColor(int nameID, Color value) { m_Props[nameID] = value; }
        public Color GetColor(string name) => Get(Shader.PropertyToID(name), name == "_Color" ? Color.white : Color.clear);
        public Color GetColor(int nameID) => Get(nameID, Color.clear);
        public void SetFloat(string name, float value) { m_Props[Shader.PropertyToID(name)] = value; }
        public void SetFloat(int nameID, float value) { m_Props[nameID] = value; }
        public float GetFloat(string name) => Get(Shader.PropertyToID(name), 0f);
        public float GetFloat(int nameID) => Get(nameID, 0f);
        public void SetInt(string name, int value) { SetFloat(name, value); }
        public int GetInt(string name) => (int)GetFloat(name);
        public void SetVector(string name, Vector4 value) { m_Props[Shader.PropertyToID(name)] = value; }
        public Vector4 GetVector(string name) => Get(Shader.PropertyToID(name), Vector4.zero);
        public void SetTexture(string name, Texture value) { m_Props[Shader.PropertyToID(name)] = value; }
        public void SetTexture(int nameID, Texture value) { m_Props[nameID] = value; }
        public Texture GetTexture(string name) => Get<Texture>(Shader.PropertyToID(name), null);
        public Texture GetTexture(int nameID) => Get<Texture>(nameID, null);
        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) => m_Keywords.Contains(keyword);
        public void CopyPropertiesFromMaterial(Material mat) { if (mat == null) return; foreach (var kv in mat.m_Props) m_Props[kv.Key] = kv.Value; }
    }
}

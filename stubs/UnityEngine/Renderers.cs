// Stands in for Unity's renderers (Renderer, MeshRenderer, SkinnedMeshRenderer, MeshFilter/Mesh), Light, Terrain, Skybox and the rest of
// Material's API. Nothing is drawn: they hold values and return them. As in Unity, Renderer.material(s) makes this
// renderer its own instance of each shared material on first use, and materials returns a new array each time.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        internal bool m_Enabled = true;
        internal Material[] m_Materials = new Material[0];
        internal ShadowCastingMode m_ShadowCastingMode = ShadowCastingMode.On;
        internal bool m_ReceiveShadows = true;
        internal int m_SortingOrder;
        [NonSerialized] HashSet<Material> m_Instances;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value || m_Destroyed) return;
                m_Enabled = value;
                World.Current.RefreshComponent(this);
            }
        }
        internal override bool IsEnabledInternal => m_Enabled;

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        public Material[] sharedMaterials
        {
            get => (Material[])m_Materials.Clone();
            set => m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
        }
        Material Own(int i)
        {
            var m = m_Materials[i];
            if (m == null) return null;
            if (m_Instances == null) m_Instances = new HashSet<Material>();
            if (m_Instances.Contains(m)) return m;
            var inst = new Material(m);
            inst.name = m.name.EndsWith(" (Instance)") ? m.name : m.name + " (Instance)";
            m_Instances.Add(inst);
            m_Materials[i] = inst;
            return inst;
        }
        public Material material
        {
            get => m_Materials.Length > 0 ? Own(0) : null;
            set { sharedMaterial = value; if (value != null) { if (m_Instances == null) m_Instances = new HashSet<Material>(); m_Instances.Add(value); } }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < m_Materials.Length; i++) Own(i); return (Material[])m_Materials.Clone(); }
            set
            {
                sharedMaterials = value;
                if (m_Instances == null) m_Instances = new HashSet<Material>();
                foreach (var m in m_Materials) if (m != null) m_Instances.Add(m);
            }
        }

        /// <summary>With no mesh data, a renderer's bounds are the unit cube of its transform.</summary>
        public Bounds bounds => Collider.WorldBox(transform, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
        public bool isVisible => m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy;
        public ShadowCastingMode shadowCastingMode { get => m_ShadowCastingMode; set => m_ShadowCastingMode = value; }
        public bool receiveShadows { get => m_ReceiveShadows; set => m_ReceiveShadows = value; }
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
        public LightProbeUsage lightProbeUsage { get; set; } = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
        public bool allowOcclusionWhenDynamic { get; set; } = true;
        public Transform probeAnchor { get; set; }
    }

    public class MeshRenderer : Renderer
    {
        public Mesh additionalVertexStreams { get; set; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform rootBone;
        public Transform[] bones = new Transform[0];
        public bool updateWhenOffscreen;
        [NonSerialized] readonly Dictionary<int, float> m_Weights = new Dictionary<int, float>();
        public float GetBlendShapeWeight(int index) => m_Weights.TryGetValue(index, out var w) ? w : 0f;
        public void SetBlendShapeWeight(int index, float value) { m_Weights[index] = value; }
    }

    /// <summary>Only a name and bounds: the stand-in keeps no vertices.</summary>
    public sealed class Mesh : Object
    {
        public Mesh() { World.Current.RegisterOther(this); }
        public Bounds bounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);
        public int vertexCount => 0;
        public int subMeshCount => 1;
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3, Rectangle = 3, Disc = 4 }
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
    public enum LightRenderMode { Auto = 0, ForcePixel = 1, ForceVertex = 2 }

    public sealed class Light : Behaviour
    {
        public LightType type = LightType.Point;
        public Color color = Color.white;
        public float intensity = 1f, range = 10f, spotAngle = 30f, bounceIntensity = 1f, shadowStrength = 1f, shadowBias = 0.05f, shadowNormalBias = 0.4f;
        public LightShadows shadows = LightShadows.None;
        public LightRenderMode renderMode;
        public int cullingMask = -1;
        public Texture cookie;
        public float cookieSize = 10f;
        public Flare flare;
        public float colorTemperature = 6570f;
    }

    public sealed class Flare : Object { }

    public sealed class Terrain : Behaviour
    {
        public float detailObjectDensity = 1f, detailObjectDistance = 80f, treeDistance = 5000f, treeBillboardDistance = 50f,
            treeCrossFadeLength = 5f, basemapDistance = 1000f, heightmapPixelError = 5f;
        public int treeMaximumFullLODCount = 50, heightmapMaximumLOD;
        public bool drawTreesAndFoliage = true, drawHeightmap = true, collectDetailPatches = true;
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.TwoSided;
        public Material materialTemplate;
        /// <summary>The stand-in's ground is flat at the terrain's height.</summary>
        public float SampleHeight(Vector3 worldPosition) => 0f;
        public void Flush() { }
        public static Terrain activeTerrain
        {
            get { foreach (var o in World.Current.FindObjects(typeof(Terrain), false, false)) if (((Terrain)o).isActiveAndEnabled) return (Terrain)o; return null; }
        }
        public static Terrain[] activeTerrains
        {
            get
            {
                var l = new List<Terrain>();
                foreach (var o in World.Current.FindObjects(typeof(Terrain), false, false)) if (((Terrain)o).isActiveAndEnabled) l.Add((Terrain)o);
                return l.ToArray();
            }
        }
    }

    public sealed class Skybox : Behaviour
    {
        public Material material;
    }

    public partial class Material
    {
        readonly Dictionary<int, Vector2> m_Offsets = new Dictionary<int, Vector2>(), m_Scales = new Dictionary<int, Vector2>();
        public bool enableInstancing { get; set; }
        public MaterialGlobalIlluminationFlags globalIlluminationFlags { get; set; } = MaterialGlobalIlluminationFlags.EmissiveIsBlack;
        public int passCount => 1;
        public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
        public int GetInt(int nameID) => (int)GetFloat(nameID);
        public void SetVector(int nameID, Vector4 value) { m_Props[nameID] = value; }
        public Vector4 GetVector(int nameID) => m_Props.TryGetValue(nameID, out var v) && v is Vector4 x ? x : Vector4.zero;
        public void SetTextureOffset(string name, Vector2 value) { if (name == "_MainTex") mainTextureOffset = value; else m_Offsets[Shader.PropertyToID(name)] = value; }
        public Vector2 GetTextureOffset(string name) => name == "_MainTex" ? mainTextureOffset : m_Offsets.TryGetValue(Shader.PropertyToID(name), out var v) ? v : Vector2.zero;
        public void SetTextureScale(string name, Vector2 value) { if (name == "_MainTex") mainTextureScale = value; else m_Scales[Shader.PropertyToID(name)] = value; }
        public Vector2 GetTextureScale(string name) => name == "_MainTex" ? mainTextureScale : m_Scales.TryGetValue(Shader.PropertyToID(name), out var v) ? v : Vector2.one;
        public string[] GetTexturePropertyNames() => new string[0];
        public void SetOverrideTag(string tag, string val) { }
        public string GetTag(string tag, bool searchFallbacks, string defaultValue = "") => defaultValue;
    }

    [Flags]
    public enum MaterialGlobalIlluminationFlags { None = 0, RealtimeEmissive = 1, BakedEmissive = 2, EmissiveIsBlack = 4, AnyEmissive = 3 }
}

namespace UnityEngine.Rendering
{
    public enum LightProbeUsage { Off = 0, BlendProbes = 1, UseProxyVolume = 2, CustomProvided = 4 }
}

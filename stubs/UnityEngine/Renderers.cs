// Stands in for Unity's renderers (Renderer, MeshRenderer), Light, Terrain and the rest of
// Material's API. Nothing is drawn: they hold values and return them. As in Unity, Renderer.material(s) makes this
// renderer its own instance of each shared material on first use, and materials returns a new array each time; a
// material assigned through materials is not this renderer's own, so the next read makes an instance of it.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        internal bool m_Enabled = true;
        internal Material[] m_Materials = new Material[0];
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
            set => sharedMaterials = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class Light : Behaviour
    {
    }

    public sealed class Terrain : Behaviour
    {
        public float detailObjectDensity = 1f, detailObjectDistance = 80f, treeDistance = 5000f, treeBillboardDistance = 50f,
            treeCrossFadeLength = 5f, basemapDistance = 1000f, heightmapPixelError = 5f;
    }

    public partial class Material
    {
        readonly Dictionary<int, Vector2> m_Offsets = new Dictionary<int, Vector2>(), m_Scales = new Dictionary<int, Vector2>();
    }
}

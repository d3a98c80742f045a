// Stands in for Unity's UnityEngine.Animator: parameters and the current state, whose normalizedTime grows 1 per second of scaled time.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 60f;
        public bool legacy { get; set; }
        public WrapMode wrapMode { get; set; }
    }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        internal int m_Name, m_Path, m_Tag;
        internal float m_NormalizedTime, m_Length, m_Speed;
        internal bool m_Loop;
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Name || h == m_Path; }
        public bool IsTag(string tag) => Animator.StringToHash(tag) == m_Tag;
        public int fullPathHash => m_Path;
        public int shortNameHash => m_Name;
        [Obsolete] public int nameHash => m_Path;
        public int tagHash => m_Tag;
        public float normalizedTime => m_NormalizedTime;
        public float length => m_Length;
        public float speed => m_Speed;
        public float speedMultiplier => 1f;
        public bool loop => m_Loop;
    }

    public partial class Animator : Behaviour
    {
        sealed class StateRec { public int hash, path; public double norm; }
        [NonSerialized] readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        [NonSerialized] readonly Dictionary<int, StateRec> m_States = new Dictionary<int, StateRec>();
        [NonSerialized] readonly Dictionary<int, float> m_LayerWeights = new Dictionary<int, float>();
        [NonSerialized] double m_Last;
        [NonSerialized] bool m_Running;
        float m_Speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion;
        public AnimatorUpdateMode updateMode;
        public AnimatorCullingMode cullingMode;
        public bool fireEvents = true;
        public bool keepAnimatorControllerStateOnDisable;
        public const float StateLength = 1f;

        public float speed { get { return m_Speed; } set { Advance(); m_Speed = value; } }
        public bool isInitialized => true;
        public bool hasRootMotion => false;
        public int layerCount => 1;
        public int parameterCount => m_Params.Count;

        double Now => updateMode == AnimatorUpdateMode.UnscaledTime ? World.Current.unscaledTime : World.Current.time;
        void Advance()
        {
            double now = Now;
            if (m_Running) foreach (var s in m_States.Values) s.norm += (now - m_Last) * m_Speed / StateLength;
            m_Last = now;
        }
        internal override void EngineOnEnable() { Advance(); m_Running = true; }
        internal override void EngineOnDisable() { Advance(); m_Running = false; }
        public void Update(float deltaTime) { Advance(); foreach (var s in m_States.Values) s.norm += deltaTime * m_Speed / StateLength; }
        public void Rebind() { }

        static readonly uint[] s_Crc = BuildCrc();
        static uint[] BuildCrc()
        {
            var t = new uint[256];
            for (uint i = 0; i < 256; i++) { uint c = i; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[i] = c; }
            return t;
        }
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? "")) crc = s_Crc[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return (int)(crc ^ 0xFFFFFFFFu);
        }

        // ---- states ----
        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime)
        {
            int h = StringToHash(stateName);
            PlayHash(h, StringToHash("Base Layer." + stateName), layer, normalizedTime);
        }
        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer, float normalizedTime) { PlayHash(stateNameHash, stateNameHash, layer, normalizedTime); }
        void PlayHash(int hash, int path, int layer, float normalizedTime)
        {
            Advance();
            if (layer < 0) layer = 0;
            m_States[layer] = new StateRec { hash = hash, path = path, norm = float.IsNegativeInfinity(normalizedTime) ? 0.0 : normalizedTime };
        }
        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = float.NegativeInfinity) { Play(stateName, layer, float.IsNegativeInfinity(fixedTime) ? fixedTime : fixedTime / StateLength); }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { Play(stateName, -1, float.NegativeInfinity); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset) { Play(stateName, layer, normalizedTimeOffset); }
        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity) { Play(stateHashName, layer, normalizedTimeOffset); }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1, float fixedTimeOffset = 0f) { Play(stateName, layer, fixedTimeOffset / StateLength); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Advance();
            m_States.TryGetValue(layerIndex, out var s);
            return new AnimatorStateInfo
            {
                m_Name = s?.hash ?? 0, m_Path = s?.path ?? 0, m_NormalizedTime = (float)(s?.norm ?? 0.0),
                m_Length = StateLength, m_Speed = m_Speed
            };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => default;
        public bool IsInTransition(int layerIndex) => false;
        public bool HasState(int layerIndex, int stateID) => true;
        public float GetLayerWeight(int layerIndex) => m_LayerWeights.TryGetValue(layerIndex, out var w) ? w : (layerIndex == 0 ? 1f : 0f);
        public void SetLayerWeight(int layerIndex, float weight) { m_LayerWeights[layerIndex] = weight; }
        public string GetLayerName(int layerIndex) => layerIndex == 0 ? "Base Layer" : "";
        public int GetLayerIndex(string layerName) => layerName == "Base Layer" ? 0 : -1;

        // ---- parameters ----
        T Get<T>(int id) => m_Params.TryGetValue(id, out var v) && v is T t ? t : default;
        public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Params[id] = value; }
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public bool GetBool(int id) => Get<bool>(id);
        public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { m_Params[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Params[id] = value; }
        public void SetFloat(int id, float value, float dampTime, float deltaTime) { m_Params[id] = value; }
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public float GetFloat(int id) => Get<float>(id);
        public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Params[id] = value; }
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public int GetInteger(int id) => Get<int>(id);
        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
        public void SetTrigger(int id) { m_Params[id] = true; }
        public void ResetTrigger(string name) { m_Params[StringToHash(name)] = false; }
        public void ResetTrigger(int id) { m_Params[id] = false; }
    }
}

// Stands in for Unity's UnityEngine.Animator: parameters and the current state, whose normalizedTime grows 1 per second of scaled time.
// As in Unity, an enabled Animator plays its default state from the moment it is enabled, disabling it resets its states, and
// one that is not active and enabled reports an empty state (normalizedTime 0, length 0).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public struct AnimatorStateInfo
    {
        internal int m_Name, m_Path, m_Tag;
        internal float m_NormalizedTime, m_Length, m_Speed;
        public bool IsName(string name) { int h = Animator.StringToHash(name); return h == m_Name || h == m_Path; }
        public float normalizedTime => m_NormalizedTime;
        public float length => m_Length;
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
        public AnimatorUpdateMode updateMode;
        /// <summary>
        /// Every state reports a length of one second here, whatever its clip. Unity reports the
        /// clip's length, so normalizedTime grows at speed divided by that length.
        /// </summary>
        public const float StateLength = 1f;

        public float speed { get { return m_Speed; } set { Advance(); m_Speed = value; } }

        double Now => updateMode == AnimatorUpdateMode.UnscaledTime ? World.Current.unscaledTime : World.Current.time;
        void Advance()
        {
            double now = Now;
            if (m_Running) foreach (var s in m_States.Values) s.norm += (now - m_Last) * m_Speed / StateLength;
            m_Last = now;
        }
        internal override void EngineOnEnable() { Advance(); m_Running = true; if (!m_States.ContainsKey(0)) m_States[0] = new StateRec(); }
        internal override void EngineOnDisable() { Advance(); m_Running = false; m_States.Clear(); }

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
        public void Play(string stateName, int layer, float normalizedTime)
        {
            int h = StringToHash(stateName);
            PlayHash(h, StringToHash("Base Layer." + stateName), layer, normalizedTime);
        }
        void PlayHash(int hash, int path, int layer, float normalizedTime)
        {
            Advance();
            // Layer -1 always means layer 0 here. In Unity, -1 plays the first state with that
            // name found in any layer.
            if (layer < 0) layer = 0;
            m_States[layer] = new StateRec { hash = hash, path = path, norm = float.IsNegativeInfinity(normalizedTime) ? 0.0 : normalizedTime };
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Advance();
            if (!isActiveAndEnabled) return new AnimatorStateInfo();
            m_States.TryGetValue(layerIndex, out var s);
            return new AnimatorStateInfo
            {
                m_Name = s?.hash ?? 0, m_Path = s?.path ?? 0, m_NormalizedTime = (float)(s?.norm ?? 0.0),
                m_Length = StateLength, m_Speed = m_Speed
            };
        }

        // ---- parameters ----
        T Get<T>(int id) => m_Params.TryGetValue(id, out var v) && v is T t ? t : default;
        public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
        public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        /// <summary>
        /// The trigger stays true here because no transition consumes it. In Unity, a transition
        /// that fires on a trigger resets it.
        /// </summary>
        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
    }
}

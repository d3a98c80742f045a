// Stands in for Unity's audio: AudioSource plays nothing but keeps its state and a play clock in scaled time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal int m_Samples, m_Channels = 1, m_Frequency = 44100;
        internal AudioClip() { World.Current.RegisterOther(this); }
        public float length => m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f;
        /// <summary>
        /// stream is ignored here, and no sample data is kept for the clip.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { m_Name = name ?? "", m_Samples = lengthSamples, m_Channels = channels, m_Frequency = frequency };
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get => World.Current.listenerVolume; set => World.Current.listenerVolume = value; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        public bool ignoreListenerVolume;
        [NonSerialized] bool m_Playing, m_Paused;
        [NonSerialized] double m_Start;
        [NonSerialized] float m_PausedPos, m_StartPos;
        [NonSerialized] internal readonly List<AudioClip> m_OneShots = new List<AudioClip>();

        static double Now => World.Current.time;
        float Length => clip != null ? clip.length : 0f;

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused || clip == null) return false;
                if (loop) return true;
                return Now - m_Start < Length - 1e-6;
            }
        }
        public float time
        {
            get
            {
                if (!m_Playing || clip == null) return m_StartPos;
                if (m_Paused) return m_PausedPos;
                double p = Now - m_Start;
                if (p < 0) return 0f;
                if (loop && Length > 0f) return (float)(p % Length);
                return (float)Math.Min(p, Length);
            }
            set
            {
                float v = Math.Max(0f, value);
                if (m_Playing && !m_Paused) m_Start = Now - v;
                else if (m_Paused) m_PausedPos = v;
                else m_StartPos = v;
            }
        }

        public void Play() { PlayDelayed(0f); }
        public void PlayDelayed(float delay)
        {
            if (clip == null) return;
            m_Playing = true; m_Paused = false;
            m_Start = Now + delay - m_StartPos;
            m_StartPos = 0f;
        }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        /// <summary>
        /// volumeScale is ignored, and the clip is only recorded in m_OneShots. Unity mixes it at
        /// volume times volumeScale, on top of whatever the source is playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) m_OneShots.Add(clip); }
        public void Stop() { m_Playing = false; m_Paused = false; m_PausedPos = 0f; }
        public void Pause()
        {
            if (!m_Playing || m_Paused) return;
            m_PausedPos = time; m_Paused = true;
        }
        public void UnPause()
        {
            if (!m_Paused) return;
            m_Paused = false; m_Start = Now - m_PausedPos;
        }

        internal override void EngineOnEnable() { if (playOnAwake && clip != null) Play(); }
        internal override void EngineOnDisable() { Stop(); }
    }
}

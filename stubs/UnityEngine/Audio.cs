// Stands in for Unity's audio: AudioSource plays nothing but keeps its state and a play clock in scaled time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
    public enum FFTWindow { Rectangular = 0, Triangle = 1, Hamming = 2, Hanning = 3, Blackman = 4, BlackmanHarris = 5 }
    public enum AudioDataLoadState { Unloaded = 0, Loading = 1, Loaded = 2, Failed = 3 }
    public enum AudioClipLoadType { DecompressOnLoad = 0, CompressedInMemory = 1, Streaming = 2 }
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }

    public sealed class AudioClip : Object
    {
        internal int m_Samples, m_Channels = 1, m_Frequency = 44100;
        public delegate void PCMReaderCallback(float[] data);
        public delegate void PCMSetPositionCallback(int position);
        internal AudioClip() { World.Current.RegisterOther(this); }
        public float length => m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f;
        public int samples => m_Samples;
        public int channels => m_Channels;
        public int frequency => m_Frequency;
        public bool isReadyToPlay => true;
        public AudioClipLoadType loadType => AudioClipLoadType.DecompressOnLoad;
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public bool preloadAudioData => true;
        public bool loadInBackground => false;
        public bool LoadAudioData() => true;
        public bool UnloadAudioData() => true;
        public bool GetData(float[] data, int offsetSamples) { if (data != null) Array.Clear(data, 0, data.Length); return true; }
        public bool SetData(float[] data, int offsetSamples) => true;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { m_Name = name ?? "", m_Samples = lengthSamples, m_Channels = channels, m_Frequency = frequency };
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback)
            => Create(name, lengthSamples, channels, frequency, stream);
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback, PCMSetPositionCallback pcmsetpositioncallback)
            => Create(name, lengthSamples, channels, frequency, stream);
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get => World.Current.listenerVolume; set => World.Current.listenerVolume = value; }
        public static bool pause { get => World.Current.listenerPause; set => World.Current.listenerPause = value; }
        public static void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        public bool ignoreListenerVolume;
        public bool ignoreListenerPause;
        public bool bypassEffects, bypassListenerEffects, bypassReverbZones;
        public float spatialBlend;
        public float panStereo;
        public int priority = 128;
        public float minDistance = 1f, maxDistance = 500f, dopplerLevel = 1f, spread, reverbZoneMix = 1f;
        public bool spatialize;
        public AudioRolloffMode rolloffMode = AudioRolloffMode.Logarithmic;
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
        public int timeSamples { get => clip != null ? (int)(time * clip.frequency) : 0; set { if (clip != null) time = (float)value / clip.frequency; } }
        public bool isVirtual => false;

        public void Play() { PlayDelayed(0f); }
        public void Play(ulong delay) { PlayDelayed(delay / 44100f); }
        public void PlayDelayed(float delay)
        {
            if (clip == null) return;
            m_Playing = true; m_Paused = false;
            m_Start = Now + delay - m_StartPos;
            m_StartPos = 0f;
        }
        public void PlayScheduled(double time) { PlayDelayed(0f); }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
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
        public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

        internal override void EngineOnEnable() { if (playOnAwake && clip != null) Play(); }
        internal override void EngineOnDisable() { Stop(); }
    }
}

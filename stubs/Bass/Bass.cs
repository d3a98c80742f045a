// Stand-in for Bass.Net (namespace Un4seen.Bass), the .NET wrapper of the BASS audio library: an
// audio device that keeps its streams, their volumes and play state, plays nothing and never
// connects anywhere.
using System;
using System.Collections.Generic;

namespace Un4seen.Bass
{
    [Flags]
    public enum BASSInit
    {
        BASS_DEVICE_DEFAULT = 0,
    }

    [Flags]
    public enum BASSFlag
    {
        BASS_DEFAULT = 0,
        BASS_STREAM_BLOCK = 0x100000,
    }

    public enum BASSAttribute
    {
        BASS_ATTRIB_FREQ = 1,
        BASS_ATTRIB_VOL = 2,
        BASS_ATTRIB_PAN = 3,
    }

    /// <summary>Receives the data of a URL stream as it downloads; never called here.</summary>
    public delegate void DOWNLOADPROC(IntPtr buffer, int length, IntPtr user);

    /// <summary>
    /// One output device. BASS_Init starts it (false if it is already started); BASS_Free stops
    /// it and frees its streams. BASS_StreamCreateURL makes a stream for an http(s) or ftp URL
    /// without fetching it and returns its handle (0 if the device is not started or the URL is
    /// not one). Channel calls on a handle that is not a live stream return false. No call
    /// throws. Every call is thread-safe, as the radio calls from worker threads.
    /// </summary>
    public static class Bass
    {
        class Stream
        {
            public string url;
            public readonly Dictionary<BASSAttribute, float> attributes = new Dictionary<BASSAttribute, float>();
            public bool playing;
        }

        static readonly object s_lock = new object();
        static readonly Dictionary<int, Stream> s_streams = new Dictionary<int, Stream>();
        static bool s_initialized;
        static int s_nextHandle = 1;

        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            lock (s_lock)
            {
                if (s_initialized || device < -1) return false;
                s_initialized = true;
                return true;
            }
        }

        public static bool BASS_Free()
        {
            lock (s_lock)
            {
                if (!s_initialized) return false;
                s_initialized = false;
                s_streams.Clear();
                return true;
            }
        }

        public static int BASS_StreamCreateURL(string url, int offset, BASSFlag flags, DOWNLOADPROC proc, IntPtr user)
        {
            lock (s_lock)
            {
                if (!s_initialized || offset < 0 || !IsStreamUrl(url)) return 0;
                Stream stream = new Stream();
                stream.url = url;
                stream.attributes[BASSAttribute.BASS_ATTRIB_VOL] = 1.0f;
                stream.attributes[BASSAttribute.BASS_ATTRIB_PAN] = 0.0f;
                stream.attributes[BASSAttribute.BASS_ATTRIB_FREQ] = 44100.0f;
                int handle = s_nextHandle++;
                if (s_nextHandle <= 0) s_nextHandle = 1;
                s_streams[handle] = stream;
                return handle;
            }
        }

        static bool IsStreamUrl(string url)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)) return false;
            return uri.Scheme == "http" || uri.Scheme == "https" || uri.Scheme == "ftp";
        }

        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attrib, float value)
        {
            lock (s_lock)
            {
                Stream stream;
                if (!s_streams.TryGetValue(handle, out stream) || float.IsNaN(value)) return false;
                if (attrib == BASSAttribute.BASS_ATTRIB_VOL && value < 0.0f) return false;
                if (attrib == BASSAttribute.BASS_ATTRIB_PAN) value = Math.Max(-1.0f, Math.Min(1.0f, value));
                stream.attributes[attrib] = value;
                return true;
            }
        }

        /// <summary>Stand-in only, for tests: the URL and volume of each stream now playing.</summary>
        public static List<KeyValuePair<string, float>> Playing()
        {
            lock (s_lock)
            {
                List<KeyValuePair<string, float>> playing = new List<KeyValuePair<string, float>>();
                foreach (Stream stream in s_streams.Values)
                    if (stream.playing) playing.Add(new KeyValuePair<string, float>(stream.url, stream.attributes[BASSAttribute.BASS_ATTRIB_VOL]));
                return playing;
            }
        }

        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            lock (s_lock)
            {
                Stream stream;
                if (!s_streams.TryGetValue(handle, out stream)) return false;
                stream.playing = true;
                return true;
            }
        }
    }
}

// Stands in for Unity's obsolete WWW: file:// URLs are read from disk at once; nothing is fetched from a network.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    [Obsolete("Use UnityWebRequest instead.")]
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly byte[] m_Bytes;
        readonly string m_Error;

        public WWW(string url)
        {
            this.url = url ?? "";
            if (this.url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = LocalPath(this.url);
                try { m_Bytes = File.ReadAllBytes(path); }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
                {
                    m_Error = "Cannot read " + path + ": " + e.Message;
                }
            }
            else m_Error = "Cannot connect to destination host: network access is not available";
            if (m_Bytes == null) m_Bytes = new byte[0];
        }

        static string LocalPath(string url)
        {
            string p = url.Substring("file://".Length);
            try { p = Uri.UnescapeDataString(p); } catch (UriFormatException) { }
            // "file:///C:/x" on Windows → "C:/x"; "file:///home/x" stays "/home/x".
            if (p.Length > 2 && p[0] == '/' && p[2] == ':') p = p.Substring(1);
            return p;
        }

        public string url { get; }
        public bool isDone => true;
        /// <summary>null on success, else a message.</summary>
        public string error => m_Error;
        /// <summary>A new decoded texture on each call; if the data is no image, an 8x8 placeholder as in Unity.</summary>
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                if (!t.LoadImage(m_Bytes)) t.Reinitialize(8, 8);
                return t;
            }
        }
        public override bool keepWaiting => false;
        public void Dispose() { }
    }
}

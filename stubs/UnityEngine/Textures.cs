// Stands in for Unity's Texture, Texture2D (pixels kept in memory), Sprite and ImageConversion (PNG/JPEG via StbImageSharp / StbImageWriteSharp).
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int m_Width, m_Height;
        protected Texture() { World.Current.RegisterOther(this); }
        public virtual int width { get => m_Width; set => m_Width = value; }
        public virtual int height { get => m_Height; set => m_Height = value; }
    }

    /// <summary>Pixels live in memory, row 0 at the bottom as in Unity: Color32 for 8-bit formats, Color for half/float ones.
    /// They are allocated on first use, so a large texture that is only replaced (LoadImage) costs nothing.</summary>
    public class Texture2D : Texture
    {
        Color32[] m_Pixels32;
        Color[] m_PixelsF;
        bool m_MipChain;

        public TextureFormat format { get; internal set; } = TextureFormat.RGBA32;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            if (width < 0 || height < 0) throw new ArgumentException("Texture dimensions must not be negative");
            m_Width = width; m_Height = height; format = textureFormat; m_MipChain = mipChain;
        }

        bool IsFloat => format == TextureFormat.RHalf || format == TextureFormat.RGHalf || format == TextureFormat.RGBAHalf
            || format == TextureFormat.RFloat || format == TextureFormat.RGFloat || format == TextureFormat.RGBAFloat;
        bool HasAlpha => format != TextureFormat.RGB24 && format != TextureFormat.RGB565 && format != TextureFormat.DXT1 && format != TextureFormat.R16
            && format != TextureFormat.RHalf && format != TextureFormat.RGHalf && format != TextureFormat.RFloat && format != TextureFormat.RGFloat;

        void Ensure()
        {
            int n = m_Width * m_Height;
            if (IsFloat) { if (m_PixelsF == null || m_PixelsF.Length != n) { m_PixelsF = new Color[n]; m_Pixels32 = null; } }
            else if (m_Pixels32 == null || m_Pixels32.Length != n) { m_Pixels32 = new Color32[n]; m_PixelsF = null; }
        }
        /// <summary>What the format can hold: no alpha stays opaque.</summary>
        Color Fit(Color c) { if (!HasAlpha) c.a = 1f; return c; }
        Color32 Fit(Color32 c) { if (!HasAlpha) c.a = 255; return c; }
        Color Read(int i) => IsFloat ? m_PixelsF[i] : (Color)m_Pixels32[i];
        void Write(int i, Color c) { if (IsFloat) m_PixelsF[i] = Fit(c); else m_Pixels32[i] = Fit((Color32)c); }

        public void SetPixel(int x, int y, Color color)
        {
            // Unity clamps or repeats coordinates outside the texture according to its wrap mode;
            // this stub ignores such writes and leaves every pixel unchanged.
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            Ensure(); Write(y * m_Width + x, color);
        }

        public Color[] GetPixels() => GetPixels(0, 0, m_Width, m_Height);
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            Ensure();
            var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = Read((y + j) * m_Width + x + i);
            return r;
        }
        public Color32[] GetPixels32() { Ensure(); var r = new Color32[m_Width * m_Height]; for (int i = 0; i < r.Length; i++) r[i] = IsFloat ? (Color32)m_PixelsF[i] : m_Pixels32[i]; return r; }
        public void SetPixels(Color[] colors) => SetPixels(0, 0, m_Width, m_Height, colors);
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (colors == null) throw new ArgumentNullException(nameof(colors));
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least width*height");
            Ensure();
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) Write((y + j) * m_Width + x + i, colors[j * blockWidth + i]);
        }
        public void SetPixels32(Color32[] colors) => SetPixels32(0, 0, m_Width, m_Height, colors);
        public void SetPixels32(int x, int y, int blockWidth, int blockHeight, Color32[] colors)
        {
            if (colors == null) throw new ArgumentNullException(nameof(colors));
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least width*height");
            Ensure();
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                {
                    int k = (y + j) * m_Width + x + i;
                    if (IsFloat) m_PixelsF[k] = Fit((Color)colors[j * blockWidth + i]); else m_Pixels32[k] = Fit(colors[j * blockWidth + i]);
                }
        }
        void CheckBlock(int x, int y, int w, int h)
        {
            if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > m_Width || y + h > m_Height)
                throw new ArgumentException("Texture rectangle is out of bounds (" + x + ", " + y + ", " + w + ", " + h + ") for " + m_Width + "x" + m_Height);
        }

        /// <summary>Resizes; the old pixels are dropped (as in Unity, the content is undefined: here cleared).</summary>
        public bool Resize(int width, int height) => Reinitialize(width, height);
        public bool Reinitialize(int width, int height) => Reinitialize(width, height, format, m_MipChain);
        public bool Reinitialize(int width, int height, TextureFormat format, bool hasMipMap)
        {
            if (width < 0 || height < 0) return false;
            m_Width = width; m_Height = height; this.format = format; m_MipChain = hasMipMap;
            m_Pixels32 = null; m_PixelsF = null;
            return true;
        }
        /// <summary>
        /// Unity uploads the pixel data to the GPU here; this stub keeps the in-memory pixels as
        /// the only copy, so there is nothing to upload.
        /// </summary>
        public void Apply() { }
        /// <summary>Marks the format compressed (DXT1 without alpha, DXT5 with); the pixels stay readable.</summary>
        public void Compress(bool highQuality)
        {
            // Unity's DXT compression is lossy, so pixels read back afterwards differ from those
            // written; here the same pixels are written back unchanged under the new format.
            var px = GetPixels32();
            format = HasAlpha ? TextureFormat.DXT5 : TextureFormat.DXT1;
            m_PixelsF = null; m_Pixels32 = null;
            SetPixels32(px);
        }
        /// <summary>Reads the screen, which is blank here: the covered pixels become opaque black.</summary>
        public void ReadPixels(Rect source, int destX, int destY) => ReadPixels(source, destX, destY, true);
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            int w = (int)source.width, h = (int)source.height;
            for (int j = 0; j < h; j++)
                for (int i = 0; i < w; i++) SetPixel(destX + i, destY + j, Color.black);
        }

        // ---- for ImageConversion ----
        /// <summary>Rows top to bottom, 4 bytes (RGBA) or 3 (RGB) per pixel.</summary>
        internal byte[] ToBytesTopDown(bool alpha)
        {
            var px = GetPixels32();
            int c = alpha ? 4 : 3;
            var data = new byte[m_Width * m_Height * c];
            for (int y = 0; y < m_Height; y++)
                for (int x = 0; x < m_Width; x++)
                {
                    var p = px[y * m_Width + x];
                    int k = ((m_Height - 1 - y) * m_Width + x) * c;
                    data[k] = p.r; data[k + 1] = p.g; data[k + 2] = p.b;
                    if (alpha) data[k + 3] = p.a;
                }
            return data;
        }
        internal void FromBytesTopDown(byte[] rgba, int width, int height, TextureFormat newFormat)
        {
            Reinitialize(width, height, newFormat, m_MipChain);
            var px = new Color32[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int k = ((height - 1 - y) * width + x) * 4;
                    px[y * width + x] = new Color32(rgba[k], rgba[k + 1], rgba[k + 2], rgba[k + 3]);
                }
            SetPixels32(px);
        }
        internal bool HasAlphaChannel => HasAlpha;
    }

    /// <summary>PNG/JPEG decoding and encoding, handed on to StbImageSharp and StbImageWriteSharp.</summary>
    public static class ImageConversion
    {
        /// <summary>Decodes a PNG or JPEG into the texture, which takes the image's size (RGBA32 for PNG, RGB24 for JPEG).
        /// Returns false and leaves the texture as it was if the data is not an image.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data) => LoadImage(tex, data, false);
        /// <summary>
        /// markNonReadable is ignored: in Unity, passing true drops the CPU copy so later pixel
        /// reads fail, while here the pixels always stay readable.
        /// </summary>
        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable)
        {
            if (tex == null) throw new ArgumentNullException(nameof(tex));
            if (data == null || data.Length == 0) return false;
            StbImageSharp.ImageResult img;
            try { img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            if (img == null || img.Data == null || img.Width <= 0 || img.Height <= 0) return false;
            bool jpeg = data.Length > 2 && data[0] == 0xFF && data[1] == 0xD8;
            var fmt = jpeg ? TextureFormat.RGB24 : tex.format == TextureFormat.ARGB32 ? TextureFormat.ARGB32 : TextureFormat.RGBA32;
            tex.FromBytesTopDown(img.Data, img.Width, img.Height, fmt);
            return true;
        }
        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            if (tex == null) throw new ArgumentNullException(nameof(tex));
            bool alpha = tex.HasAlphaChannel;
            using (var ms = new MemoryStream())
            {
                new StbImageWriteSharp.ImageWriter().WritePng(tex.ToBytesTopDown(alpha), tex.width, tex.height,
                    alpha ? StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha : StbImageWriteSharp.ColorComponents.RedGreenBlue, ms);
                return ms.ToArray();
            }
        }
        public static byte[] EncodeToJPG(this Texture2D tex) => EncodeToJPG(tex, 75);
        public static byte[] EncodeToJPG(this Texture2D tex, int quality)
        {
            if (tex == null) throw new ArgumentNullException(nameof(tex));
            using (var ms = new MemoryStream())
            {
                new StbImageWriteSharp.ImageWriter().WriteJpg(tex.ToBytesTopDown(false), tex.width, tex.height,
                    StbImageWriteSharp.ColorComponents.RedGreenBlue, ms, Mathf.Clamp(quality, 1, 100));
                return ms.ToArray();
            }
        }

        /// <summary>Resources.Load of a texture: "&lt;root&gt;/&lt;path&gt;.png|.jpg|.jpeg", as a Texture2D (or a full-size Sprite).</summary>
#pragma warning disable CA2255 // the stand-in registers its seams when the assembly loads
        [ModuleInitializer]
        internal static void RegisterLoader()
        {
            Resources.Loaders.Add((key, type) =>
            {
                bool wantSprite = type == typeof(Sprite);
                if (!wantSprite && !type.IsAssignableFrom(typeof(Texture2D))) return null;
                foreach (var ext in new[] { ".png", ".jpg", ".jpeg" })
                {
                    string f = Path.Combine(World.s_ResourcesRoot, key + ext);
                    if (!File.Exists(f)) continue;
                    var tex = new Texture2D(2, 2) { name = Path.GetFileName(key) };
                    if (!tex.LoadImage(File.ReadAllBytes(f))) { Debug.LogError("Resources.Load: " + key + ext + " is not a PNG/JPEG image."); return null; }
                    if (!wantSprite) return tex;
                    var s = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    s.name = tex.name;
                    return s;
                }
                return null;
            });
        }
    }

    public sealed class Sprite : Object
    {
        internal Sprite() { World.Current.RegisterOther(this); }
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        /// <summary>In pixels from the rect's bottom-left (Create takes it normalized).</summary>
        public Vector2 pivot { get; internal set; }
        public float pixelsPerUnit { get; internal set; } = 100f;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            if (texture == null) { Debug.LogError("Sprite.Create: texture is null"); return null; }
            if (rect.x < 0 || rect.y < 0 || rect.x + rect.width > texture.width || rect.y + rect.height > texture.height)
            {
                Debug.LogError("Could not create sprite (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + ") from a " + texture.width + "x" + texture.height + " texture.");
                return null;
            }
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
        }
    }
}

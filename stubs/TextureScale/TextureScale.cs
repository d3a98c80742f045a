// Stand-in for TextureScale, the public-domain texture resizing helper from the Unity community
// wiki (written anew here from its use in the game).
using UnityEngine;

/// <summary>Resizes a texture in place.</summary>
public static class TextureScale
{
    /// <summary>
    /// Resizes tex to newWidth × newHeight with bilinear filtering: each new pixel samples the old
    /// image at the matching spot, blending the four nearest pixels (edges clamp). Then it applies
    /// the pixels.
    /// </summary>
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
    {
        if (tex == null || newWidth <= 0 || newHeight <= 0) return;
        int width = tex.width, height = tex.height;
        Color[] source = tex.GetPixels();
        Color[] result = new Color[newWidth * newHeight];

        if (width > 0 && height > 0 && source != null && source.Length >= width * height)
        {
            // Pixel centres line up: new pixel x covers old position (x + 0.5) * ratio - 0.5.
            float ratioX = (float)width / newWidth;
            float ratioY = (float)height / newHeight;
            for (int y = 0; y < newHeight; y++)
            {
                float sy = Mathf.Clamp((y + 0.5f) * ratioY - 0.5f, 0.0f, height - 1);
                int y0 = (int)sy;
                int y1 = Mathf.Min(y0 + 1, height - 1);
                float ty = sy - y0;
                for (int x = 0; x < newWidth; x++)
                {
                    float sx = Mathf.Clamp((x + 0.5f) * ratioX - 0.5f, 0.0f, width - 1);
                    int x0 = (int)sx;
                    int x1 = Mathf.Min(x0 + 1, width - 1);
                    float tx = sx - x0;
                    result[y * newWidth + x] = Blend(
                        Blend(source[y0 * width + x0], source[y0 * width + x1], tx),
                        Blend(source[y1 * width + x0], source[y1 * width + x1], tx),
                        ty);
                }
            }
        }

        tex.Resize(newWidth, newHeight);
        tex.SetPixels(result);
        tex.Apply();
    }

    static Color Blend(Color a, Color b, float t)
    {
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}

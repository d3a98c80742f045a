// Stands in for Unity's UnityEngine.UI graphics: Graphic, MaskableGraphic, Text and Image (values only, no drawing).
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
    [DisallowMultipleComponent]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public virtual Color color { get => m_Color; set => m_Color = value; }
        public RectTransform rectTransform => transform as RectTransform;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>();
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";
        [SerializeField] int m_FontSize = 14;

        public virtual string text
        {
            get => m_Text;
            set { m_Text = value ?? ""; }
        }
        public int fontSize { get => m_FontSize; set => m_FontSize = value; }
        /// <summary>A plain estimate: half the font size per character of the longest line.</summary>
        public virtual float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (var line in (m_Text ?? "").Split('\n')) longest = Math.Max(longest, line.Length);
                // Unity measures the longest line with the font's glyphs; this stub estimates
                // instead, so "abc\nde" at font size 14 gives 3 * 14 * 0.5 = 21.
                return longest * m_FontSize * 0.5f;
            }
        }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    }
}

// Stands in for Unity's immediate-mode GUI (GUI, GUILayout), Gizmos and TextMesh: nothing is drawn; values are kept, buttons are never pressed.
namespace UnityEngine
{
    public sealed class GUILayoutOption { }

    public class GUI
    {
        public static Color color { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
    }

    public class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        /// <summary>No IMGUI events reach here, so a button is never clicked.</summary>
        public static bool Button(string text, params GUILayoutOption[] options) => false;
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
    }

    public class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawRay(Ray r) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    /// <summary>3D text: keeps its text and look.</summary>
    public sealed class TextMesh : Component
    {
        [SerializeField] string m_Text = "";
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] int m_FontSize;
        [SerializeField] float m_CharacterSize = 1f;
        [SerializeField] TextAnchor m_Anchor = TextAnchor.UpperLeft;
        [SerializeField] Font m_Font;
        public string text { get => m_Text; set => m_Text = value ?? ""; }
        public Color color { get => m_Color; set => m_Color = value; }
        public int fontSize { get => m_FontSize; set => m_FontSize = value; }
        public float characterSize { get => m_CharacterSize; set => m_CharacterSize = value; }
        public TextAnchor anchor { get => m_Anchor; set => m_Anchor = value; }
        public Font font { get => m_Font; set => m_Font = value; }
    }
}

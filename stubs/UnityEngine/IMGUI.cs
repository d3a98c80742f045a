// Stands in for Unity's immediate-mode GUI (GUI, GUILayout), Gizmos and TextMesh: nothing is drawn; values are kept, buttons are never pressed.
namespace UnityEngine
{
    public sealed class GUILayoutOption { }

    public class GUI
    {
        public static Color contentColor { get; set; } = Color.white;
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
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    /// <summary>3D text: keeps its text and look.</summary>
    public sealed class TextMesh : Component
    {
        [SerializeField] string m_Text = "";
        public string text { get => m_Text; set => m_Text = value ?? ""; }
    }
}

// Stands in for Unity's legacy UnityEngine.Input (host-driven keys, mouse and Input Manager axes) and Cursor.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }

    public class Cursor
    {
        public static bool visible { get => World.Current.cursorVisible; set => World.Current.cursorVisible = value; }
        public static CursorLockMode lockState { get => World.Current.cursorLockState; set => World.Current.cursorLockState = value; }
    }

    internal sealed class AxisDef
    {
        public string name;
        public KeyCode[] positive = new KeyCode[0], negative = new KeyCode[0];
        public bool mouseX, mouseY;
    }

    /// <summary>All input state; the host writes it, Input reads it. A frame's view is fixed at the frame start.</summary>
    internal sealed class InputState
    {
        public readonly HashSet<KeyCode> hostHeld = new HashSet<KeyCode>();
        readonly HashSet<KeyCode> pressedSince = new HashSet<KeyCode>();
        public HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public readonly Dictionary<string, float> hostAxis = new Dictionary<string, float>();
        public readonly Dictionary<string, AxisDef> axes = new Dictionary<string, AxisDef>();
        public Vector3 hostMouse, mouse, prevMouse;
        public string inputString = "";
        public string[] joysticks = new string[0];

        public InputState()
        {
            Def("Horizontal", new[] { KeyCode.RightArrow, KeyCode.D }, new[] { KeyCode.LeftArrow, KeyCode.A });
            Def("Vertical", new[] { KeyCode.UpArrow, KeyCode.W }, new[] { KeyCode.DownArrow, KeyCode.S });
            Def("Fire1", new[] { KeyCode.LeftControl, KeyCode.Mouse0 }, null);
            Def("Fire2", new[] { KeyCode.LeftAlt, KeyCode.Mouse1 }, null);
            Def("Fire3", new[] { KeyCode.LeftShift, KeyCode.Mouse2 }, null);
            Def("Jump", new[] { KeyCode.Space }, null);
            Def("Submit", new[] { KeyCode.Return, KeyCode.KeypadEnter, KeyCode.Space, KeyCode.JoystickButton0 }, null);
            Def("Cancel", new[] { KeyCode.Escape, KeyCode.JoystickButton1 }, null);
            axes["Mouse X"] = new AxisDef { name = "Mouse X", mouseX = true };
            axes["Mouse Y"] = new AxisDef { name = "Mouse Y", mouseY = true };
            Def("Mouse ScrollWheel", null, null);
            Def("Joystick Axis X", null, null);
            Def("Joystick Axis Y", null, null);
            for (int i = 3; i <= 15; i++) Def("Joystick Axis " + i, null, null);
        }
        public void Def(string name, KeyCode[] pos, KeyCode[] neg)
        {
            axes[name] = new AxisDef { name = name, positive = pos ?? new KeyCode[0], negative = neg ?? new KeyCode[0] };
        }

        public void Press(KeyCode k) { hostHeld.Add(k); pressedSince.Add(k); }
        public void Release(KeyCode k) { hostHeld.Remove(k); }

        public void BeginFrame()
        {
            var prev = held;
            var now = new HashSet<KeyCode>(hostHeld);
            now.UnionWith(pressedSince);
            down = new HashSet<KeyCode>(now); down.ExceptWith(prev);
            up = new HashSet<KeyCode>(prev); up.ExceptWith(now);
            held = now;
            pressedSince.Clear();
            prevMouse = mouse; mouse = hostMouse;
            var sb = new StringBuilder();
            // Characters come out in HashSet order, not in the order the keys were pressed, and
            // Shift is ignored; Unity's inputString holds the typed characters in typing order,
            // with their case.
            foreach (var k in down)
            {
                if (k >= KeyCode.A && k <= KeyCode.Z) sb.Append((char)k);
                else if (k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9) sb.Append((char)k);
                else if (k == KeyCode.Space) sb.Append(' ');
                else if (k == KeyCode.Return || k == KeyCode.KeypadEnter) sb.Append('\n');
                else if (k == KeyCode.Backspace) sb.Append('\b');
            }
            inputString = sb.ToString();
        }

        public AxisDef Axis(string name, string what)
        {
            if (name != null && axes.TryGetValue(name, out var a)) return a;
            throw new ArgumentException("Input " + what + " " + name + " is not setup.\n To change the input settings use: Edit -> Settings -> Input");
        }
        public float AxisValue(string name)
        {
            var a = Axis(name, "Axis");
            if (hostAxis.TryGetValue(a.name, out float v) && v != 0f) return v;
            if (a.mouseX) return (mouse.x - prevMouse.x) * 0.1f;
            if (a.mouseY) return (mouse.y - prevMouse.y) * 0.1f;
            // Keys give exactly 1, -1 or 0 on the frame they are held, and a positive and a
            // negative key held together cancel to 0; Unity's Input Manager ramps keyboard axes
            // toward these values by their sensitivity and gravity.
            float r = 0f;
            foreach (var k in a.positive) if (held.Contains(k)) { r += 1f; break; }
            foreach (var k in a.negative) if (held.Contains(k)) { r -= 1f; break; }
            return r;
        }
        public bool Button(string name, HashSet<KeyCode> set)
        {
            var a = Axis(name, "Button");
            foreach (var k in a.positive) if (set.Contains(k)) return true;
            return false;
        }
    }

    public class Input
    {
        static InputState S => World.Current.input;
        static KeyCode Parse(string name)
        {
            if (name != null && KeyNames.ByName.TryGetValue(name, out var k)) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
        public static bool GetKey(KeyCode key) => S.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => S.down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => S.up.Contains(key);
        public static bool GetKey(string name) => GetKey(Parse(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Parse(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Parse(name));
        public static float GetAxis(string axisName) => S.AxisValue(axisName);
        public static bool GetButton(string buttonName) => S.Button(buttonName, S.held);
        public static bool GetButtonDown(string buttonName) => S.Button(buttonName, S.down);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        /// <summary>A locked cursor (Cursor.lockState) stays at the centre of the screen; the mouse's moves still give Mouse X/Y.</summary>
        public static Vector3 mousePosition => World.Current.cursorLockState == CursorLockMode.Locked ? new Vector3(Screen.width / 2, Screen.height / 2, 0f) : S.mouse;
        public static string[] GetJoystickNames() => (string[])S.joysticks.Clone();
    }
}

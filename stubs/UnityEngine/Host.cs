// Stands in for the Unity player's own part (outside Unity's API): the host program and the tests drive the engine stand-in here.
//
// Prefabs: a prefab is a GameObject in no scene. It gets no messages, FindObjectOfType and GameObject.Find never see it, and
// Instantiate of it makes a scene object. Make one either with Host.CreatePrefab(name) (a root; children parented under it with
// SetParent join it) or with Host.BuildPrefab(() => { ... }), inside which every `new GameObject` is created in no scene.
// Scenes: Host.RegisterScene(name, build) in build order (index = registration order). A builder runs on the frame the scene
// loads; objects it creates belong to that scene, and their Awake/OnEnable run after it returns, in creation order.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Seconds of unscaled time per frame.</summary>
        public const float FrameTime = World.FrameSeconds;

        /// <summary>Destroys the whole world and starts a fresh one. dataRoot null: a fresh temporary folder.</summary>
        public static void Reset(string dataRoot = null) { s_Hovered = null; World.Reset(dataRoot); }
        public static string DataRoot => World.Current.dataRoot;

        // ---- scenes and assets ----
        public static void RegisterScene(string name, Action build) { World.Current.registeredScenes.Add(new KeyValuePair<string, Action>(name, build)); }
        public static IReadOnlyList<string> RegisteredScenes
        {
            get { var l = new List<string>(); foreach (var kv in World.Current.registeredScenes) l.Add(kv.Key); return l; }
        }
        /// <summary>The folder holding the JSON data assets (kept across Reset). Default: "Resources" beside the assemblies.</summary>
        public static string ResourcesRoot { get => World.s_ResourcesRoot; set => World.s_ResourcesRoot = value; }
        public static void RegisterPrefab(string resourcesPath, GameObject prefab)
        {
            World.Current.prefabs[(resourcesPath ?? "").Replace('\\', '/').Trim('/')] = prefab;
        }
        /// <summary>An asset the host made (a clip, a texture), loaded by Resources.Load at that path.</summary>
        public static void RegisterAsset(string resourcesPath, Object asset)
        {
            World.Current.assetCache[(resourcesPath ?? "").Replace('\\', '/').Trim('/')] = asset;
        }
        /// <summary>A new empty prefab root (a GameObject in no scene).</summary>
        public static GameObject CreatePrefab(string name)
        {
            var w = World.Current;
            w.prefabDepth++;
            try { return new GameObject(name); }
            finally { w.prefabDepth--; }
        }
        /// <summary>Runs build with every new GameObject created in no scene; returns what build returns.</summary>
        public static GameObject BuildPrefab(Func<GameObject> build)
        {
            var w = World.Current;
            w.prefabDepth++;
            try { return build(); }
            finally { w.prefabDepth--; }
        }
        public static bool IsPrefab(GameObject go) => go != null && go.m_Scene == null;
        public static Sprite Sprite(string name) => new Sprite { name = name ?? "", rect = new Rect(0, 0, 100, 100), pivot = new Vector2(50, 50) };
        public static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)Math.Round(seconds * 44100.0), 1, 44100, false);
        public static Texture2D Texture(string name, int width = 4, int height = 4) => new Texture2D(width, height) { name = name ?? "" };

        // ---- frames ----
        public static void LoadFirstScene() { SceneManager.LoadScene(0); Step(1); }
        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) World.Current.Step(); }
        /// <summary>Runs frames for that many seconds of unscaled time (seconds / 0.02 frames).</summary>
        public static void Run(float seconds) { Step((int)Math.Round(seconds / World.FrameSeconds)); }
        public static int FrameCount => World.Current.frameCount;
        /// <summary>Adds an action run on every fixed step after FixedUpdate (cleared by Reset).</summary>
        public static void AddFixedStepHook(Action hook) { World.Current.hostFixedHooks.Add(hook); }

        // ---- input ----
        /// <summary>The key is down on the next frame and held until released (a press and release between frames still gives one frame down).</summary>
        public static void PressKey(KeyCode key) { World.Current.input.Press(key); }
        public static void ReleaseKey(KeyCode key) { World.Current.input.Release(key); }
        public static bool IsHeld(KeyCode key) => World.Current.input.hostHeld.Contains(key);
        /// <summary>Sets an Input Manager axis (unknown names throw as Input.GetAxis does). 0 gives the axis back to its keys / the mouse.</summary>
        public static void SetAxis(string name, float value)
        {
            var a = World.Current.input.Axis(name, "Axis");
            World.Current.input.hostAxis[a.name] = value;
        }
        /// <summary>The names of the connected joysticks, one per slot (none until set).</summary>
        public static void SetJoysticks(params string[] names) { World.Current.input.joysticks = names; }
        /// <summary>Adds an Input Manager axis or button, optionally driven by keys.</summary>
        public static void DefineAxis(string name, KeyCode[] positive = null, KeyCode[] negative = null) { World.Current.input.Def(name, positive, negative); }
        /// <summary>Moves the mouse; the move shows on the next frame (Mouse X/Y give 0.1 per pixel for that frame).</summary>
        public static void SetMousePosition(Vector3 position) { World.Current.input.hostMouse = position; }
        /// <summary>Puts the headset's head at this pose in the tracking space (XR's InputTracking reports it).</summary>
        public static void SetHead(Vector3 position, Quaternion rotation)
        {
            XR.XRSettings.s.Value.head = position;
            XR.XRSettings.s.Value.headRotation = rotation;
        }
        public static void SetMouseButton(int button, bool down)
        {
            if (down) PressKey(KeyCode.Mouse0 + button); else ReleaseKey(KeyCode.Mouse0 + button);
        }

        // ---- UI ----
        /// <summary>What the EventSystem does for a left click on this object: pointer enter, down (select), up and click,
        /// each sent up the hierarchy to the first object with a handler. Returns false if the object is not active.</summary>
        public static bool Click(GameObject go)
        {
            if (go == null || !go.IsLive || !go.activeInHierarchy) return false;
            var es = EventSystem.current;
            var data = new PointerEventData(es)
            {
                button = PointerEventData.InputButton.Left, position = Input.mousePosition, pressPosition = Input.mousePosition,
                pointerCurrentRaycast = new RaycastResult { gameObject = go }, clickCount = 1, clickTime = Time.unscaledTime, eligibleForClick = true
            };
            data.pointerPressRaycast = data.pointerCurrentRaycast;
            MovePointer(go, data);
            data.pointerEnter = go;
            if (es != null)
            {
                var selectable = ExecuteEvents.GetEventHandler<ISelectHandler>(go);
                if (selectable != es.currentSelectedGameObject) es.SetSelectedGameObject(null, data);
            }
            var pressed = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            if (pressed == null) pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            data.pointerPress = pressed;
            data.rawPointerPress = go;
            ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
            var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            bool clicked = false;
            if (clickHandler != null && clickHandler == data.pointerPress)
                clicked = ExecuteEvents.Execute(clickHandler, data, ExecuteEvents.pointerClickHandler);
            return clicked || pressed != null;
        }
        /// <summary>What moving the pointer onto this object does: pointer exit up the hierarchy of the object left, pointer
        /// enter up the hierarchy of this one. Returns false if the object is not active.</summary>
        public static bool Hover(GameObject go)
        {
            if (go == null || !go.IsLive || !go.activeInHierarchy) return false;
            MovePointer(go, new PointerEventData(EventSystem.current) { position = Input.mousePosition });
            return true;
        }
        static void MovePointer(GameObject go, PointerEventData data)
        {
            if (s_Hovered != null && s_Hovered != go)
                for (var t = s_Hovered.transform; t != null; t = t.parent)
                {
                    if (go.transform.IsChildOf(t)) break;
                    ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerExitHandler);
                }
            if (s_Hovered != go)
            {
                for (var t = go.transform; t != null; t = t.parent)
                {
                    if (s_Hovered != null && s_Hovered.transform.IsChildOf(t)) break;
                    ExecuteEvents.Execute(t.gameObject, data, ExecuteEvents.pointerEnterHandler);
                    data.hovered.Add(t.gameObject);
                }
                s_Hovered = go;
            }
        }
        /// <summary>What dragging a Slider's handle to that value does: the pointer goes onto it, selects it and moves the
        /// value there. Returns false if the object has no active, interactable Slider.</summary>
        public static bool Slide(GameObject go, float value)
        {
            var slider = go != null && go.IsLive ? go.GetComponent<UI.Slider>() : null;
            if (slider == null || !slider.IsActive() || !slider.IsInteractable()) return false;
            Hover(go);
            slider.Select();
            slider.value = value;
            return true;
        }
        /// <summary>Click on the active object at that path or with that name.</summary>
        public static bool Click(string pathOrName) => Click(FindActive(pathOrName));
        internal static GameObject s_Hovered;

        /// <summary>The active GameObject at a path like "Canvas/Panel/Button" (or with that name) in the loaded scenes.</summary>
        public static GameObject FindActive(string pathOrName) => World.Current.FindGameObject(pathOrName);

        // ---- application ----
        public static bool QuitRequested => World.Current.quitRequested;
        public static void SendApplicationFocus(bool focus) { World.Current.Broadcast("OnApplicationFocus", focus, true); }
        public static void SendApplicationPause(bool pause) { World.Current.Broadcast("OnApplicationPause", pause, true); }
        /// <summary>Every line logged since Reset (Debug.Log, warnings, errors, exceptions with their stack).</summary>
        public static IReadOnlyList<string> Logs => World.Current.logs;
        /// <summary>Errors, exceptions and failed assertions logged since Reset.</summary>
        public static IReadOnlyList<string> Errors => World.Current.errors;
        /// <summary>Clips played with PlayOneShot on that source since it was created.</summary>
        public static IReadOnlyList<AudioClip> OneShots(AudioSource source) => source.m_OneShots;
    }
}

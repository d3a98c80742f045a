// Stands in for Unity's player loop: the one internal object holding all engine state, so Host.Reset is a fresh World.
//
// Seams for the other parts of the stand-in (all internal, same assembly):
//  - World.FixedStepHooks: engine modules (physics) add an Action run after FixedUpdate on every fixed step; kept across resets.
//  - World.ResetHooks: Actions run on Host.Reset, for modules that keep their own static state.
//  - World.FrameHooks: Actions run once a frame after Update, Invokes and coroutines, before LateUpdate (animation: OnAnimatorMove/IK);
//    kept across resets.
//  - World.Current.SendMessage(go, name, arg, hasArg, requireActive): sends a message by name to a GameObject's MonoBehaviours
//    (physics messages OnTriggerEnter/OnCollisionEnter... go through it; pass requireActive:false to reach disabled behaviours).
//  - Component.EngineAwake/EngineOnEnable/EngineOnDisable/EngineOnDestroy and Component.IsEnabledInternal: overridable by
//    built-in components (Collider, Renderer, Rigidbody...) to follow the lifecycle.
//  - World.Current.FindObjects(type, includeInactive, includeAssets): the scene search.
//  - Resources.Loaders: extra asset loaders (textures...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        public int handle;
        public string name = "";
        public string path = "";
        public int buildIndex = -1;
        public bool isLoaded;
        public bool unloaded;
        public readonly List<Transform> roots = new List<Transform>();
    }

    internal sealed class PendingLoad
    {
        public SceneData scene;
        public Action build;
        public LoadSceneMode mode;
        public AsyncOperation op;
    }

    internal sealed partial class World
    {
        // ---------- process-wide ----------
        static World s_Current;
        public static World Current { get { if (s_Current == null) s_Current = new World(null); return s_Current; } }
        [ThreadStatic] internal static GameObject s_ConstructingOwner;
        static int s_NextId;
        internal static int NextId() => ++s_NextId;
        internal static readonly List<Action> FixedStepHooks = new List<Action>();
        internal static readonly List<Action> ResetHooks = new List<Action>();
        internal static readonly List<Action> FrameHooks = new List<Action>();
        internal static string s_ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");

        internal static void Reset(string dataRoot)
        {
            if (s_Current != null) s_Current.KillEverything();
            s_Current = new World(dataRoot);
            // Every reset seeds Random with 0, so each run draws the same numbers; Unity picks a
            // random seed at startup unless a script sets one.
            Random.InitState(0);
            foreach (var h in ResetHooks.ToArray()) h();
        }

        // ---------- paths ----------
        public readonly string dataRoot, persistentDataPath, dataPath, streamingAssetsPath, temporaryCachePath;

        // ---------- objects ----------
        public readonly List<GameObject> gameObjects = new List<GameObject>();
        public readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        public readonly List<ScriptableObject> scriptableObjects = new List<ScriptableObject>();
        public readonly List<Object> otherObjects = new List<Object>();
        bool needCompact;

        // ---------- scenes ----------
        public readonly List<SceneData> scenes = new List<SceneData>();
        public readonly Dictionary<int, SceneData> scenesByHandle = new Dictionary<int, SceneData>();
        public SceneData activeScene;
        public readonly SceneData ddolScene;
        int nextHandle = 1;
        public readonly List<KeyValuePair<string, Action>> registeredScenes = new List<KeyValuePair<string, Action>>();
        public readonly List<PendingLoad> pendingLoads = new List<PendingLoad>();
        public UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public UnityEngine.Events.UnityAction<Scene> sceneUnloaded;
        public UnityEngine.Events.UnityAction<Scene, Scene> activeSceneChanged;
        public SceneData buildingScene;
        public int prefabDepth;
        public List<Component> deferred;

        // ---------- assets ----------
        public readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, Object> assetCache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        // ---------- time ----------
        public double time, unscaledTime, fixedTime, levelLoadTime;
        public float deltaTime, unscaledDeltaTime, timeScale = 1f, fixedDeltaTime = 0.02f, maximumDeltaTime = 0.3333333f;
        public int frameCount;
        public long fixedStepCount;
        public bool inFixedTimeStep;
        public const float FrameSeconds = 0.02f;

        // ---------- subsystems / misc state ----------
        public readonly CoroutineRunner Coroutines;
        public readonly InvokeRunner Invokes;
        public readonly InputState input = new InputState();
        public readonly List<Action> hostFixedHooks = new List<Action>();
        public readonly List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
        public Dictionary<string, object> prefs;
        public bool quitRequested;
        public bool cursorVisible = true;
        public CursorLockMode cursorLockState = CursorLockMode.None;
        public float listenerVolume = 1f;
        public UnityEngine.EventSystems.EventSystem currentEventSystem;
        public readonly List<string> logs = new List<string>();
        public readonly List<string> errors = new List<string>();

        World(string root)
        {
            // In Unity, persistentDataPath, dataPath, streamingAssetsPath and temporaryCachePath
            // come from the platform and the project. Here all four sit under one data root, which
            // is a fresh folder under the system temp directory when none is given, and the
            // constructor creates them at once.
            dataRoot = root ?? Path.Combine(Path.GetTempPath(), "unity-standin-" + Guid.NewGuid().ToString("N"));
            persistentDataPath = Path.Combine(dataRoot, "persistent");
            dataPath = Path.Combine(dataRoot, "Data");
            streamingAssetsPath = Path.Combine(dataPath, "StreamingAssets");
            temporaryCachePath = Path.Combine(dataRoot, "cache");
            foreach (var d in new[] { persistentDataPath, dataPath, streamingAssetsPath, temporaryCachePath }) Directory.CreateDirectory(d);
            Coroutines = new CoroutineRunner(this);
            Invokes = new InvokeRunner(this);
            ddolScene = new SceneData { handle = nextHandle++, name = "DontDestroyOnLoad", isLoaded = true };
            scenesByHandle[ddolScene.handle] = ddolScene;
            activeScene = NewScene("", -1);
            activeScene.isLoaded = true;
            scenes.Add(activeScene);
        }

        SceneData NewScene(string name, int buildIndex)
        {
            var sd = new SceneData { handle = nextHandle++, name = name, buildIndex = buildIndex, path = name.Length == 0 ? "" : "Assets/Scenes/" + name + ".unity" };
            scenesByHandle[sd.handle] = sd;
            return sd;
        }

        void KillEverything()
        {
            // The old world ends as a quitting player does: every scene goes, with OnDisable and
            // OnDestroy (scene singletons and their static flags are cleared that way).
            foreach (var sd in scenes.ToArray()) UnloadNow(sd);
            if (ddolScene != null) foreach (var t in ddolScene.roots.ToArray()) DestroyNow(t.m_GameObject);
            foreach (var go in gameObjects) { go.m_Destroyed = true; foreach (var c in go.m_Components) c.m_Destroyed = true; }
            foreach (var so in scriptableObjects) so.m_Destroyed = true;
            foreach (var o in otherObjects) o.m_Destroyed = true;
            foreach (var o in assetCache.Values) if (o != null) o.m_Destroyed = true;
        }

        // =====================================================================
        // objects and components
        // =====================================================================
        public void RegisterGameObject(GameObject go, bool rect)
        {
            var prev = s_ConstructingOwner; s_ConstructingOwner = go;
            try { go.m_Transform = rect ? new RectTransform() : new Transform(); }
            finally { s_ConstructingOwner = prev; }
            go.m_Transform.m_GameObject = go;
            go.m_Components.Add(go.m_Transform);
            var scene = buildingScene ?? (prefabDepth > 0 ? null : activeScene);
            go.m_Scene = scene;
            if (scene != null) scene.roots.Add(go.m_Transform);
            gameObjects.Add(go);
        }

        public void RegisterOther(Object o) { otherObjects.Add(o); }

        public Component AddComponent(GameObject go, Type type)
        {
            if (go == null || go.m_Destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
            if (type == null || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent asking for invalid type"); return null;
            }
            if (type == typeof(Transform)) return go.m_Transform;
            if (type == typeof(RectTransform)) return ReplaceWithRectTransform(go);
            if (type.IsAbstract || type.ContainsGenericParameters)
            {
                Debug.LogError("Cannot add component of type '" + type.Name + "' because it is abstract."); return null;
            }
            if (type.IsDefined(typeof(DisallowMultipleComponent), true))
                foreach (var c in go.m_Components)
                    if (!c.m_Destroyed && c.GetType() == type)
                    {
                        Debug.LogWarning("The component " + type.Name + " can't be added because " + go.name + " already contains the same component.");
                        return null;
                    }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (t != null && go.GetComponent(t) == null) AddComponent(go, t);
            return AddComponentRaw(go, type, true);
        }

        /// <summary>Creates and attaches a component; Awake/OnEnable follow unless deferred or in no scene.</summary>
        public Component AddComponentRaw(GameObject go, Type type, bool defaults)
        {
            var prev = s_ConstructingOwner; s_ConstructingOwner = go;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            finally { s_ConstructingOwner = prev; }
            c.m_GameObject = go;
            if (defaults) SerializedFields.ApplyDefaults(c, 0);
            go.m_Components.Add(c);
            if (c is MonoBehaviour mb) InsertBehaviour(mb);
            if (deferred != null) deferred.Add(c);
            else if (go.IsLive) RefreshComponent(c);
            return c;
        }

        RectTransform ReplaceWithRectTransform(GameObject go)
        {
            if (go.m_Transform is RectTransform existing) return existing;
            var old = go.m_Transform;
            var prev = s_ConstructingOwner; s_ConstructingOwner = go;
            RectTransform rt;
            try { rt = new RectTransform(); } finally { s_ConstructingOwner = prev; }
            rt.m_GameObject = go;
            rt.m_LocalPosition = old.m_LocalPosition; rt.m_LocalRotation = old.m_LocalRotation; rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            rt.m_Children = old.m_Children;
            foreach (var ch in rt.m_Children) ch.m_Parent = rt;
            var siblings = old.m_Parent != null ? old.m_Parent.m_Children : go.m_Scene?.roots;
            if (siblings != null) { int i = siblings.IndexOf(old); if (i >= 0) siblings[i] = rt; }
            go.m_Components[0] = rt;
            go.m_Transform = rt;
            old.m_Destroyed = true;
            return rt;
        }

        static readonly Dictionary<Type, int> s_Order = new Dictionary<Type, int>();
        internal static int ExecutionOrder(Type t)
        {
            lock (s_Order)
            {
                if (!s_Order.TryGetValue(t, out int o))
                {
                    var a = (DefaultExecutionOrder)Attribute.GetCustomAttribute(t, typeof(DefaultExecutionOrder), true);
                    o = a?.order ?? 0;
                    s_Order[t] = o;
                }
                return o;
            }
        }

        void InsertBehaviour(MonoBehaviour mb)
        {
            int order = ExecutionOrder(mb.GetType());
            int i = behaviours.Count;
            while (i > 0 && ExecutionOrder(behaviours[i - 1].GetType()) > order) i--;
            behaviours.Insert(i, mb);
        }

        // ---------- deferral (scene building, Instantiate) ----------
        public List<Component> BeginDefer() { var prev = deferred; deferred = new List<Component>(); return prev; }
        public void EndDefer(List<Component> prev)
        {
            var mine = deferred; deferred = prev;
            if (prev != null) prev.AddRange(mine);
            else Sweep(mine);
        }
        void Sweep(List<Component> list)
        {
            // Awake then OnEnable per component, in execution order then creation order, as on a scene load.
            var sorted = new List<Component>(list);
            var idx = new Dictionary<Component, int>();
            for (int i = 0; i < sorted.Count; i++) idx[sorted[i]] = i;
            sorted.Sort((a, b) =>
            {
                int oa = a is MonoBehaviour ? ExecutionOrder(a.GetType()) : 0, ob = b is MonoBehaviour ? ExecutionOrder(b.GetType()) : 0;
                return oa != ob ? oa.CompareTo(ob) : idx[a].CompareTo(idx[b]);
            });
            foreach (var c in sorted) RefreshComponent(c);
        }

        // ---------- lifecycle ----------
        /// <summary>Brings one component's Awake/OnEnable/OnDisable state in line with its object's state. Idempotent.</summary>
        public void RefreshComponent(Component c)
        {
            if (c.m_Destroyed || deferred != null) return;
            var go = c.m_GameObject;
            if (go == null || !go.IsLive) return;
            bool active = go.activeInHierarchy;
            if (active && !c.m_Awoken)
            {
                c.m_Awoken = true;
                c.EngineAwake();
                if (c is MonoBehaviour) Send(c, "Awake");
                if (c.m_Destroyed) return;
                active = go.activeInHierarchy;
            }
            bool want = active && c.m_Awoken && c.IsEnabledInternal;
            if (want && !c.m_EnableSent)
            {
                c.m_EnableSent = true;
                c.EngineOnEnable();
                if (c is MonoBehaviour) Send(c, "OnEnable");
            }
            else if (!want && c.m_EnableSent)
            {
                c.m_EnableSent = false;
                c.EngineOnDisable();
                if (c is MonoBehaviour) Send(c, "OnDisable");
            }
        }

        public void OnActivationChanged(GameObject go)
        {
            if (deferred != null || !go.IsLive) return;
            RefreshTree(go);
        }
        void RefreshTree(GameObject go)
        {
            if (go.m_Destroyed) return;
            foreach (var c in go.m_Components.ToArray()) RefreshComponent(c);
            if (!go.activeInHierarchy) Coroutines.StopAllOnObject(go);
            foreach (var ch in go.m_Transform.m_Children.ToArray()) RefreshTree(ch.m_GameObject);
        }
        public void OnEnabledChanged(Behaviour b) { RefreshComponent(b); }

        // ---------- hierarchy ----------
        public void Reparent(Transform t, Transform newParent)
        {
            var go = t.m_GameObject;
            var oldScene = go.m_Scene;
            bool wasActive = go.activeInHierarchy;
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t); else oldScene?.roots.Remove(t);
            t.m_Parent = newParent;
            if (newParent != null)
            {
                newParent.m_Children.Add(t);
                SetSceneRecursive(t, newParent.m_GameObject.m_Scene);
            }
            else if (go.m_Scene != null) go.m_Scene.roots.Add(t);
            bool becameLive = oldScene == null && go.m_Scene != null;
            if (becameLive || wasActive != go.activeInHierarchy) OnActivationChanged(go);
        }
        static void SetSceneRecursive(Transform t, SceneData sd)
        {
            t.m_GameObject.m_Scene = sd;
            foreach (var c in t.m_Children) SetSceneRecursive(c, sd);
        }
        public void MakeDontDestroyOnLoad(GameObject go)
        {
            if (go.m_Transform.m_Parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            if (!go.IsLive || go.m_Scene == ddolScene) return;
            go.m_Scene.roots.Remove(go.m_Transform);
            SetSceneRecursive(go.m_Transform, ddolScene);
            ddolScene.roots.Add(go.m_Transform);
        }

        // ---------- searches ----------
        public IEnumerable<GameObject> LiveGameObjects()
        {
            for (int i = 0; i < gameObjects.Count; i++) { var go = gameObjects[i]; if (go.IsLive) yield return go; }
        }
        public IEnumerable<Object> FindObjects(Type type, bool includeInactive, bool includeAssets)
        {
            if (type == null) yield break;
            bool wantGo = type.IsAssignableFrom(typeof(GameObject));
            bool wantComp = type.IsInterface || typeof(Component).IsAssignableFrom(type) || type == typeof(Object);
            for (int i = 0; i < gameObjects.Count; i++)
            {
                var go = gameObjects[i];
                if (go.m_Destroyed || !(includeAssets || go.IsLive)) continue;
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (wantGo) yield return go;
                if (wantComp)
                    foreach (var c in go.m_Components.ToArray())
                        if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
            }
            if (type.IsInterface || type.IsAssignableFrom(typeof(ScriptableObject)) || typeof(ScriptableObject).IsAssignableFrom(type))
                foreach (var so in scriptableObjects.ToArray())
                    if (!so.m_Destroyed && type.IsInstanceOfType(so)) yield return so;
            if (includeAssets && !wantComp && !wantGo)
                foreach (var o in otherObjects.ToArray())
                    if (!o.m_Destroyed && type.IsInstanceOfType(o)) yield return o;
        }
        public GameObject FindGameObject(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            var segs = name.Trim('/').Split('/');
            foreach (var go in LiveGameObjects())
            {
                if (!go.activeInHierarchy) continue;
                Transform t = go.m_Transform; bool ok = true;
                for (int i = segs.Length - 1; i >= 0; i--)
                {
                    if (t == null || t.m_GameObject.m_Name != segs[i]) { ok = false; break; }
                    t = t.m_Parent;
                }
                if (ok && (!rooted || t == null)) return go;
            }
            return null;
        }

        // ---------- destroy ----------
        public void ScheduleDestroy(Object obj, float t)
        {
            if (obj is Transform && !(obj.m_Destroyed))
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return;
            }
            pendingDestroys.Add(new KeyValuePair<Object, double>(obj, time + Math.Max(0f, t)));
        }
        public void DestroyNow(Object obj)
        {
            if (obj == null || obj.m_Destroyed) return;
            needCompact = true;
            switch (obj)
            {
                case GameObject go: DestroyGameObject(go); break;
                case Transform _: Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); break;
                case Component c: DestroyComponent(c); break;
                case ScriptableObject so:
                    if (so.m_EnableSent) { so.m_EnableSent = false; Send(so, "OnDisable"); }
                    Send(so, "OnDestroy");
                    so.m_Destroyed = true;
                    break;
                default: obj.m_Destroyed = true; break;
            }
        }
        void DestroyGameObject(GameObject root)
        {
            var list = new List<GameObject>();
            Collect(root, list);
            foreach (var g in list)
                foreach (var c in g.m_Components.ToArray())
                    if (c.m_EnableSent && !c.m_Destroyed)
                    {
                        c.m_EnableSent = false; c.EngineOnDisable();
                        if (c is MonoBehaviour) Send(c, "OnDisable");
                    }
            foreach (var g in list)
                foreach (var c in g.m_Components.ToArray())
                    if (c.m_Awoken && !c.m_Destroyed)
                    {
                        c.m_Awoken = false; c.EngineOnDestroy();
                        if (c is MonoBehaviour) Send(c, "OnDestroy");
                    }
            foreach (var g in list)
            {
                g.m_Destroyed = true;
                foreach (var c in g.m_Components) { c.m_Destroyed = true; if (c is MonoBehaviour mb) Invokes.Cancel(mb, null); }
                Coroutines.StopAllOnObject(g);
            }
            var t = root.m_Transform;
            if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t); else root.m_Scene?.roots.Remove(t);
            if (currentEventSystem != null && !currentEventSystem.m_Destroyed) currentEventSystem.OnObjectDestroyed(root);
        }
        static void Collect(GameObject g, List<GameObject> into)
        {
            into.Add(g);
            foreach (var ch in g.m_Transform.m_Children) Collect(ch.m_GameObject, into);
        }
        void DestroyComponent(Component c)
        {
            if (c.m_EnableSent) { c.m_EnableSent = false; c.EngineOnDisable(); if (c is MonoBehaviour) Send(c, "OnDisable"); }
            if (c.m_Awoken) { c.m_Awoken = false; c.EngineOnDestroy(); if (c is MonoBehaviour) Send(c, "OnDestroy"); }
            c.m_Destroyed = true;
            c.m_GameObject?.m_Components.Remove(c);
            if (c is MonoBehaviour mb) { Coroutines.StopAll(mb); Invokes.Cancel(mb, null); }
        }
        void ProcessDestroys()
        {
            if (pendingDestroys.Count == 0) return;
            var due = new List<Object>();
            for (int i = 0; i < pendingDestroys.Count; i++)
                if (time + 1e-6 >= pendingDestroys[i].Value) { due.Add(pendingDestroys[i].Key); pendingDestroys.RemoveAt(i); i--; }
            foreach (var o in due) DestroyNow(o);
        }
        void Compact()
        {
            if (!needCompact) return;
            needCompact = false;
            gameObjects.RemoveAll(g => g.m_Destroyed);
            behaviours.RemoveAll(b => b.m_Destroyed);
            scriptableObjects.RemoveAll(s => s.m_Destroyed);
            otherObjects.RemoveAll(s => s.m_Destroyed);
        }

        // =====================================================================
        // messages
        // =====================================================================
        /// <summary>Calls a message method (any visibility, found on the class or its bases) if the object has it.</summary>
        public bool Send(Object target, string name, object arg = null, bool hasArg = false)
        {
            var m = MessageCache.FindMethod(target.GetType(), name, hasArg ? 1 : 0, false);
            if (m == null) return false;
            Call(target, m, hasArg ? arg : null);
            return true;
        }
        public object Call(Object target, MethodInfo m, object arg)
        {
            object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
            object r = null;
            try { r = m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            catch (ArgumentException e) { Debug.LogException(e); return null; }
            if (r is System.Collections.IEnumerator en && target is MonoBehaviour mb && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy)
                Coroutines.Start(mb, en, null);
            return r;
        }
        /// <summary>Sends a message to every MonoBehaviour on the object (disabled ones too, as Unity does).</summary>
        public bool SendMessage(GameObject go, string name, object arg, bool hasArg, bool requireActive = true)
        {
            if (go == null || go.m_Destroyed || (requireActive && !go.activeInHierarchy)) return false;
            bool any = false;
            foreach (var c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed)
                {
                    var m = MessageCache.FindMethod(mb.GetType(), name, hasArg ? 1 : 0, false);
                    if (m == null) continue;
                    any = true;
                    Call(mb, m, arg);
                }
            return any;
        }
        public void Broadcast(string name, object arg = null, bool hasArg = false)
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Awoken && mb.m_GameObject.IsLive) Send(mb, name, arg, hasArg);
        }

        MonoBehaviour[] buffer = new MonoBehaviour[64];
        int Snapshot()
        {
            if (buffer.Length < behaviours.Count) buffer = new MonoBehaviour[behaviours.Count * 2];
            behaviours.CopyTo(buffer);
            return behaviours.Count;
        }
        void RunStart()
        {
            int n = Snapshot();
            var snap = (MonoBehaviour[])buffer.Clone();
            for (int i = 0; i < n; i++)
            {
                var mb = snap[i];
                if (mb.m_Destroyed || mb.m_Started || !mb.m_EnableSent) continue;
                mb.m_Started = true;
                Send(mb, "Start");
            }
        }
        void RunMessage(string name)
        {
            int n = Snapshot();
            var snap = (MonoBehaviour[])buffer.Clone();
            for (int i = 0; i < n; i++)
            {
                var mb = snap[i];
                if (mb.m_Destroyed || !mb.m_Started || !mb.m_EnableSent) continue;
                var m = MessageCache.FindMethod(mb.GetType(), name, 0, false);
                if (m != null) Call(mb, m, null);
            }
        }

        // =====================================================================
        // the frame
        // =====================================================================
        public void Step()
        {
            frameCount++;
            // Every frame advances a fixed 0.02 seconds of unscaled time whatever real time has
            // passed, whereas Unity measures the real time between frames. Step does not cap
            // deltaTime by maximumDeltaTime as Unity does. For example, timeScale 20 gives a
            // deltaTime of 0.4 here, above the 0.3333333 cap.
            unscaledDeltaTime = FrameSeconds;
            unscaledTime += FrameSeconds;
            deltaTime = FrameSeconds * timeScale;
            time += deltaTime;
            ProcessSceneLoads();
            input.BeginFrame();
            RunStart();
            int steps = 0;
            // Fixed-step catch-up stops after 50 steps in a frame, and the lost time is then
            // dropped by setting fixedTime to time. Unity bounds catch-up through maximumDeltaTime
            // instead, which this loop never reads.
            while (fixedDeltaTime > 0f && fixedTime + fixedDeltaTime <= time + 1e-6 && steps < 50)
            {
                steps++;
                fixedTime += fixedDeltaTime;
                fixedStepCount++;
                inFixedTimeStep = true;
                try
                {
                    RunMessage("FixedUpdate");
                    foreach (var h in FixedStepHooks.ToArray()) Guard(h);
                    foreach (var h in hostFixedHooks.ToArray()) Guard(h);
                    Coroutines.Run(CoroutinePhase.Fixed);
                }
                finally { inFixedTimeStep = false; }
            }
            if (steps == 50) fixedTime = time;
            RunStart();
            RunMessage("Update");
            Invokes.Run();
            Coroutines.Run(CoroutinePhase.Normal);
            foreach (var h in FrameHooks.ToArray()) Guard(h);
            RunMessage("LateUpdate");
            Coroutines.Run(CoroutinePhase.EndOfFrame);
            ProcessDestroys();
            Coroutines.Compact();
            Compact();
        }
        static void Guard(Action a) { try { a(); } catch (Exception e) { Debug.LogException(e); } }

        // =====================================================================
        // scenes
        // =====================================================================
        public int FindRegistered(string name)
        {
            for (int i = 0; i < registeredScenes.Count; i++) if (registeredScenes[i].Key == name) return i;
            // also accept a path such as "Assets/Scenes/menu.unity"
            string n = Path.GetFileNameWithoutExtension(name ?? "");
            for (int i = 0; i < registeredScenes.Count; i++) if (registeredScenes[i].Key == n) return i;
            return -1;
        }
        public AsyncOperation RequestLoad(int buildIndex, string requestedName, LoadSceneMode mode)
        {
            if (buildIndex < 0 || buildIndex >= registeredScenes.Count)
            {
                if (requestedName != null)
                    Debug.LogError("Scene '" + requestedName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.\nTo add a scene to the build settings use the menu File->Build Settings...");
                else
                    Debug.LogError("Scene with build index: " + buildIndex + " couldn't be loaded because it has not been added to the build settings.\nTo add a scene to the build settings use the menu File->Build Settings...");
                var failed = new AsyncOperation(); failed.SetDone(); return failed;
            }
            var entry = registeredScenes[buildIndex];
            var sd = NewScene(entry.Key, buildIndex);
            scenes.Add(sd);
            var op = new AsyncOperation();
            pendingLoads.Add(new PendingLoad { scene = sd, build = entry.Value, mode = mode, op = op });
            return op;
        }
        void ProcessSceneLoads()
        {
            while (pendingLoads.Count > 0)
            {
                var p = pendingLoads[0];
                if (!p.op.allowSceneActivation) { p.op.m_Progress = 0.9f; break; }
                pendingLoads.RemoveAt(0);
                DoLoad(p);
            }
        }
        void DoLoad(PendingLoad p)
        {
            if (p.scene.unloaded) { p.op.SetDone(); return; }
            if (p.mode == LoadSceneMode.Single)
            {
                foreach (var sd in scenes.ToArray())
                    if (sd != p.scene && !IsPending(sd)) UnloadNow(sd);
                var old = activeScene;
                activeScene = p.scene;
                levelLoadTime = time;
                activeSceneChanged?.Invoke(new Scene(old), new Scene(activeScene));
            }
            buildingScene = p.scene;
            var prev = BeginDefer();
            try { p.build?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { buildingScene = null; }
            p.scene.isLoaded = true;
            EndDefer(prev);
            p.op.SetDone();
            try { sceneLoaded?.Invoke(new Scene(p.scene), p.mode); }
            catch (Exception e) { Debug.LogException(e); }
        }
        bool IsPending(SceneData sd) { foreach (var p in pendingLoads) if (p.scene == sd) return true; return false; }
        public void UnloadNow(SceneData sd)
        {
            if (sd == null || sd.unloaded || sd == ddolScene) return;
            foreach (var t in sd.roots.ToArray()) DestroyNow(t.m_GameObject);
            foreach (var go in gameObjects.ToArray()) if (go.m_Scene == sd) DestroyNow(go);
            sd.isLoaded = false;
            sd.unloaded = true;
            scenes.Remove(sd);
            pendingLoads.RemoveAll(p => p.scene == sd);
            if (activeScene == sd) activeScene = scenes.Count > 0 ? scenes[0] : null;
            try { sceneUnloaded?.Invoke(new Scene(sd)); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}

namespace UnityEngine
{
    internal sealed partial class World
    {
    }
}

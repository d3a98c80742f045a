// Stands in for Unity's UnityEngine.SceneManagement: scenes are made by builders the host registered, in build order.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }
    public enum UnloadSceneOptions { None = 0, UnloadAllEmbeddedSceneObjects = 1 }

    public struct LoadSceneParameters
    {
        public LoadSceneMode loadSceneMode;
        public LoadSceneParameters(LoadSceneMode mode) { loadSceneMode = mode; }
    }

    public struct Scene : IEquatable<Scene>
    {
        readonly int m_Handle;
        internal Scene(SceneData sd) { m_Handle = sd?.handle ?? 0; }
        internal SceneData Data => m_Handle != 0 && World.Current.scenesByHandle.TryGetValue(m_Handle, out var sd) ? sd : null;
        public int handle => m_Handle;
        public string name => Data?.name;
        public string path => Data?.path;
        public int buildIndex => Data?.buildIndex ?? -1;
        public bool isLoaded => Data != null && Data.isLoaded && !Data.unloaded;
        public bool isDirty => false;
        public int rootCount => Data?.roots.Count ?? 0;
        public bool IsValid() => Data != null && !Data.unloaded;
        public GameObject[] GetRootGameObjects()
        {
            var sd = Data;
            if (sd == null || !sd.isLoaded) return new GameObject[0];
            var l = new List<GameObject>();
            foreach (var t in sd.roots) if (!t.m_GameObject.m_Destroyed) l.Add(t.m_GameObject);
            return l.ToArray();
        }
        public void GetRootGameObjects(List<GameObject> rootGameObjects) { rootGameObjects.Clear(); rootGameObjects.AddRange(GetRootGameObjects()); }
        public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
        public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
        public override bool Equals(object o) => o is Scene s && s.m_Handle == m_Handle;
        public bool Equals(Scene o) => o.m_Handle == m_Handle;
        public override int GetHashCode() => m_Handle;
        public override string ToString() => name ?? "";
    }

    public class SceneManager
    {
        static World W => World.Current;
        public static int sceneCount => W.scenes.Count;
        public static int sceneCountInBuildSettings => W.registeredScenes.Count;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded { add { W.sceneLoaded += value; } remove { W.sceneLoaded -= value; } }
        public static event UnityAction<Scene> sceneUnloaded { add { W.sceneUnloaded += value; } remove { W.sceneUnloaded -= value; } }
        public static event UnityAction<Scene, Scene> activeSceneChanged { add { W.activeSceneChanged += value; } remove { W.activeSceneChanged -= value; } }

        public static Scene GetActiveScene() => new Scene(W.activeScene);
        public static bool SetActiveScene(Scene scene)
        {
            var sd = scene.Data;
            if (sd == null || !sd.isLoaded || sd.unloaded || sd == W.ddolScene) throw new ArgumentException("SceneManager.SetActiveScene failed; scene '" + scene.name + "' is not loaded and therefore cannot be set active");
            var old = W.activeScene;
            W.activeScene = sd;
            if (old != sd) W.activeSceneChanged?.Invoke(new Scene(old), scene);
            return true;
        }
        public static Scene GetSceneAt(int index)
        {
            if (index < 0 || index >= W.scenes.Count) throw new ArgumentException("Invalid index specified: " + index);
            return new Scene(W.scenes[index]);
        }
        public static Scene GetSceneByName(string name)
        {
            foreach (var sd in W.scenes) if (sd.name == name || sd.path == name) return new Scene(sd);
            return default;
        }
        public static Scene GetSceneByPath(string scenePath) => GetSceneByName(scenePath);
        public static Scene GetSceneByBuildIndex(int buildIndex)
        {
            foreach (var sd in W.scenes) if (sd.buildIndex == buildIndex) return new Scene(sd);
            return default;
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { W.RequestLoad(W.FindRegistered(sceneName), sceneName ?? "", mode); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { W.RequestLoad(sceneBuildIndex, null, mode); }
        public static Scene LoadScene(string sceneName, LoadSceneParameters parameters)
        {
            LoadScene(sceneName, parameters.loadSceneMode);
            return W.scenes.Count > 0 ? new Scene(W.scenes[W.scenes.Count - 1]) : default;
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => W.RequestLoad(W.FindRegistered(sceneName), sceneName ?? "", mode);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) => W.RequestLoad(sceneBuildIndex, null, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneParameters parameters) => LoadSceneAsync(sceneName, parameters.loadSceneMode);

        public static AsyncOperation UnloadSceneAsync(string sceneName) => Unload(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex) => Unload(GetSceneByBuildIndex(sceneBuildIndex));
        public static AsyncOperation UnloadSceneAsync(Scene scene) => Unload(scene);
        public static AsyncOperation UnloadSceneAsync(Scene scene, UnloadSceneOptions options) => Unload(scene);
        [Obsolete] public static bool UnloadScene(string sceneName) { return Unload(GetSceneByName(sceneName)) != null; }
        [Obsolete] public static bool UnloadScene(Scene scene) { return Unload(scene) != null; }
        static AsyncOperation Unload(Scene scene)
        {
            var sd = scene.Data;
            if (sd == null || sd.unloaded) throw new ArgumentException("Scene to unload is invalid");
            if (W.scenes.Count <= 1 && W.scenes.Contains(sd)) { Debug.LogWarning("Unloading the last loaded scene " + sd.name + ", is not supported."); return null; }
            W.UnloadNow(sd);
            var op = new AsyncOperation(); op.SetDone(); return op;
        }
        public static Scene CreateScene(string sceneName)
        {
            var sd = W.CreateEmptyScene(sceneName);
            return new Scene(sd);
        }
        public static void MoveGameObjectToScene(GameObject go, Scene scene)
        {
            if (go == null || scene.Data == null) throw new ArgumentException("Invalid GameObject or Scene");
            W.MoveToScene(go, scene.Data);
        }
    }
}

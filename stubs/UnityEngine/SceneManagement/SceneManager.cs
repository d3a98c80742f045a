// Stands in for Unity's UnityEngine.SceneManagement: scenes are made by builders the host registered, in build order.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene : IEquatable<Scene>
    {
        readonly int m_Handle;
        internal Scene(SceneData sd) { m_Handle = sd?.handle ?? 0; }
        internal SceneData Data => m_Handle != 0 && World.Current.scenesByHandle.TryGetValue(m_Handle, out var sd) ? sd : null;
        public string name => Data?.name;
        public int buildIndex => Data?.buildIndex ?? -1;
        public bool isLoaded => Data != null && Data.isLoaded && !Data.unloaded;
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
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded { add { W.sceneLoaded += value; } remove { W.sceneLoaded -= value; } }

        public static Scene GetActiveScene() => new Scene(W.activeScene);
        public static Scene GetSceneByName(string name)
        {
            foreach (var sd in W.scenes) if (sd.name == name || sd.path == name) return new Scene(sd);
            return default;
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { W.RequestLoad(W.FindRegistered(sceneName), sceneName ?? "", mode); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { W.RequestLoad(sceneBuildIndex, null, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => W.RequestLoad(W.FindRegistered(sceneName), sceneName ?? "", mode);
    }
}

// Stands in for Unity's UnityEngine.Application and LogType.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public class Application
    {
        static World W => World.Current;
        public static string persistentDataPath => W.persistentDataPath;
        public static string streamingAssetsPath => W.streamingAssetsPath;

        public static void Quit() { Quit(0); }
        public static void Quit(int exitCode)
        {
            if (W.quitRequested) return;
            W.quitRequested = true;
            W.Broadcast("OnApplicationQuit");
        }
        /// <summary>
        /// Only logs the URL here. Unity opens it with the system's handler, such as a browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        [Obsolete("Use SceneManager.GetActiveScene().name")] public static string loadedLevelName => SceneManager.GetActiveScene().name;
        [Obsolete("Use SceneManager.GetActiveScene().buildIndex")] public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
    }
}

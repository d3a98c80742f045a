// Stands in for Unity's UnityEngine.Application, RuntimePlatform and SystemLanguage.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, PS4 = 25, XboxOne = 27, Switch = 32
    }
    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
        English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Icelandic = 19,
        Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27,
        Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35,
        Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42, Hungarian = 18
    }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public class Application
    {
        static World W => World.Current;
        public static string persistentDataPath => W.persistentDataPath;
        public static string dataPath => W.dataPath;
        public static string streamingAssetsPath => W.streamingAssetsPath;
        public static string temporaryCachePath => W.temporaryCachePath;
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isFocused => true;
        public static bool isMobilePlatform => false;
        public static bool isBatchMode => true;
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
        public static string version => "1.0";
        public static string unityVersion => "2018.4.0f1";
        public static string productName => "Game";
        public static string companyName => "";
        public static string identifier => "com.game.game";
        public static int targetFrameRate { get => W.targetFrameRate; set => W.targetFrameRate = value; }
        public static bool runInBackground { get => W.runInBackground; set => W.runInBackground = value; }

        public static void Quit() { Quit(0); }
        public static void Quit(int exitCode)
        {
            if (W.quitRequested) return;
            W.quitRequested = true;
            W.Broadcast("OnApplicationQuit");
        }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        [Obsolete("Use SceneManager.GetActiveScene().name")] public static string loadedLevelName => SceneManager.GetActiveScene().name;
        [Obsolete("Use SceneManager.GetActiveScene().buildIndex")] public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        [Obsolete("Use SceneManager.sceneCountInBuildSettings")] public static int levelCount => SceneManager.sceneCountInBuildSettings;
        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevelAdditive(int index) { SceneManager.LoadScene(index, LoadSceneMode.Additive); }
        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevelAdditive(string name) { SceneManager.LoadScene(name, LoadSceneMode.Additive); }
        [Obsolete("Use SceneManager.LoadSceneAsync")] public static AsyncOperation LoadLevelAsync(int index) => SceneManager.LoadSceneAsync(index);
        [Obsolete("Use SceneManager.LoadSceneAsync")] public static AsyncOperation LoadLevelAsync(string name) => SceneManager.LoadSceneAsync(name);
        [Obsolete] public static bool isLoadingLevel => W.pendingLoads.Count > 0;
        [Obsolete] public static bool CanStreamedLevelBeLoaded(string levelName) => W.FindRegistered(levelName) >= 0;
        [Obsolete] public static bool CanStreamedLevelBeLoaded(int levelIndex) => levelIndex >= 0 && levelIndex < W.registeredScenes.Count;
    }
}

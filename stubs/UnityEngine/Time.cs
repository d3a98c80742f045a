// Stands in for Unity's UnityEngine.Time: frames of 0.02 s of unscaled time.
namespace UnityEngine
{
    public class Time
    {
        static World W => World.Current;
        public static float time => (float)(W.inFixedTimeStep ? W.fixedTime : W.time);
        public static float deltaTime => W.inFixedTimeStep ? W.fixedDeltaTime : W.deltaTime;
        public static float unscaledTime => (float)W.unscaledTime;
        public static float unscaledDeltaTime => W.unscaledDeltaTime;
        public static float fixedDeltaTime { get => W.fixedDeltaTime; set => W.fixedDeltaTime = value < 0.0001f ? 0.0001f : value; }
        public static float timeScale
        {
            get => W.timeScale;
            set
            {
                if (value < 0f) { Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); return; }
                W.timeScale = value;
            }
        }
        public static int frameCount => W.frameCount;
        /// <summary>
        /// Unity reads the wall clock here; this stub returns the simulated unscaled time instead.
        /// </summary>
        public static float realtimeSinceStartup => (float)W.unscaledTime;
    }
}

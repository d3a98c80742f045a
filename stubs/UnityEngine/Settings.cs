// Stands in for Unity's QualitySettings, Screen, Resolution and RenderSettings. They hold values (fresh for each world,
// so Host.Reset starts from the defaults) and return them. QualitySettings has Unity's six default levels; choosing a
// level applies that level's settings, as in Unity.
using System;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum AnisotropicFiltering { Disable = 0, Enable = 1, ForceEnable = 2 }
    public enum ShadowProjection { CloseFit = 0, StableFit = 1 }
    public enum SkinWeights { None = 0, OneBone = 1, TwoBones = 2, FourBones = 4, Unlimited = 255 }
    public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }
    public enum ShadowResolution { Low = 0, Medium = 1, High = 2, VeryHigh = 3 }
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    /// <summary>Keeps one state object per world, so a reset world starts from defaults.</summary>
    internal sealed class PerWorld<T> where T : new()
    {
        T m_Value; World m_Owner;
        public T Value { get { var w = World.Current; if (!ReferenceEquals(m_Owner, w)) { m_Owner = w; m_Value = new T(); } return m_Value; } }
    }

    public sealed class QualitySettings
    {
        sealed class Level
        {
            public string name;
            public int pixelLightCount, masterTextureLimit, antiAliasing, vSyncCount, shadowCascades;
            public AnisotropicFiltering anisotropicFiltering;
            public ShadowQuality shadows;
            public ShadowResolution shadowResolution;
            public ShadowProjection shadowProjection = ShadowProjection.StableFit;
            public float shadowDistance, lodBias;
            public SkinWeights skinWeights;
            public bool softParticles;
            public Level Copy() => (Level)MemberwiseClone();
        }
        static Level[] Defaults() => new[]
        {
            new Level { name = "Very Low", pixelLightCount = 0, masterTextureLimit = 1, anisotropicFiltering = AnisotropicFiltering.Disable, shadows = ShadowQuality.Disable, shadowResolution = ShadowResolution.Low, shadowDistance = 15f, shadowCascades = 1, skinWeights = SkinWeights.OneBone, vSyncCount = 0, lodBias = 0.3f },
            new Level { name = "Low", pixelLightCount = 0, anisotropicFiltering = AnisotropicFiltering.Disable, shadows = ShadowQuality.Disable, shadowResolution = ShadowResolution.Low, shadowDistance = 20f, shadowCascades = 1, skinWeights = SkinWeights.TwoBones, vSyncCount = 0, lodBias = 0.4f },
            new Level { name = "Medium", pixelLightCount = 1, anisotropicFiltering = AnisotropicFiltering.Enable, shadows = ShadowQuality.HardOnly, shadowResolution = ShadowResolution.Low, shadowDistance = 20f, shadowCascades = 1, skinWeights = SkinWeights.TwoBones, vSyncCount = 1, lodBias = 0.7f },
            new Level { name = "High", pixelLightCount = 2, anisotropicFiltering = AnisotropicFiltering.Enable, shadows = ShadowQuality.All, shadowResolution = ShadowResolution.Medium, shadowDistance = 40f, shadowCascades = 2, skinWeights = SkinWeights.TwoBones, vSyncCount = 1, lodBias = 1f, softParticles = true },
            new Level { name = "Very High", pixelLightCount = 3, anisotropicFiltering = AnisotropicFiltering.ForceEnable, antiAliasing = 2, shadows = ShadowQuality.All, shadowResolution = ShadowResolution.High, shadowDistance = 70f, shadowCascades = 2, skinWeights = SkinWeights.FourBones, vSyncCount = 1, lodBias = 1.5f, softParticles = true },
            new Level { name = "Ultra", pixelLightCount = 4, anisotropicFiltering = AnisotropicFiltering.ForceEnable, antiAliasing = 2, shadows = ShadowQuality.All, shadowResolution = ShadowResolution.VeryHigh, shadowDistance = 150f, shadowCascades = 4, skinWeights = SkinWeights.FourBones, vSyncCount = 1, lodBias = 2f, softParticles = true },
        };
        sealed class State
        {
            public readonly Level[] levels = Defaults();
            public int index = 5;
            public Level cur;
            public State() { cur = levels[index].Copy(); }
        }
        static readonly PerWorld<State> s = new PerWorld<State>();
        static Level Cur => s.Value.cur;

        /// <summary>A new array each call, as in Unity.</summary>
        public static string[] names { get { var l = s.Value.levels; var a = new string[l.Length]; for (int i = 0; i < a.Length; i++) a[i] = l[i].name; return a; } }
        public static int GetQualityLevel() => s.Value.index;
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
            var st = s.Value;
            if (index < 0 || index >= st.levels.Length) return;
            st.index = index; st.cur = st.levels[index].Copy();
        }
        public static void IncreaseLevel(bool applyExpensiveChanges = false) { SetQualityLevel(Math.Min(s.Value.index + 1, s.Value.levels.Length - 1)); }
        public static void DecreaseLevel(bool applyExpensiveChanges = false) { SetQualityLevel(Math.Max(s.Value.index - 1, 0)); }

        public static int pixelLightCount { get => Cur.pixelLightCount; set => Cur.pixelLightCount = Math.Max(0, value); }
        public static int masterTextureLimit { get => Cur.masterTextureLimit; set => Cur.masterTextureLimit = value; }
        public static int globalTextureMipmapLimit { get => Cur.masterTextureLimit; set => Cur.masterTextureLimit = value; }
        public static AnisotropicFiltering anisotropicFiltering { get => Cur.anisotropicFiltering; set => Cur.anisotropicFiltering = value; }
        public static int antiAliasing { get => Cur.antiAliasing; set => Cur.antiAliasing = value; }
        public static int vSyncCount { get => Cur.vSyncCount; set => Cur.vSyncCount = Mathf.Clamp(value, 0, 4); }
        public static ShadowQuality shadows { get => Cur.shadows; set => Cur.shadows = value; }
        public static ShadowResolution shadowResolution { get => Cur.shadowResolution; set => Cur.shadowResolution = value; }
        public static ShadowProjection shadowProjection { get => Cur.shadowProjection; set => Cur.shadowProjection = value; }
        public static float shadowDistance { get => Cur.shadowDistance; set => Cur.shadowDistance = Math.Max(0f, value); }
        public static int shadowCascades { get => Cur.shadowCascades; set => Cur.shadowCascades = value; }
        public static SkinWeights skinWeights { get => Cur.skinWeights; set => Cur.skinWeights = value; }
        [Obsolete] public static BlendWeights blendWeights { get => (BlendWeights)Cur.skinWeights; set => Cur.skinWeights = (SkinWeights)value; }
        public static float lodBias { get => Cur.lodBias; set => Cur.lodBias = value; }
        public static bool softParticles { get => Cur.softParticles; set => Cur.softParticles = value; }
        public static bool realtimeReflectionProbes { get; set; } = true;
        public static bool billboardsFaceCameraPosition { get; set; } = true;
        public static int maximumLODLevel { get; set; }
        public static int particleRaycastBudget { get; set; } = 4096;
        public static float shadowCascade2Split { get; set; } = 1f / 3f;
        public static Vector3 shadowCascade4Split { get; set; } = new Vector3(0.067f, 0.2f, 0.467f);
    }
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() => width + " x " + height + " @ " + refreshRate + "Hz";
    }

    public sealed class Screen
    {
        sealed class State
        {
            public int width = 1920, height = 1080, refresh = 60;
            public FullScreenMode mode = FullScreenMode.FullScreenWindow;
            public int sleepTimeout = -2;
        }
        static readonly PerWorld<State> s = new PerWorld<State>();
        static Resolution R(int w, int h, int hz) => new Resolution { width = w, height = h, refreshRate = hz };

        public static int width => s.Value.width;
        public static int height => s.Value.height;
        public static float dpi => 96f;
        /// <summary>The monitor's modes, ascending, with one entry per refresh rate.</summary>
        public static Resolution[] resolutions => new[]
        {
            R(800, 600, 60), R(1024, 768, 60), R(1280, 720, 60), R(1280, 1024, 60), R(1366, 768, 60),
            R(1600, 900, 60), R(1920, 1080, 60), R(1920, 1080, 75),
        };
        public static Resolution currentResolution => R(1920, 1080, 60);
        public static bool fullScreen
        {
            get => s.Value.mode != FullScreenMode.Windowed;
            set => s.Value.mode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed;
        }
        public static FullScreenMode fullScreenMode { get => s.Value.mode; set => s.Value.mode = value; }
        public static void SetResolution(int width, int height, bool fullscreen) { SetResolution(width, height, fullscreen, 0); }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            SetResolution(width, height, fullscreen ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed, preferredRefreshRate);
        }
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, int preferredRefreshRate = 0)
        {
            var st = s.Value;
            st.width = width; st.height = height; st.mode = fullscreenMode;
            if (preferredRefreshRate > 0) st.refresh = preferredRefreshRate;
        }
        public static int sleepTimeout { get => s.Value.sleepTimeout; set => s.Value.sleepTimeout = value; }
        public static Rect safeArea => new Rect(0f, 0f, width, height);
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class RenderSettings
    {
        sealed class State
        {
            public bool fog;
            public Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
            public float fogDensity = 0.01f, fogStart, fogEnd = 300f, ambientIntensity = 1f, reflectionIntensity = 1f, haloStrength = 0.5f, flareStrength = 1f;
            public FogMode fogMode = FogMode.ExponentialSquared;
            public Color ambientLight = new Color(0.212f, 0.227f, 0.259f, 1f), ambientGround = new Color(0.047f, 0.043f, 0.035f, 1f), ambientEquator = new Color(0.114f, 0.125f, 0.133f, 1f);
            public AmbientMode ambientMode = AmbientMode.Skybox;
            public Material skybox;
            public Light sun;
            public int reflectionBounces = 1;
        }
        static readonly PerWorld<State> s = new PerWorld<State>();
        public static bool fog { get => s.Value.fog; set => s.Value.fog = value; }
        public static Color fogColor { get => s.Value.fogColor; set => s.Value.fogColor = value; }
        public static float fogDensity { get => s.Value.fogDensity; set => s.Value.fogDensity = value; }
        public static FogMode fogMode { get => s.Value.fogMode; set => s.Value.fogMode = value; }
        public static float fogStartDistance { get => s.Value.fogStart; set => s.Value.fogStart = value; }
        public static float fogEndDistance { get => s.Value.fogEnd; set => s.Value.fogEnd = value; }
        public static Color ambientLight { get => s.Value.ambientLight; set => s.Value.ambientLight = value; }
        public static Color ambientSkyColor { get => s.Value.ambientLight; set => s.Value.ambientLight = value; }
        public static Color ambientEquatorColor { get => s.Value.ambientEquator; set => s.Value.ambientEquator = value; }
        public static Color ambientGroundColor { get => s.Value.ambientGround; set => s.Value.ambientGround = value; }
        public static float ambientIntensity { get => s.Value.ambientIntensity; set => s.Value.ambientIntensity = value; }
        public static AmbientMode ambientMode { get => s.Value.ambientMode; set => s.Value.ambientMode = value; }
        public static Material skybox { get => s.Value.skybox; set => s.Value.skybox = value; }
        public static Light sun { get => s.Value.sun; set => s.Value.sun = value; }
        public static float reflectionIntensity { get => s.Value.reflectionIntensity; set => s.Value.reflectionIntensity = value; }
        public static int reflectionBounces { get => s.Value.reflectionBounces; set => s.Value.reflectionBounces = value; }
        public static float haloStrength { get => s.Value.haloStrength; set => s.Value.haloStrength = value; }
        public static float flareStrength { get => s.Value.flareStrength; set => s.Value.flareStrength = value; }
    }

    /// <summary>Global illumination: held only.</summary>
    public sealed class DynamicGI
    {
        public static void UpdateEnvironment() { }
    }
}

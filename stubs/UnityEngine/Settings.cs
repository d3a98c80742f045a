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

        public static int masterTextureLimit { get => Cur.masterTextureLimit; set => Cur.masterTextureLimit = value; }
        public static AnisotropicFiltering anisotropicFiltering { get => Cur.anisotropicFiltering; set => Cur.anisotropicFiltering = value; }
        public static int vSyncCount { get => Cur.vSyncCount; set => Cur.vSyncCount = Mathf.Clamp(value, 0, 4); }
        public static ShadowProjection shadowProjection { get => Cur.shadowProjection; set => Cur.shadowProjection = value; }
        public static float shadowDistance { get => Cur.shadowDistance; set => Cur.shadowDistance = Math.Max(0f, value); }
        public static int shadowCascades { get => Cur.shadowCascades; set => Cur.shadowCascades = value; }
        public static SkinWeights skinWeights { get => Cur.skinWeights; set => Cur.skinWeights = value; }
    }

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
        }
        static readonly PerWorld<State> s = new PerWorld<State>();
        static Resolution R(int w, int h, int hz) => new Resolution { width = w, height = h, refreshRate = hz };

        public static int width => s.Value.width;
        public static int height => s.Value.height;
        /// <summary>The monitor's modes, ascending, with one entry per refresh rate.</summary>
        public static Resolution[] resolutions => new[]
        {
            R(800, 600, 60), R(1024, 768, 60), R(1280, 720, 60), R(1280, 1024, 60), R(1366, 768, 60),
            R(1600, 900, 60), R(1920, 1080, 60), R(1920, 1080, 75),
        };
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
    }

    public sealed class RenderSettings
    {
        sealed class State
        {
            public Color ambientLight = new Color(0.212f, 0.227f, 0.259f, 1f), ambientGround = new Color(0.047f, 0.043f, 0.035f, 1f), ambientEquator = new Color(0.114f, 0.125f, 0.133f, 1f);
            public Material skybox;
        }
        static readonly PerWorld<State> s = new PerWorld<State>();
        public static Color ambientLight { get => s.Value.ambientLight; set => s.Value.ambientLight = value; }
        public static Material skybox { get => s.Value.skybox; set => s.Value.skybox = value; }
    }
}

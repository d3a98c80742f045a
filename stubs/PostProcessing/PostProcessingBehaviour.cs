// Stand-in for Unity's Post-processing Stack v1: PostProcessingBehaviour, with the game's own
// ApplySettings and LoadSettings. Nothing is rendered; it keeps which effects are on.
namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// The camera's post effects. ApplySettings(effect, value) switches one of them, with the ids
    /// the options menu (bl_AllOptions) uses: 0 anti-aliasing (value 0..3 for X0, X2, X4, X8),
    /// 1 screen-space reflection, 2 motion blur, 3 eye adaptation, 4 bloom (switched together
    /// with SSR by the "SSR/Bloom" option), 5 vignette, 6 ambient occlusion; for 1..6 a value of
    /// 1 is on and 0 off. LoadSettings reads the options menu's saved values from FileBasedPrefs
    /// with the menu's defaults: AntiAliasing 2, SSR 1 (which also drives bloom), MotionBlur 1,
    /// EyeAdoptation 1, Vignette 0, AmbientOcclusion 1.
    /// </summary>
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public const int AntiAliasing = 0;
        public const int ScreenSpaceReflection = 1;
        public const int MotionBlur = 2;
        public const int EyeAdaptation = 3;
        public const int Bloom = 4;
        public const int Vignette = 5;
        public const int AmbientOcclusion = 6;

        /// <summary>Anti-aliasing level 0..3 (X0, X2, X4, X8).</summary>
        public int antialiasing = 2;
        public bool screenSpaceReflection = true;
        public bool motionBlur = true;
        public bool eyeAdaptation = true;
        public bool bloom = true;
        public bool vignette = false;
        public bool ambientOcclusion = true;

        /// <summary>Switches one effect; an unknown id changes nothing.</summary>
        public void ApplySettings(int effect, int value)
        {
            bool on = value != 0;
            switch (effect)
            {
                case AntiAliasing: antialiasing = Mathf.Clamp(value, 0, 3); break;
                case ScreenSpaceReflection: screenSpaceReflection = on; break;
                case MotionBlur: motionBlur = on; break;
                case EyeAdaptation: eyeAdaptation = on; break;
                case Bloom: bloom = on; break;
                case Vignette: vignette = on; break;
                case AmbientOcclusion: ambientOcclusion = on; break;
            }
        }

        /// <summary>Applies the saved options, as the options menu wrote them.</summary>
        public void LoadSettings()
        {
            ApplySettings(AntiAliasing, FileBasedPrefs.GetInt("AntiAliasing", 2));
            int ssr = FileBasedPrefs.GetInt("SSR", 1);
            ApplySettings(ScreenSpaceReflection, ssr);
            ApplySettings(Bloom, ssr);
            ApplySettings(MotionBlur, FileBasedPrefs.GetInt("MotionBlur", 1));
            ApplySettings(EyeAdaptation, FileBasedPrefs.GetInt("EyeAdoptation", 1));
            ApplySettings(Vignette, FileBasedPrefs.GetInt("Vignette", 0));
            ApplySettings(AmbientOcclusion, FileBasedPrefs.GetInt("AmbientOcclusion", 1));
        }
    }
}

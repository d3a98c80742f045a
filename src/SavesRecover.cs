/*
 * Copies saved settings and progress from Unity's PlayerPrefs into FileBasedPrefs once, at start.
 * Each key moves only when the old store has it and the new one does not, so this method never
 * overwrites a value already in the file, and later runs skip keys the file has. Every key is read
 * and written with one type, int, float or string.
 */
using UnityEngine;

public class SavesRecover : MonoBehaviour
{
		/// <summary>
		/// A new setting needs its own block with the getter matching its type; keys not listed
		/// here stay only in PlayerPrefs.
		/// </summary>
		void Start ()
		{

				// Unlike the other keys, language is tested by comparing strings with "" rather
				// than by HasKey, so a language present but empty in the file is still replaced.
				if (PlayerPrefs.GetString ("language") != "" && FileBasedPrefs.GetString ("language", "") == "") {
						FileBasedPrefs.SetString ("language", PlayerPrefs.GetString ("language"));
				}

				// The same guard is used for each key below: HasKey on both stores decides the
				// copy, so a key saved as 0 in the old store still moves.
				if (PlayerPrefs.HasKey ("SerpukhovProgress") && !FileBasedPrefs.HasKey ("SerpukhovProgress")) {
						FileBasedPrefs.SetInt ("SerpukhovProgress", PlayerPrefs.GetInt ("SerpukhovProgress"));
				}
		
				if (PlayerPrefs.HasKey ("StartWindow") && !FileBasedPrefs.HasKey ("StartWindow")) {
						FileBasedPrefs.SetInt ("StartWindow", PlayerPrefs.GetInt ("StartWindow"));
				}

				if (PlayerPrefs.HasKey ("AntiAliasing") && !FileBasedPrefs.HasKey ("AntiAliasing")) {
						FileBasedPrefs.SetInt ("AntiAliasing", PlayerPrefs.GetInt ("AntiAliasing"));
				}
		
				if (PlayerPrefs.HasKey ("AnisoTropic") && !FileBasedPrefs.HasKey ("AnisoTropic")) {
						FileBasedPrefs.SetInt ("AnisoTropic", PlayerPrefs.GetInt ("AnisoTropic"));
				}
		
				// Only storage changes here; none of these values is applied to QualitySettings or
				// the screen in this method.
				if (PlayerPrefs.HasKey ("QualityLevel") && !FileBasedPrefs.HasKey ("QualityLevel")) {
						FileBasedPrefs.SetInt ("QualityLevel", PlayerPrefs.GetInt ("QualityLevel"));
				}

				if (PlayerPrefs.HasKey ("ResolutionScreen") && !FileBasedPrefs.HasKey ("ResolutionScreen")) {
						FileBasedPrefs.SetInt ("ResolutionScreen", PlayerPrefs.GetInt ("ResolutionScreen"));
				}
		
				if (PlayerPrefs.HasKey ("VSyncCount") && !FileBasedPrefs.HasKey ("VSyncCount")) {
						FileBasedPrefs.SetInt ("VSyncCount", PlayerPrefs.GetInt ("VSyncCount"));
				}
		
				if (PlayerPrefs.HasKey ("TextureLimit") && !FileBasedPrefs.HasKey ("TextureLimit")) {
						FileBasedPrefs.SetInt ("TextureLimit", PlayerPrefs.GetInt ("TextureLimit"));
				}
		
				if (PlayerPrefs.HasKey ("ShowFPS") && !FileBasedPrefs.HasKey ("ShowFPS")) {
						FileBasedPrefs.SetInt ("ShowFPS", PlayerPrefs.GetInt ("ShowFPS"));
				}
		
				// Volumen is a float, and PlayerPrefs keeps types apart, so reading it with GetInt
				// would not return the stored value; the getter must match how the key was saved.
				if (PlayerPrefs.HasKey ("Volumen") && !FileBasedPrefs.HasKey ("Volumen")) {
						FileBasedPrefs.SetFloat ("Volumen", PlayerPrefs.GetFloat ("Volumen"));
				}
		
				if (PlayerPrefs.HasKey ("Degrees900") && !FileBasedPrefs.HasKey ("Degrees900")) {
						FileBasedPrefs.SetInt ("Degrees900", PlayerPrefs.GetInt ("Degrees900"));
				}
		
				if (PlayerPrefs.HasKey ("NeutralIsNoAction") && !FileBasedPrefs.HasKey ("NeutralIsNoAction")) {
						FileBasedPrefs.SetInt ("NeutralIsNoAction", PlayerPrefs.GetInt ("NeutralIsNoAction"));
				}
		
				if (PlayerPrefs.HasKey ("MusicOn") && !FileBasedPrefs.HasKey ("MusicOn")) {
						FileBasedPrefs.SetInt ("MusicOn", PlayerPrefs.GetInt ("MusicOn"));
				}
		
				if (PlayerPrefs.HasKey ("Bloom") && !FileBasedPrefs.HasKey ("Bloom")) {
						FileBasedPrefs.SetInt ("Bloom", PlayerPrefs.GetInt ("Bloom"));
				}

				if (PlayerPrefs.HasKey ("AmbientOcclusion") && !FileBasedPrefs.HasKey ("AmbientOcclusion")) {
						FileBasedPrefs.SetInt ("AmbientOcclusion", PlayerPrefs.GetInt ("AmbientOcclusion"));
				}
		
				if (PlayerPrefs.HasKey ("EyeAdoptation") && !FileBasedPrefs.HasKey ("EyeAdoptation")) {
						FileBasedPrefs.SetInt ("EyeAdoptation", PlayerPrefs.GetInt ("EyeAdoptation"));
				}
		
				if (PlayerPrefs.HasKey ("MotionBlur") && !FileBasedPrefs.HasKey ("MotionBlur")) {
						FileBasedPrefs.SetInt ("MotionBlur", PlayerPrefs.GetInt ("MotionBlur"));
				}
		
				if (PlayerPrefs.HasKey ("SSR") && !FileBasedPrefs.HasKey ("SSR")) {
						FileBasedPrefs.SetInt ("SSR", PlayerPrefs.GetInt ("SSR"));
				}
		
				if (PlayerPrefs.HasKey ("Vignette") && !FileBasedPrefs.HasKey ("Vignette")) {
						FileBasedPrefs.SetInt ("Vignette", PlayerPrefs.GetInt ("Vignette"));
				}

				// ShadowDistance, Grass, FieldOfView and MouseSens are also floats.
				if (PlayerPrefs.HasKey ("ShadowDistance") && !FileBasedPrefs.HasKey ("ShadowDistance")) {
						FileBasedPrefs.SetFloat ("ShadowDistance", PlayerPrefs.GetFloat ("ShadowDistance"));
				}
		
				if (PlayerPrefs.HasKey ("ShadowProjection") && !FileBasedPrefs.HasKey ("ShadowProjection")) {
						FileBasedPrefs.SetInt ("ShadowProjection", PlayerPrefs.GetInt ("ShadowProjection"));
				}
		
				if (PlayerPrefs.HasKey ("ResolutionMode") && !FileBasedPrefs.HasKey ("ResolutionMode")) {
						FileBasedPrefs.SetInt ("ResolutionMode", PlayerPrefs.GetInt ("ResolutionMode"));
				}
		
				if (PlayerPrefs.HasKey ("Grass") && !FileBasedPrefs.HasKey ("Grass")) {
						FileBasedPrefs.SetFloat ("Grass", PlayerPrefs.GetFloat ("Grass"));
				}
		
				if (PlayerPrefs.HasKey ("FieldOfView") && !FileBasedPrefs.HasKey ("FieldOfView")) {
						FileBasedPrefs.SetFloat ("FieldOfView", PlayerPrefs.GetFloat ("FieldOfView"));
				}
		
				if (PlayerPrefs.HasKey ("MouseSens") && !FileBasedPrefs.HasKey ("MouseSens")) {
						FileBasedPrefs.SetFloat ("MouseSens", PlayerPrefs.GetFloat ("MouseSens"));
				}
		
				if (PlayerPrefs.HasKey ("PauseAudio") && !FileBasedPrefs.HasKey ("PauseAudio")) {
						FileBasedPrefs.SetInt ("PauseAudio", PlayerPrefs.GetInt ("PauseAudio"));
						// These two logs print a fixed message and the value read back from the
						// file store, showing the write can be read.
						Debug.Log ("Записано");
						Debug.Log (FileBasedPrefs.GetInt ("PauseAudio"));
				}

				// Controls and FreeModeSave are strings, but they use HasKey like the int keys, so
				// an empty string in the old store is still copied, unlike language.
				if (PlayerPrefs.HasKey ("Controls") && !FileBasedPrefs.HasKey ("Controls")) {
						FileBasedPrefs.SetString ("Controls", PlayerPrefs.GetString ("Controls"));
				}
		
				if (PlayerPrefs.HasKey ("FreeModeSave") && !FileBasedPrefs.HasKey ("FreeModeSave")) {
						FileBasedPrefs.SetString ("FreeModeSave", PlayerPrefs.GetString ("FreeModeSave"));
				}

		}

}

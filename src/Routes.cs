/*
 * Sets up one of eight routes at start. The route number comes from the inspector, or from the
 * saved Route setting when it is 0. The code then activates that route's object, sets its skybox
 * and sets ambient light from its hex color string. A number outside 1 to 8 changes nothing.
 */
using UnityEngine;

public class Routes : MonoBehaviour
{

		public int currentRoute;

		public GameObject Route1, Route2, Route3, Route4, Route5, Route6, Route7, Route8;

		public string Route1LightColor, Route2LightColor, Route3LightColor, Route4LightColor, Route5LightColor, Route6LightColor, Route7LightColor, Route8LightColor;
		public Material Route1Sky, Route2Sky, Route3Sky, Route4Sky, Route5Sky, Route6Sky, Route7Sky, Route8Sky;

		void Start ()
		{
				if (currentRoute == 0) {
						currentRoute = FileBasedPrefs.GetInt ("Route");
				}
		
				if (currentRoute == 1) {
						Route1.SetActive (true);
						RenderSettings.skybox = Route1Sky;
						hexToRgb (Route1LightColor);
				}
				if (currentRoute == 2) {
						Route2.SetActive (true);
						RenderSettings.skybox = Route2Sky;
						hexToRgb (Route2LightColor);
				}
				if (currentRoute == 3) {
						Route3.SetActive (true);
						RenderSettings.skybox = Route3Sky;
						hexToRgb (Route3LightColor);
				}
				if (currentRoute == 4) {
						Route4.SetActive (true);
						RenderSettings.skybox = Route4Sky;
						hexToRgb (Route4LightColor);
				}
				if (currentRoute == 5) {
						Route5.SetActive (true);
						RenderSettings.skybox = Route5Sky;
						hexToRgb (Route5LightColor);
				}
				if (currentRoute == 6) {
						Route6.SetActive (true);
						RenderSettings.skybox = Route6Sky;
						hexToRgb (Route6LightColor);
				}
				if (currentRoute == 7) {
						Route7.SetActive (true);
						RenderSettings.skybox = Route7Sky;
						hexToRgb (Route7LightColor);
				}
				if (currentRoute == 8) {
						Route8.SetActive (true);
						RenderSettings.skybox = Route8Sky;
						hexToRgb (Route8LightColor);
				}
		}

		/// <summary>
		/// Strips 0x and #, then reads two hex digits each for red, green and blue, plus alpha when
		/// eight digits remain, else alpha 255. For example, #FF8000 gives 255, 128, 0, 255. Fewer
		/// than six digits make Substring throw.
		/// </summary>
		void hexToRgb (string hex)
		{
				hex = hex.Replace ("0x", "");
				hex = hex.Replace ("#", "");
				byte a = 255;
				byte r = byte.Parse (hex.Substring (0, 2), System.Globalization.NumberStyles.HexNumber);
				byte g = byte.Parse (hex.Substring (2, 2), System.Globalization.NumberStyles.HexNumber);
				byte b = byte.Parse (hex.Substring (4, 2), System.Globalization.NumberStyles.HexNumber);
				if (hex.Length == 8) {
						a = byte.Parse (hex.Substring (6, 2), System.Globalization.NumberStyles.HexNumber);
				}
				RenderSettings.ambientLight = new Color32 (r, g, b, a);
		}


		/// <summary>
		/// Reverses the parse without alpha, in upper case: 255, 128, 0 gives FF8000.
		/// </summary>
		private string ColorToHex (Color32 color)
		{
				return color.r.ToString ("X2") + color.g.ToString ("X2") + color.b.ToString ("X2");
		}

}

/*
 * Sets this terrain's detail density from the stored Grass preference.
 */
using UnityEngine;

public class GrassCount : MonoBehaviour {
	private void Start() {
		this.GetComponent<Terrain>().detailObjectDensity = FileBasedPrefs.GetFloat("Grass", 0f);
	}
}

/*
 * Yields a smooth value of roughly -1 to 1 by moving a random Perlin seed diagonally over time.
 */
using UnityEngine;

internal class Noise {
	private Vector2 seed;
	private float speed;

	public Noise(float speed) {
		this.seed = new Vector2(Random.value, Random.value);
		this.speed = speed;
	}

	public float Update() {
		this.seed += Vector2.one * this.speed * Time.deltaTime;

		return Mathf.PerlinNoise(seed.x, seed.y) * 2f - 1f;
	}
}

/*
 * Holds billboard placement values and privately searches this object, then each ancestor in turn,
 * returning the first component of type T, or null.
 */
using UnityEngine;

public class TOD_Billboard : MonoBehaviour
{
	public float Distance = 1f;

	public float Size = 1f;

	public float Altitude;

	public float Azimuth;

	private T GetComponentInParents<T>() where T : Component
	{
		Transform transform = base.transform;
		T t = transform.GetComponent<T>();
		while (t == null && transform.parent != null)
		{
			transform = transform.parent;
			t = transform.GetComponent<T>();
		}
		return t;
	}
}

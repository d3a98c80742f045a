/*
 * Recomputes every frame the distance between this object and target.
 */
using UnityEngine;


public class CheckDistance : MonoBehaviour
{

	public Transform target;
	public float distance;

	void Update()
				{
			distance = Vector3.Distance(transform.position, target.position);
				}
		}

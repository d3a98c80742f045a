/*
 * An empty Update method; the component performs no per-frame work.
 */
using UnityEngine;

public class MakeScreenshotByMouseClick : MonoBehaviour
{
	void Update ()
	{
	}   
}

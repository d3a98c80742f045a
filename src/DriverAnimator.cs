using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Idle durations are drawn once per instance in Awake, so every play and rest cycle of one driver
/// repeats the same lengths, while different drivers differ.
/// </summary>
public class DriverAnimator : MonoBehaviour {
    // UnityEngine.Animator 
    [HideInInspector]
	public Animator animator;
    float RandAnimTimeStart;
    float RandAnimTimePlay;
    float RandAnimTimePause;
    float playbackTime;


    // Use this for initialization
    void Awake () {
		// Cache Component
		animator = gameObject.transform.Find("Animation").GetComponent<Animator>();

        // Setting how long the driver will sit down
        RandAnimTimePause = UnityEngine.Random.Range(30f, 55f);
        // Setting how long the driver will play the animation
        RandAnimTimePlay = UnityEngine.Random.Range(7f, 9f);
    }

    void OnEnable () {
        // Enable the Animator...
        animator.enabled = true;
        StartCoroutine(CoroutineUpdate());
    }

    /// <summary>
    /// Each cycle plays for 7 to 9 seconds, then freezes for 30 to 55 seconds by disabling the
    /// Animator.
    /// </summary>
    IEnumerator CoroutineUpdate()
    {
        while (true)
        {
            yield return new WaitForSeconds(RandAnimTimePlay);

            // Disable the Animator
            animator.enabled = false;

            yield return new WaitForSeconds(RandAnimTimePause);

            // Enable the Animator
            animator.enabled = true;
        }

    }

}

/*
 * Relays each OnAnimatorMove callback from the Animator to handlers of OnAnimatorMoveEvent; with
 * no subscribers, the callback does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(PlayMakerFSM))]
public class PlayMakerAnimatorMoveProxy : MonoBehaviour {
    public bool applyRootMotion = false;
    
    public event System.Action OnAnimatorMoveEvent;
    
    void Start ()
    {
    }

    void Update ()
    {
    }

    void OnAnimatorMove()
    {
        if (OnAnimatorMoveEvent != null)
            OnAnimatorMoveEvent();
    }
}

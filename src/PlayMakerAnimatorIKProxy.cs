/*
 * Relays Unity's OnAnimatorIK callback and its layer index to handlers of OnAnimatorIKEvent;
 * without subscribers, the callback does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(PlayMakerFSM))]
public class PlayMakerAnimatorIKProxy : MonoBehaviour {
    private Animator _animator;
    public event System.Action<int> OnAnimatorIKEvent;

    void OnAnimatorIK(int layerIndex) {
        if (OnAnimatorIKEvent != null)
            OnAnimatorIKEvent(layerIndex);
    }
}

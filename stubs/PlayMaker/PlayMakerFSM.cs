// Stand-in for PlayMaker: PlayMakerFSM, the component that runs a PlayMaker state machine. The game
// only requires the component (PlayMakerAnimatorIKProxy, PlayMakerAnimatorMoveProxy) and uses
// none of its members, so it has none.
using UnityEngine;

/// <summary>A PlayMaker state machine; the stand-in has no states.</summary>
public class PlayMakerFSM : MonoBehaviour
{
}

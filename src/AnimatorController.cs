/*
 * Drives a child Animator from a passenger's movement state and a chosen movement style. StatePlay
 * turns a state name into a State value and calls DefineAnimatorParams, which plays a named clip,
 * fires a trigger or sets the "bSpeed" float. SelectAnimType writes one "MType_Move" float per
 * style. Start must run first: it finds the Animator on the child named "Animation" and draws the
 * random timings. The two coroutines poll the sibling Passanger component's curState, speed and
 * playerBus to switch the Animator on or off, pausing it for long stretches and letting it play
 * briefly.
 */
using PassengersSystem;
using System.Collections;
using UnityEngine;

public class AnimatorController : MonoBehaviour
{
    /// <summary>
    /// Overwritten in Start by the Animator on the "Animation" child, so any inspector value is
    /// replaced; StatePlay or SelectAnimType called before Start relies on that inspector value.
    /// </summary>
    public Animator animator;
    /// <summary>
    /// Set through StatePlay and read only by DefineAnimatorParams; an inspector value is applied
    /// once in Start.
    /// </summary>
    public State CurrentState;
    public AnimationType animType;
    /// <summary>
    /// Value written to "bSpeed". Only Idle, Walk, StartConcession and EndConcession change it, so
    /// other states write the previous value again; for example, Run after Walk keeps 0.5.
    /// </summary>
    float moveF;
    /// <summary>
    /// Seconds of extra wait before the pause check when curState is 3, drawn once in Start from 10
    /// to 16.
    /// </summary>
    float RandAnimTimeStart;
    float RandAnimTimePlay;

    /// <summary>
    /// Seconds the Animator stays off in each pause cycle (30 to 55), while RandAnimTimePlay (5 to
    /// 10) is how long it runs between pauses.
    /// </summary>
    float RandAnimTimePause;
    /// <summary>
    /// Seconds waited at the top of each CoroutineUpdate pass, drawn once from 7 to 9.
    /// </summary>
    float RandAnimTime0;
    /// <summary>
    /// Taken from the same GameObject in Start; both coroutines dereference it every pass, so it
    /// must exist there.
    /// </summary>
    Passanger PassangerComponent;
    AnimatorClipInfo[] currentBaseState;

    void Start()
    {
        // Must come before DefineAnimatorParams and SelectAnimType, which both use animator; if no
        // child is named "Animation", Find returns null and GetComponent throws.
        animator = gameObject.transform.Find("Animation").GetComponent<Animator>();
        DefineAnimatorParams();
        SelectAnimType(animType);
        PassangerComponent = GetComponent<Passanger>();
        RandAnimTimeStart = UnityEngine.Random.Range(10f, 16f);
        RandAnimTimePause = UnityEngine.Random.Range(30f, 55f);
        RandAnimTimePlay = UnityEngine.Random.Range(5f, 10f);
        RandAnimTime0 = UnityEngine.Random.Range(7f, 9f);
    }

    /// <summary>
    /// Stores the style and writes its "MType_Move" value. Values run 0 to 15 in steps of 1, except
    /// Sad at 4.5 between Sport (4) and Old (5); any other value falls back to 0, the same as the
    /// first style.
    /// </summary>
    public void SelectAnimType(AnimationType anim_type)
    {
        animType = anim_type;
        switch (anim_type)
        {
            case AnimationType.Сalm:
                animator.SetFloat("MType_Move", 0);
                break;
            case AnimationType.Drunk:
                animator.SetFloat("MType_Move", 1);
                break;
            case AnimationType.Happy:
                animator.SetFloat("MType_Move", 2);
                break;
            case AnimationType.Cool:
                animator.SetFloat("MType_Move", 3);
                break;
            case AnimationType.Sport:
                animator.SetFloat("MType_Move", 4);
                break;
            case AnimationType.Sad:
                animator.SetFloat("MType_Move", 4.5f);
                break;
            case AnimationType.Old:
                animator.SetFloat("MType_Move", 5);
                break;
            case AnimationType.Busy:
                animator.SetFloat("MType_Move", 6);
                break;
            case AnimationType.Reading:
                animator.SetFloat("MType_Move", 7);
                break;
            case AnimationType.Fashion:
                animator.SetFloat("MType_Move", 8);
                break;
            case AnimationType.Confident:
                animator.SetFloat("MType_Move", 9);
                break;
            case AnimationType.Persistent:
                animator.SetFloat("MType_Move", 10);
                break;
            case AnimationType.Cheeky:
                animator.SetFloat("MType_Move", 11);
                break;
            case AnimationType.Brutal:
                animator.SetFloat("MType_Move", 12);
                break;
            case AnimationType.Proud:
                animator.SetFloat("MType_Move", 13);
                break;
            case AnimationType.Silent:
                animator.SetFloat("MType_Move", 14);
                break;
            case AnimationType.Idiot:
                animator.SetFloat("MType_Move", 15);
                break;
            default:
                animator.SetFloat("MType_Move", 0);
                break;
        }
    }

    /// <summary>
    /// Every 0.3 s, this only ever switches the Animator on: once when the passenger has curState
    /// other than 3, nonzero speed and a playerBus, or once when curState is 3 and the base layer
    /// is not in "Sitting".
    /// </summary>
    IEnumerator CoroutineUpdateCheck()
    {
        while (true )
        {
            if (PassangerComponent.curState != 3 && PassangerComponent.speed != 0)
            {

                if (PassangerComponent.playerBus != null)
                {
                    animator.enabled = true;

                    
                }

            }
            if (PassangerComponent.curState == 3)
            {
                if (!animator.GetCurrentAnimatorStateInfo(0).IsName("Sitting"))
                {
                    animator.enabled = true;
                }
            }

            yield return new WaitForSeconds(0.3f);

        }
    }
    /// <summary>
    /// Each pass waits RandAnimTime0, then checks whether the passenger is in curState 3, or in
    /// curState 0 while stopped or without a playerBus. If so, it waits a bit longer and, when the
    /// base layer is in "Sitting" or in "Base" with bSpeed 0, starts the pause cycle.
    /// </summary>
    IEnumerator CoroutineUpdate()
    {
        while (true) 
        {
            yield return new WaitForSeconds(RandAnimTime0);
            if (PassangerComponent.curState == 3 || (PassangerComponent.curState == 0 && PassangerComponent.speed == 0) || (PassangerComponent.curState == 0 && PassangerComponent.playerBus == null))
            {
                if (PassangerComponent.curState == 3)
                {
                    yield return new WaitForSeconds(RandAnimTimeStart);
                }
                if (PassangerComponent.curState == 0 && PassangerComponent.playerBus == null)
                {
                    yield return new WaitForSeconds(1);
                }
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Sitting") || (animator.GetCurrentAnimatorStateInfo(0).IsName("Base") && animator.GetFloat("bSpeed") == 0))
                {
                    animator.enabled = false;

                    // This loop has no exit, so once entered the coroutine only alternates off for
                    // RandAnimTimePause and on for RandAnimTimePlay; the re-enable just below runs
                    // only when the state check above fails.
                    while (true)
                    {
                        yield return new WaitForSeconds(RandAnimTimePause);

                        animator.enabled = true;

                        yield return new WaitForSeconds(RandAnimTimePlay);

                        animator.enabled = false;
                    }
                }
                animator.enabled = true;
            }
            else
            {
                animator.enabled = true;

                
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// For SitDown, StartConcession and StandUp, the Animator is switched on before acting, since
    /// the coroutines may have turned it off.
    /// </summary>
    void DefineAnimatorParams()
    {
        if(CurrentState == State.SitDown || CurrentState == State.StartConcession || CurrentState == State.StandUp)
        {
            if (!animator.enabled)
            {
                animator.enabled = true;
            }
        }
        switch (CurrentState)
        {
            case State.SitIdle:
                animator.Play("Sitting");
                break;
            case State.SitDown:
                animator.SetTrigger("goLanding");
                break;
            case State.StandUp:
                animator.Play("Rising");
                break;
            case State.Idle:
                moveF = 0f;
                break;
            case State.Run:
                animator.Play("Run");
                break;
            case State.Walk:
                moveF = 0.5f;
                break;
            case State.StartConcession:
                moveF = 2f;
                animator.Play("Sitting");
                break;
            case State.EndConcession:
                moveF = -2f;
                animator.Play("Sitting");
                break;
            default:
                animator.Play("Base");
                break;
        }
        // The Animator is re-enabled only when bSpeed will change. For example, bSpeed 0 with
        // state Walk gives moveF 0.5, so a paused Animator is turned on; Idle after Idle leaves a
        // paused Animator off.
        if (animator.GetFloat("bSpeed") != moveF)
        {
            if (!animator.enabled)
            {
                animator.enabled = true;
            }
        }
        animator.SetFloat("bSpeed", moveF);
    }

    /// <summary>
    /// Matches exact, case-sensitive names. An unknown string such as "walk" leaves CurrentState
    /// unchanged but still reapplies it through DefineAnimatorParams.
    /// </summary>
    public void StatePlay(string state)
    {
        if (state == "Idle")
        {
            CurrentState = State.Idle;
        }
        else if (state == "Walk")
        {
            CurrentState = State.Walk;
        }
        else if (state == "Run")
        {
            CurrentState = State.Run;
        }
        else if (state == "SitIdle")
        {
            CurrentState = State.SitIdle;
        }
        else if (state == "SitDown")
        {
            CurrentState = State.SitDown;
        }
        else if (state == "StandUp")
        {
            CurrentState = State.StandUp;
        }
        else if (state == "StartConcession")
        {
            CurrentState = State.StartConcession;
        }
        else if (state == "EndConcession")
        {
            CurrentState = State.EndConcession;
        }
        DefineAnimatorParams();
    }

    /// <summary>
    /// Member names match the strings StatePlay accepts.
    /// </summary>
    public enum State
    {
        Idle,
        Walk,
        Run,
        SitIdle,
        SitDown,
        StandUp,
        StartConcession,
        EndConcession,
    }

    /// <summary>
    /// Declaration order is not used as a value; SelectAnimType maps each member to its float
    /// explicitly.
    /// </summary>
    public enum AnimationType
    {
        Сalm,
        Drunk,
        Happy,
        Cool,
        Sport,
        Sad,
        Old,
        Busy,
        Reading,
        Fashion,
        Confident,
        Persistent,
        Cheeky,
        Brutal,
        Proud,
        Silent,
        Idiot
    }
}

/*
 * Moves one passenger from a bus stop to a seat and later out to a drop point. Update steps it
 * toward targetPos each frame and moves curState through the outer door marker, the inner door
 * point, an optional waypoint and the seat. GoToBusOrEnd re-plans every 0.1 s on the ground: it
 * chooses doors, sets speeds around other passengers and the bus, and finds detours via
 * ChoseFrontNavPoint, SelectSideCol, CheckSideCol and FindPointToTarget. ChoseNearDoor starts the
 * boarding run and WalkOff starts the leaving run. These methods share scratch fields such as ray,
 * hit, navPoint, dropPoint, pasInFront and distToHit, so a helper call can overwrite values its
 * caller still reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PassengersSystem;
using UnityEngine.AI;

namespace PassengersSystem
{
    /// <summary>
    /// The code expects several things: a CapsuleCollider on this object (it casts the collider to
    /// one), an AnimatorController here, an Animator on a child, a parent holding a BusStop when
    /// Start runs, and an object tagged Player carrying BusControl or Tutorial.
    /// </summary>
    public class Passanger : MonoBehaviour
	{
        #region Var

        /// <summary>
        /// Walking speed on the ground. Start copies it into defSpeed and halves it into
        /// speedInBus, so the default 1.5 gives 0.75 inside the bus.
        /// </summary>
        public float speed = 1.5f;

        /// <summary>
        /// Local offset inside seatPlace that a seated passenger eases into once it reaches its
        /// seat; a standing passenger eases to the local origin instead.
        /// </summary>
        public Vector3 sitPosition = new Vector3(0f, -0.45f, 0.08f);

        /// <summary>
        /// Route waypoints. Index 0 is a door marker whose siblings are the other doors, and its
        /// sibling index doubles as the door index in the bus and stop arrays. Index 1 is that
        /// door's first child, the inner door point. Index 2 is an optional waypoint that may be
        /// null. Every door switch rewrites 0 and 1 together.
        /// </summary>
        public Transform[] pathToPlace = new Transform[3];

        /// <summary>
        /// Creeping speed used when another passenger is close ahead. Update compares speed with
        /// this exact value to play Walk at animator speed 0.2.
        /// </summary>
        private float slowSpeed = 0.2f;

        /// <summary>
        /// Identity rotation, so the seated passenger's local rotation eases toward the orientation
        /// of seatPlace itself.
        /// </summary>
        private Quaternion seatRotation = new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Number of fan rays FindPointToTarget casts. Each call resets it to lowRays, defRays or
        /// topRays according to the probe length.
        /// </summary>
        private int rays = defRays;

        /// <summary>
        /// Distance inside which a passenger ahead makes this one slow down. It drops to 0.6 once a
        /// seat has been requested at the door or the passenger starts walking off.
        /// </summary>
        private float checkPasDist = 1f;

        /// <summary>
        /// Squared arrival radius, compared with sqrMagnitude: 0.07 is about 0.26 m on the ground.
        /// Boarding sets 0.04 (0.2 m), and leaving the bus restores defCheckDist.
        /// </summary>
        private float checkDist = 0.07f;

        /// <summary>
        /// Whether fan points must lie on the bus's door side. GoToBusOrEnd sets it false when the
        /// passenger stands outside the angleOfSiede cone around the bus's right axis.
        /// </summary>
        private bool doorSide = true;

        /// <summary>
        /// BorderWalls colliders that were disabled so raycasts can see past them. The helpers add
        /// to this list. GoToBusOrEnd clears it before its ray checks and switches the entries back
        /// on before it waits or hands over.
        /// </summary>
        private List<Collider> colOnWay = new List<Collider>();

        #endregion

        #region Pub Var
        /// <summary>
        /// Compared by routeName with other passengers. A same-route passenger ahead can count as
        /// passable in the fan and side-point checks.
        /// </summary>
        public Route pasRoute;
        /// <summary>
        /// Stop where the passenger leaves the bus. WalkOff overwrites it, and its door array
        /// decides which exit is open while leaving.
        /// </summary>
        public BusStop destStop;
        /// <summary>
        /// Bus the passenger boards. It also supplies the exit flags, the angelDir ray offsets,
        /// angleOfSiede and distToStopNearDoor. Update's animation switching waits until it is set.
        /// </summary>
        public PlayerBus playerBus;
        /// <summary>
        /// Seat transform the passenger is parented to when it boards and walks to in state 3. When
        /// it is still null at the door, TakePassanger is asked for one.
        /// </summary>
        public Transform seatPlace;
        [HideInInspector]
        public int seatPlaceIndex;
        /// <summary>
        /// Selects SitDown and sitPosition on arrival instead of Idle and the local origin. It also
        /// makes WalkOffWait play StandUp.
        /// </summary>
        public bool isSit;
        [Space(5f)]
        public GameObject Rigdoll;
        [Space(5f)]
        public byte curState;
        /// <summary>
        /// Set on reaching the seat. While it is set and goTo is null, Update eases the local pose
        /// for 100 frames and then clears it.
        /// </summary>
        public bool onPlace;
        /// <summary>
        /// Current in-bus waypoint. When it is null the in-bus branch of Update does not run.
        /// </summary>
        public Transform goTo;
        /// <summary>
        /// True while targetPos is a detour point rather than the door. Reaching it in state 0
        /// sends the passenger back toward pathToPlace[0].
        /// </summary>
        public bool isBypass;
        /// <summary>
        /// Set by WalkOff and cleared at the final point. It switches most branches from boarding
        /// behaviour to leaving behaviour.
        /// </summary>
        public bool isWalkOff;
        /// <summary>
        /// Squared distance to the current look target. Update writes it; GoToBusOrEnd and other
        /// passengers read it to decide who waits at a shared door.
        /// </summary>
        public float dist;
        /// <summary>
        /// Squared distance to pathToPlace[0], refreshed on each planning pass. ChoseNearDoor also
        /// uses it as scratch space.
        /// </summary>
        public float newDistToTarget;
        [HideInInspector]
        public BusStop startStop;
        [HideInInspector]
        public BusControl busControl;
        [HideInInspector]
        public Tutorial busControlTutorial;
        [HideInInspector]
        public Vector3 walkOffPos;
        [HideInInspector]
        public Vector3 targetPos;
        [HideInInspector]
        public int ignorLayer;
        /// <summary>
        /// Guards the single PassangerInsideTheBus call, made the first time the in-bus branch runs
        /// while the passenger has a parent.
        /// </summary>
        public bool AlreadyInside;
        [HideInInspector]
        public bool IsTutorial;
        #endregion

        #region Priv Var

        /// <summary>
        /// Half the starting speed. The in-bus branch returns to it whenever nothing ahead slows
        /// the passenger.
        /// </summary>
        private float speedInBus;
        /// <summary>
        /// Door whose nearExitPas slot currently counts this passenger. ChoseNearDoor moves the
        /// count whenever it moves the passenger.
        /// </summary>
        private int nearDoorIndex;
        private Vector3 lookPos;
        private Quaternion curRotation;
        private Quaternion startRotation;
        /// <summary>
        /// Frame counter shared by the settle step in Update and by TurnToStart. Each resets it to
        /// 0 and counts to 100.
        /// </summary>
        private int frames;
        /// <summary>
        /// Scratch result of NavMesh queries. Throughout the file, an infinite coordinate is read
        /// as "no point found".
        /// </summary>
        private NavMeshHit navPoint;
        private RaycastHit hit;
        private Vector3 viewPos;
        /// <summary>
        /// Records that the Bus layer bit has been cleared from ignorLayer, so the mask is changed
        /// and restored only once.
        /// </summary>
        private bool busIgnor;
        private IK_Foot _ikScript;
        private Ray ray;
        private const int lowRays = 8;
        private const int defRays = 12;
        private const int topRays = 18;
        /// <summary>
        /// Angle between neighbouring fan rays, in radians.
        /// </summary>
        private float degAng;
        private GameObject walkOffGO;
        /// <summary>
        /// Passenger last hit by a forward ray. Its speed, state and target drive this passenger's
        /// speed.
        /// </summary>
        private Passanger nearPas;
        private float defSpeed;
        private float prevSpeed;
        private float defCheckDist;
        private float angToTarget;
        private Vector3 newPos;
        private AnimatorController animControl;
        /// <summary>
        /// Scratch flag. In Update and GoToBusOrEnd it means something is ahead; inside
        /// FindPointToTarget it means "candidate accepted". The fan search leaves it changed for
        /// the caller.
        /// </summary>
        private bool pasInFront;
        private Vector3 dirToTarget;
        private Vector3 dir;
        /// <summary>
        /// Current forward or detour nav point. An x of 0 means none, which makes GoToBusOrEnd
        /// choose a new one through ChoseFrontNavPoint.
        /// </summary>
        private Vector3 checkNavPoint;
        /// <summary>
        /// Counts planning passes made while leaving or while more than 10 m from the door. Above
        /// 5, a new front nav point may be chosen even though one exists.
        /// </summary>
        private float checkNavTime;
        /// <summary>
        /// Transform of the child Animator. It is pinned to local zero every frame so the mesh
        /// stays on the passenger object.
        /// </summary>
        private Transform animTrans;
        private Collider pasCollider;
        /// <summary>
        /// Box obstacle the detour logic steers around. SelectSideCol reads it, and CheckSideCol
        /// replaces it when it meets another box.
        /// </summary>
        private BoxCollider checkBoxCol;
        /// <summary>
        /// Keep-running flag for GoToBusOrEnd. Once it is false, the loop ends itself on its next
        /// pass.
        /// </summary>
        private bool lastPasToBusCor;
        private int defIgnorLayer;
        private float x;
        private float y;
        private float rayAng;
        private Transform nearDoor;
        /// <summary>
        /// Squared distance to the chosen door. Its default 0 marks ChoseNearDoor's first call.
        /// </summary>
        private float distToDoor;
        private float checkDistToTarget;
        private float distToHit;
        /// <summary>
        /// Yaw offset in radians that centres FindPointToTarget's fan. A value of 0 centres the fan
        /// on the passenger's forward direction.
        /// </summary>
        private float ang;
        private Vector3 dropPoint;
        /// <summary>
        /// Whether the forward checks found a real block. On the ground, Update holds the passenger
        /// still only when this is set and speed is 0.
        /// </summary>
        private bool pathBlock;
        private int iter;
        /// <summary>
        /// Box geometry scratch shared by SelectSideCol and CheckSideCol. A recursive CheckSideCol
        /// call overwrites all of these fields.
        /// </summary>
        private Vector3 colCenter;
        private Vector3 colDir;
        private Vector3 toOther;
        private Vector3 checkSide1;
        private Vector3 checkSide2;
        private float angFromTarget;
        /// <summary>
        /// Signed local offsets of the two side points. The sign picks which side of the box the
        /// point lands on, and the added 1 pushes the point past the box edge.
        /// </summary>
        private float xSize;
        private float zSize;
        private float xSize2;
        private float zSize2;
        private float colDist;
        private bool sideFree;

        #endregion 

        #region UnityMethods

        // Use this for initialization
        void Start()
		{

            // Tutorial mode depends only on the loaded scene name. It decides which component
            // Start fetches from the Player-tagged object.
            if (Application.loadedLevelName == "tutorial")
            {
                IsTutorial = true;
            }
            else
            {
                IsTutorial = false;
            }

            if (!IsTutorial)
            {
                // Only one of busControl and busControlTutorial is filled in; IsDoorOpen picks
                // between them with IsTutorial.
                busControl = GameObject.FindGameObjectWithTag("Player").GetComponent<BusControl>();
            }
            else
            {
                busControlTutorial = GameObject.FindGameObjectWithTag("Player").GetComponent<Tutorial>();
            }

            // Defaults are captured once, so later code can restore the mask, arrival radius and
            // speed after boarding, slowing and leaving.
            defIgnorLayer = ignorLayer;
            // In-bus speed is fixed from the inspector speed at start. Example: speed 1.5 gives
            // 0.75.
            speedInBus = speed * 0.5f;
            defCheckDist = checkDist;
            defSpeed = speed;
            // With prevSpeed at 0, Update's first animation check fires as soon as speed is
            // nonzero.
            prevSpeed = 0;

            // Find Animator
            #region Anim Find
            if (!GetComponent<AnimatorController>())
            {
                Debug.LogError("На пассажире " + gameObject.name + " нет контроллера анимаций!");
                return;
            }

            // Idle is started before any movement, so the first speed change switches from Idle to
            // Walk.
            animControl = GetComponent<AnimatorController>();

            animControl.StatePlay("Idle");

            // The first Animator found among the children supplies the transform that Update pins
            // to local zero.
            animTrans = GetComponentInChildren<Animator>().gameObject.transform;

            if (!animTrans)
            {
                Debug.LogError("На пассажире " + gameObject.name + " нет объекта с анимациями!");
            }
            #endregion

            // This must be a CapsuleCollider: the seat-arrival and walk-off steps cast it to
            // change its radius.
            pasCollider = GetComponent<Collider>();

            // The passenger has to start under a BusStop. That stop's door array decides when
            // boarding happens, and the passenger is removed from that stop when it boards.
            startStop = transform.parent.gameObject.GetComponent<BusStop>();

            ray = new Ray();
        }

        // Update is called once per frame
        void Update()
        {

            // While time is paused nothing moves or changes state. The coroutines wait in scaled
            // time, so they pause as well.
            if (Time.timeScale == 0)
            {
                return;
            }

            // Update animation type
            if (playerBus != null && prevSpeed != speed && curState != 3 && animControl.CurrentState != AnimatorController.State.StandUp)
            {
                // Animations change only when speed differs from the last applied value, so a clip
                // is not restarted every frame; state 3 and StandUp are left alone. Example: the
                // coroutine sets 0.2, Update plays Walk at animator speed 0.2, and the next frame
                // sees prevSpeed equal and does nothing.
                if (speed == 0)
                {
                    if (animControl.CurrentState != AnimatorController.State.Idle)
                    {
                        animControl.StatePlay("Idle");
                    }
                    animControl.animator.speed = 1;
                }
                else
                {
                    // Exact float comparison works here because this file only assigns stored
                    // values to speed: slowSpeed, 0, speedInBus or defSpeed.
                    if (speed == slowSpeed)
                    {
                        if (animControl.CurrentState != AnimatorController.State.Walk)
                        {
                            animControl.StatePlay("Walk");
                        }
                        animControl.animator.speed = slowSpeed;
                    }
                    else
                    {
                        if (animControl.CurrentState != AnimatorController.State.Walk)
                        {
                            animControl.StatePlay("Walk");
                        }
                        animControl.animator.speed = 1;
                    }
                }
                prevSpeed = speed;
            }

            #region PassangerNoBus
            // Ground walking in state 0, toward the door or, after leaving, toward the drop
            // marker. Once pathToPlace[0] is null the in-bus branch below is tried instead, and
            // that branch needs goTo.
            if (pathToPlace[0] != null && curState == 0)
            {
                // Move to bus stop

                if (!isWalkOff && goTo != pathToPlace[0])
                {
                    // Only a boarding passenger re-aims at the door here. A leaving passenger has
                    // goTo null, and its pathToPlace[0] is the drop marker.
                    goTo = pathToPlace[0];
                    targetPos = goTo.position;
                }

                // The passenger stands still only when the coroutine both reported a block and set
                // speed to 0.
                if (!pathBlock || (pathBlock && speed > 0))
                {

                    newPos = transform.position;
                    // Step of speed * deltaTime toward targetPos. The current height is kept until
                    // the navmesh adjusts it.
                    newPos = Vector3.MoveTowards(newPos, targetPos, Time.deltaTime * speed);
                    newPos.y = transform.position.y;

                    // NavMesh.Raycast returns false when the straight segment stays on the
                    // navmesh, and the step then takes the reported position. A blocked step keeps
                    // the straight step.
                    if (!NavMesh.Raycast(transform.position, newPos, out navPoint, 1))
                    {
                        // An infinite coordinate means the query gave no point, so only finite
                        // results replace the step.
                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                        {
                            newPos = navPoint.position;
                        }
                    }
                    else
                    {
                        NavMesh.SamplePosition(newPos, out navPoint, 1f, 1);
                    }

                    if (isWalkOff)
                    {
                        // While leaving, the height blends toward the navmesh height instead of
                        // snapping, so the drop out of the bus is spread over several frames.
                        newPos.y = Mathf.Lerp(transform.position.y, newPos.y, Time.deltaTime * 2);
                    }

                    // The position is written only when no component is NaN.
                    if (!float.IsNaN(newPos.x) && !float.IsNaN(newPos.y) && !float.IsNaN(newPos.z))
                    {
                        transform.position = newPos;
                    }

                    lookPos = targetPos;
                    lookPos.y = transform.position.y;

                    // Squared distance to a target flattened to the passenger's height; checkDist
                    // is squared as well.
                    dist = (transform.position - lookPos).sqrMagnitude;

                    if (dist > checkDist)
                    {
                        // Look at target point
                        lookPos = targetPos - transform.position;
                        lookPos.y = 0;
                        curRotation = Quaternion.LookRotation(lookPos);
                        // The turn rate grows with speed, and the + 1 keeps the passenger turning
                        // even when it is stopped.
                        transform.rotation = Quaternion.Slerp(transform.rotation, curRotation, Time.deltaTime * (speed + 1));
                    }
                    else
                    {
                        // Target near
                        if (isBypass)
                        {
                            // A detour point has been reached. The nav point sentinel is cleared
                            // so the coroutine picks a new one, and the target returns to the
                            // door.
                            checkNavPoint.x = 0.0f;
                            targetPos = pathToPlace[0].position;
                            isBypass = false;

                            if (!isWalkOff)
                            {
                                // ang is a field, so this angle to the bus's right axis centres
                                // FindPointToTarget's fan until the coroutine recomputes it.
                                ang = Vector3.Angle(playerBus.gameObject.transform.right, transform.position - playerBus.gameObject.transform.position);
                            }
                        }
                        else
                        {
                            if (!isWalkOff)
                            {
                                // Check door
                                if (playerBus.isExitFree[pathToPlace[0].GetSiblingIndex()] && playerBus.busReadyToTake)
                                {
                                    if (!(startStop.isTutor ? startStop.bc1.door : startStop.bc.door)[pathToPlace[0].GetSiblingIndex()])
                                    {
                                        if (!pasCollider.isTrigger)
                                        {
                                            // The collider becomes a trigger for the walk through
                                            // the bus. It is made solid again when the passenger
                                            // steps out at its destination.
                                            pasCollider.isTrigger = true;
                                        }

                                        // Clearing the flag ends GoToBusOrEnd's loop on its next
                                        // pass.
                                        lastPasToBusCor = false;
                                        StopCoroutine(GoToBusOrEnd());

                                        if (seatPlace == null)
                                        {
                                            // A seat is requested here only if the coroutine did
                                            // not already get one on the approach.
                                            playerBus.TakePassanger(gameObject);
                                        }

                                        // Ownership moves from the stop to the bus. The passenger
                                        // is removed from the stop's list, added to
                                        // passengersOnBus, and counted once in CountEnteredHumans.
                                        startStop.RemovePas(gameObject);
                                        startStop = null;

                                        playerBus.passengersOnBus.Add(gameObject);
                                        playerBus.CountEnteredHumans++;

                                        // Parenting keeps the world position, so nothing jumps;
                                        // from now on the passenger follows the seat's transform.
                                        transform.SetParent(seatPlace, true);

                                        // Inside the bus the passenger walks at half speed,
                                        // heading first for the inner door point in state 1.
                                        speed = speedInBus;

                                        goTo = pathToPlace[1];
                                        targetPos = goTo.position;

                                        if (animControl.CurrentState != AnimatorController.State.Walk)
                                        {
                                            animControl.StatePlay("Walk");
                                        }

                                        curState = 1;

                                        isBypass = false;
                                        dist = (transform.position - targetPos).sqrMagnitude;

                                        // Tighter squared arrival radius inside the bus: 0.04 is
                                        // 0.2 m.
                                        checkDist = 0.04f;

                                        // Clears the Bus layer bit: ~(~mask | busBit) equals mask
                                        // & ~busBit. Example: mask 0b1111 with Bus on layer 2
                                        // becomes 0b1011, so the bus's own colliders no longer
                                        // stop these rays.
                                        ignorLayer = ~defIgnorLayer;
                                        ignorLayer |= 1 << LayerMask.NameToLayer("Bus");
                                        ignorLayer = ~ignorLayer;
                                        busIgnor = true;

                                        // Returning skips the rest of this frame, including the
                                        // mesh pinning, because the state has just changed.
                                        return;
                                    }
                                }

                                // Not able to board yet, so the passenger stands idle at the door.
                                // The coroutine's speed reset later starts it walking again.
                                if (animControl.CurrentState != AnimatorController.State.Idle)
                                {
                                    speed = 0;
                                    animControl.StatePlay("Idle");
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region PassangerBus
            else if (goTo != null)
            {
                // x == 0 is the unset marker, so the target is reloaded from the current waypoint.
                if (targetPos.x == 0)
                {
                    targetPos = goTo.position;
                }

                // While the passenger has a parent, the target is re-read from goTo every frame,
                // so it follows the waypoint if the waypoint moves.
                if (transform.parent)
                {
                    if (!AlreadyInside)
                    {
                        AlreadyInside = true;
                        playerBus.PassangerInsideTheBus(seatPlaceIndex);
                    }

                    targetPos = goTo.position;

                    // A leaving passenger parked in state 2 while the bus is not ready freezes
                    // here, still pinning the mesh, until busReadyToTake is set again.
                    if (curState == 2 && speed == 0 && isWalkOff && !playerBus.busReadyToTake)
                    {
                        animTrans.localPosition = Vector3.zero;
                        return;
                    }
                }

                // pasInFront is recomputed from scratch each frame by the rays below.
                pasInFront = false;

                if (curState != 3)
                {
                    // Rays start one unit along the passenger's local up, roughly at body height.
                    viewPos = transform.position + transform.up;
                    ray.origin = viewPos;
                    ray.direction = new Vector3(targetPos.x, viewPos.y, targetPos.z) - viewPos;
                    int i = 0;

                    dirToTarget = targetPos - transform.position;
                    // Unit direction to the target, used as the base for the two rays bent by
                    // angelDir.
                    dirToTarget = dirToTarget / dirToTarget.magnitude;

                    // States 0 and 1 cast three rays: straight toward the target for 2 m, and two
                    // 0.4 m rays bent by the bus's angelDir offsets. State 2 casts only the
                    // straight ray. The loop stops at the first ray that finds a passenger who
                    // counts.
                    while (i < (curState < 2 ? 3 : 1) && !pasInFront)
                    {
                        switch (i)
                        {
                            case 0:
                                Debug.DrawRay(ray.origin, ray.direction * 2f, Color.blue);
                                pasInFront = Physics.Raycast(ray, out hit, 2f, ignorLayer);
                                break;
                            case 1:
                                ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[0]);
                                Debug.DrawRay(ray.origin, ray.direction * 0.4f, Color.blue);
                                pasInFront = Physics.Raycast(ray, out hit, 0.4f, ignorLayer);
                                break;
                            case 2:
                                ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[1]);
                                Debug.DrawRay(ray.origin, ray.direction * 0.4f, Color.blue);
                                pasInFront = Physics.Raycast(ray, out hit, 0.4f, ignorLayer);
                                break;
                            default:
                                break;
                        }
                        if (pasInFront)
                        {
                            Debug.DrawLine(ray.origin, hit.point, Color.yellow);
                            // Only Enemy-tagged objects count, and they are read as passengers. A
                            // passenger already in state 3 is ignored.
                            if (hit.collider.tag == "Enemy")
                            {
                                if(hit.collider.gameObject.GetComponent<Passanger>().curState == 3)
                                {
                                    pasInFront = false;
                                }
                            }
                            else
                            {
                                pasInFront = false;
                            }
                        }
                        i++;
                    }

                    if (pasInFront)
                    {

                        // Only a passenger going the same way (both boarding or both leaving)
                        // through the same door changes this one's speed.
                        nearPas = hit.collider.gameObject.GetComponent<Passanger>();

                        if (nearPas.isWalkOff == isWalkOff && nearPas.pathToPlace[0] == pathToPlace[0])
                        {
                            if (nearPas.speed != 0)
                            {
                                // The passenger ahead is moving. Example with checkPasDist 1: a
                                // hit at 0.5 gives slowSpeed, a hit at 0.15 gives 0 (below 0.3),
                                // and a hit at 1.5 restores speedInBus. When this passenger is
                                // already slow or stopped, the slow band reaches out to 1.1.
                                if (hit.distance < (speed > slowSpeed ? checkPasDist : checkPasDist + 0.1f) && hit.distance > 0.2f)
                                {
                                    speed = slowSpeed;
                                }
                                else if (hit.distance < (speed != 0 ? 0.3f : 0.4f))
                                {
                                    speed = 0;
                                }
                                else if (speed != speedInBus)
                                {
                                    speed = speedInBus;
                                }
                            }
                            else
                            {
                                // The passenger ahead has stopped, so whichever passenger is
                                // nearer its goal goes first. Boarding passengers compare
                                // distances to their targetPos; leaving passengers compare
                                // distances to their door.
                                float curDist, enemyCurDist;

                                if (!isWalkOff)
                                {
                                    curDist = (transform.position - targetPos).sqrMagnitude;
                                    enemyCurDist = (nearPas.transform.position - nearPas.targetPos).sqrMagnitude;
                                }
                                else
                                {
                                    curDist = (transform.position - pathToPlace[0].position).sqrMagnitude;
                                    enemyCurDist = (nearPas.transform.position - nearPas.pathToPlace[0].position).sqrMagnitude;
                                }

                                // This passenger is the nearer one, so it keeps walking rather
                                // than queueing behind.
                                if(enemyCurDist > curDist)
                                {
                                    speed = speedInBus;
                                }
                                else if (hit.distance < checkPasDist && hit.distance > 0.2f)
                                {
                                    speed = slowSpeed;
                                }
                                else if (hit.distance < (speed != 0 ? 0.3f : 0.4f))
                                {
                                    speed = 0;
                                }
                                else if (speed != speedInBus)
                                {
                                    speed = speedInBus;
                                }
                            }
                        }
                    }
                    else if (speed != speedInBus)
                    {
                        speed = speedInBus;
                    }
                }
                else if (speed != speedInBus)
                {
                    speed = speedInBus;
                }

                // Если в автобусе, меняем дверь если это здесь же не уже надо выходить
                if (isWalkOff && curState == 2)
                {
                    // In state 2 a leaving passenger switches to the nearest open door before
                    // reaching its exit. That door is marked as taken, and the bus recomputes its
                    // free doors.
                    Transform door = GetNearOpenDoor();

                    if (door != null && door != pathToPlace[0])
                    {
                        pathToPlace[0] = door;
                        pathToPlace[1] = door.GetChild(0);
                        playerBus.isExitFree[door.GetSiblingIndex()] = false;
                        playerBus.CheckDoorsForFree();
                        goTo = pathToPlace[1];
                        targetPos = goTo.position;
                    }
                }

                if (speed != 0)
                {
                    // No step is taken while speed is 0; rotation and arrival checks still run.
                    newPos = transform.position;
                    newPos = Vector3.MoveTowards(newPos, targetPos, Time.deltaTime * speed);

                    // Only state 3 keeps the current height; other states move in full 3D toward
                    // the waypoint.
                    if (curState == 3)
                    {
                        newPos.y = transform.position.y;
                    }

                    if (!float.IsNaN(newPos.x) && !float.IsNaN(newPos.y) && !float.IsNaN(newPos.z))
                    {
                        transform.position = newPos;
                    }
                }

                lookPos = targetPos;

                // In state 3 the arrival test ignores height. Elsewhere it uses the full 3D
                // squared distance.
                if (curState == 3)
                {
                    lookPos.y = transform.position.y;
                }

                dist = (transform.position - lookPos).sqrMagnitude;

                if (dist > checkDist)
                {
                    // Look at target point
                    lookPos = targetPos - transform.position;
                    lookPos.y = 0;
                    curRotation = Quaternion.LookRotation(lookPos);
                    // The turn rate scales with speed, so a stopped passenger does not rotate
                    // here.
                    transform.rotation = Quaternion.Slerp(transform.rotation, curRotation, Time.deltaTime * speed * 2.0f);
                }
                else
                {
                    switch (curState)
                    {
                        #region Standing to the stop stay

                        case 1:
                            if (isWalkOff)
                            {
                                #region Free in the bus
                                // A leaving passenger has reached the outer door marker and now
                                // becomes a ground walker at destStop. The steps run in order: the
                                // collider turns solid, the parent becomes the stop, a marker at
                                // walkOffPos replaces pathToPlace[0], goTo is cleared so state 0
                                // runs next frame, and the Bus layer returns to the mask.
                                checkNavPoint.x = 0f;
                                pasCollider.isTrigger = false;
                                transform.SetParent(destStop.transform, true);

                                speed = defSpeed;

                                animControl.StatePlay("Walk");

                                // Marker object for the drop point. WaitOffDestroy destroys it
                                // together with the passenger.
                                walkOffGO = new GameObject(name + " OffPos");

                                walkOffGO.transform.parent = destStop.gameObject.transform;
                                walkOffGO.transform.position = walkOffPos;

                                // The passenger is removed from playerBus.passangers, then the bus
                                // recomputes which doors are free.
                                playerBus.passangers.Remove(this);
                                playerBus.CheckDoorsForFree();

                                pathToPlace[0] = walkOffGO.transform;
                                targetPos = walkOffPos;

                                goTo = null;

                                curState = 0;
                                ignorLayer = defIgnorLayer;
                                busIgnor = false;

                                // From here the stop lists the passenger again, until it reaches
                                // the drop point and is removed.
                                destStop.PassengersOnStop.Add(gameObject);

                                checkDist = defCheckDist;

                                // The first target is a navmesh point up to 1.5 m straight ahead,
                                // flagged as a detour, so on reaching it state 0 re-aims at the
                                // drop marker.
                                Vector3 checkPos = transform.position + transform.forward * 1.5f;

                                // If the segment is clear, the raycast end point is used. If it is
                                // blocked, the edge point is used, then replaced by a navmesh
                                // sample within 1.5 m of the point ahead when such a sample
                                // exists.
                                if (!NavMesh.Raycast(transform.position, checkPos, out navPoint, 1))
                                {
                                    isBypass = true;

                                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                    {
                                        checkPos = navPoint.position;
                                    }

                                    targetPos = checkPos;
                                    Debug.DrawRay(checkPos, Vector3.up, Color.magenta, 1);
                                }
                                else
                                {
                                    isBypass = true;
                                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                    {
                                        targetPos = navPoint.position;
                                    }

                                    NavMesh.SamplePosition(checkPos, out navPoint, 1.5f, 1);
                                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                    {
                                        isBypass = true;
                                        checkPos = navPoint.position;
                                        targetPos = checkPos;
                                    }
                                    else
                                    {
                                        print("Infinity1");
                                    }

                                    Debug.DrawRay(targetPos, Vector3.up, Color.magenta, 1);
                                }


                                lastPasToBusCor = true;
                                // GoToBusOrEnd takes over the walk to the drop point, starting
                                // after a zero-second wait.
                                StartCoroutine(WaitGoToBusOrEnd(0));

                                #endregion
                            }
                            else
                            {
                                #region Standing in a cue
                                // A boarding passenger at the inner door point goes on to the
                                // optional waypoint if there is one. Otherwise state 2 is reached
                                // in place and sends it to the seat on the next frame.
                                if (pathToPlace[2] == null)
                                {
                                    curState = 2;
                                }
                                else
                                {
                                    goTo = pathToPlace[2];
                                    targetPos = goTo.position;
                                    lookPos = targetPos;
                                    curState = 2;
                                }

                                // The passenger joins the bus's passangers list once it is past
                                // the door.
                                playerBus.passangers.Add(this);
                                #endregion
                            }
                            break;
                        #endregion

                        #region Path on the bus

                        case 2:
                            if (isWalkOff)
                            {
                                // A leaving passenger at the inner door point has three cases. Bus
                                // ready and door closed: it stops and drops back to state 3, which
                                // looks for another open door. Bus ready and door open: it heads
                                // out to the outer marker in state 1. Bus not ready: it waits idle
                                // here.
                                if (playerBus.busReadyToTake && (destStop.isTutor ? destStop.bc1.door : destStop.bc.door)[pathToPlace[0].GetSiblingIndex()])
                                {
                                    targetPos = goTo.position;
                                    speed = 0;
                                    animControl.StatePlay("Idle");

                                    curState = 3;
                                }
                                else if (playerBus.busReadyToTake && !(destStop.isTutor ? destStop.bc1.door : destStop.bc.door)[pathToPlace[0].GetSiblingIndex()])
                                {
                                    goTo = pathToPlace[0];
                                    targetPos = goTo.position;
                                    lookPos = targetPos;
                                    curState = 1;
                                }
                                else
                                {
                                    targetPos = goTo.position;
                                    speed = 0;
                                    animControl.StatePlay("Idle");
                                }
                            }
                            else
                            {
                                // A boarding passenger at the waypoint walks on to the seat in
                                // state 3, with the animator back at normal speed.
                                speed = speedInBus;
                                goTo = seatPlace;
                                targetPos = goTo.position;
                                lookPos = targetPos;
                                curState = 3;
                                animControl.animator.speed = 1;

                                // For a window seat, if the first thing the unmasked ray toward
                                // the seat meets is a seated passenger, that passenger starts its
                                // Turn animation.
                                if (isSit && playerBus.isWindowSit[seatPlaceIndex] && Physics.Raycast(transform.position + transform.up, seatPlace.position - transform.position, out hit) && hit.collider.tag == "Enemy" && hit.collider.gameObject.GetComponent<Passanger>().isSit)
                                {
                                    StartCoroutine(hit.collider.gameObject.GetComponent<Passanger>().Turn());
                                }
                            }

                            break;
                        #endregion

                        #region Stand in a door state

                        case 3:
                            if (isWalkOff)
                            {
                                // A leaving passenger at the waypoint checks its door. If the door
                                // is closed, it switches to the first open sibling door and marks
                                // it taken. If no door is open, the break keeps it here and the
                                // check repeats next frame.
                                if ((destStop.isTutor ? destStop.bc1.door : destStop.bc.door)[pathToPlace[0].GetSiblingIndex()])
                                {
                                    foreach (Transform item in pathToPlace[0].parent)
                                    {
                                        if (!(destStop.isTutor ? destStop.bc1.door : destStop.bc.door)[item.GetSiblingIndex()])
                                        {
                                            pathToPlace[0] = item;
                                            pathToPlace[1] = item.GetChild(0);
                                            playerBus.isExitFree[item.GetSiblingIndex()] = false;
                                            break;
                                        }
                                    }
                                }

                                if ((destStop.isTutor ? destStop.bc1.door : destStop.bc.door)[pathToPlace[0].GetSiblingIndex()])
                                {
                                    break;
                                }

                                playerBus.CheckDoorsForFree();

                                // The capsule radius grows by 0.1 while walking out and shrinks by
                                // 0.1 on reaching the seat. These two steps have to stay paired,
                                // or the radius drifts with every ride.
                                goTo = pathToPlace[1];
                                ((CapsuleCollider)pasCollider).radius = ((CapsuleCollider)pasCollider).radius + 0.1f;

                                targetPos = goTo.position;
                                lookPos = targetPos;
                                if (curState == 3)
                                {
                                    lookPos.y = transform.position.y;
                                }

                                dist = (transform.position - lookPos).sqrMagnitude;

                                lookPos = targetPos;

                                // Back to state 2, heading for the inner door point of the chosen
                                // door.
                                curState = 2;
                            }
                            else
                            {
                                // A boarding passenger at the seat stops steering (goTo becomes
                                // null), restarts the settle counter, and plays SitDown or Idle.
                                speed = speedInBus;
                                goTo = null;
                                onPlace = true;
                                frames = 0;
                                animControl.animator.speed = 1;
                                ((CapsuleCollider)pasCollider).radius = ((CapsuleCollider)pasCollider).radius - 0.1f;

                                if (isSit)
                                {
                                    animControl.StatePlay("SitDown");
                                }
                                else
                                {
                                    animControl.StatePlay("Idle");
                                }
                            }

                            break;
                            #endregion

                    }
                }
            }
            #endregion

            // Fix position mesh

            animTrans.localPosition = Vector3.zero;
            
            // Reach

            if (onPlace && !goTo)
            {
                // Settle step: for 100 frames the local rotation and position ease toward the seat
                // pose, then they snap exactly and onPlace is cleared. The count is in frames, so
                // at 60 fps this takes about 1.7 s.
                curRotation = transform.localRotation;
                transform.localRotation = Quaternion.Slerp(curRotation, seatRotation, Time.deltaTime * 2);
                if (isSit)
                {
                    transform.localPosition = Vector3.Slerp(transform.localPosition, sitPosition, Time.deltaTime);
                }
                else
                {
                    transform.localPosition = Vector3.Slerp(transform.localPosition, Vector3.zero, Time.deltaTime);
                }

                frames++;
                if (frames > 100)
                {
                    transform.localRotation = Quaternion.identity;

                    if (isSit)
                    {
                        transform.localPosition = sitPosition;
                    }
                    else
                    {
                        transform.localPosition = Vector3.zero;
                    }

                    onPlace = false;
                }
            }

        }

        /// <summary>
        /// Planning loop for ground walking, run every 0.1 s while lastPasToBusCor is set. Each
        /// pass measures the squared distance to the door. Near the door it handles boarding or the
        /// final walk-off arrival; otherwise it casts forward rays, adjusts speed around passengers
        /// and the bus, and picks detour points. Many branches start a fresh copy through
        /// WaitGoToBusOrEnd and end the current one with yield break.
        /// </summary>
        private IEnumerator GoToBusOrEnd()
        {
            while (true)
            {
                if (!lastPasToBusCor)
                {
                    yield break;
                }

                if (!isWalkOff)
                {

                    // While boarding, the target is reset each pass to the nearest open door, or
                    // to the nearest door of any state when none is open.
                    Transform door = GetNearOpenDoor();

                    if (door == null)
                    {
                        door = GetNearClosedDoor();
                    }

                    if (door != null && door != pathToPlace[0])
                    {
                        pathToPlace[0] = door;
                        pathToPlace[1] = door.GetChild(0);
                        goTo = pathToPlace[1];
                        targetPos = goTo.position;
                    }


                }

                // The door becomes the target when targetPos is unset, or when a boarding
                // passenger is not on a detour.
                if (targetPos.x == 0 || (!isBypass && !isWalkOff))
                {
                    targetPos = pathToPlace[0].position;
                }

                if (!isWalkOff)
                {
                    // A boarding passenger whose waypoint is the door itself, or who has no
                    // waypoint, is taken off any detour.
                    if (pathToPlace[0] == goTo || goTo == null)
                    {
                        isBypass = false;
                    }
                }
				
				newDistToTarget = (transform.position - pathToPlace[0].position).sqrMagnitude;

                // distToStopNearDoor is compared with a squared distance, so it acts as a squared
                // radius.
                if (newDistToTarget < playerBus.distToStopNearDoor)
                {
                    #region PassangerNearDoor

                    if (!isWalkOff)
                    {
                        bool enterDoor = false;

                        // Выбор оптимальной двери
                        if (!IsDoorOpen(pathToPlace[0]))
                        {
							// The current door is closed, so the passenger moves to the first open
							// sibling in child order, not the nearest one, and goTo becomes that
							// door marker.
							foreach(Transform current in pathToPlace[0].parent)
							{
								if (IsDoorOpen(current))
								{
									pathToPlace[0] = current;
									goTo = pathToPlace[0];
									targetPos = goTo.position;
									pathToPlace[1] = current.GetChild(0);
									break;
								}
							}
                        }

                        // Проверка на выход из автобуса
                        if (playerBus.isExitFree[pathToPlace[0].GetSiblingIndex()] && playerBus.busReadyToTake)
                        {
                            if (!(startStop.isTutor ? startStop.bc1.door : startStop.bc.door)[pathToPlace[0].GetSiblingIndex()])
                            {
                                // With no seat yet, the passenger asks the bus for one, shortens
                                // its follow distance to 0.6 and checks again after 0.1 s.
                                if (seatPlace == null)
                                {
                                    isBypass = false;
                                    checkPasDist = 0.6f;
                                    playerBus.TakePassanger(gameObject);
                                    checkNavPoint.x = 0;
                                    yield return new WaitForSeconds(0.1f);

                                    continue;
                                }
                                else
                                {
                                    // With a seat and within 1 m of the door, the Bus layer is
                                    // dropped from the mask so the bus body stops the rays no
                                    // longer. enterDoor then skips the block probes and lets the
                                    // general steering run.
                                    if (newDistToTarget < 1 && !busIgnor)
                                    {
                                        ignorLayer = ~defIgnorLayer;
                                        ignorLayer |= 1 << LayerMask.NameToLayer("Bus");
                                        ignorLayer = ~ignorLayer;
                                        busIgnor = true;
                                        pathToPlace[1] = pathToPlace[0].GetChild(0);
                                    }

                                    enterDoor = true;
                                }
                            }
                        }

                        if (!enterDoor)
                        {
                            // Проверка пути
                            pathBlock = false;

                            // Three short probes: toward the target for 0.5 m, then right and left
                            // for 0.3 m. Only a Player-tagged hit, which is the bus, counts as a
                            // block.
                            viewPos = transform.position + transform.up;
                            ray.origin = viewPos;

                            iter = 0;

                            while (iter < 3 && !pathBlock)
                            {
                                switch (iter)
                                {
                                    case 0:
                                        ray.direction = new Vector3(targetPos.x, viewPos.y, targetPos.z) - viewPos;
                                        Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                                        pathBlock = Physics.Raycast(ray, out hit, 0.5f, ignorLayer);
                                        break;
                                    case 1:
                                        ray.direction = transform.right;
                                        Debug.DrawRay(ray.origin, ray.direction * 0.3f, Color.blue);
                                        pathBlock = Physics.Raycast(ray, out hit, 0.3f, ignorLayer);
                                        break;
                                    case 2:
                                        ray.direction = transform.right * -1;
                                        Debug.DrawRay(ray.origin, ray.direction * 0.3f, Color.blue);
                                        pathBlock = Physics.Raycast(ray, out hit, 0.3f, ignorLayer);
                                        break;
                                    default:
                                        break;
                                }

                                if (pathBlock)
                                {                                
                                    if (hit.collider.tag == "Player")
                                    {
                                        // The bus is straight ahead. The passenger tries a step of
                                        // 0.5 m to the right, else to the left, else backwards
                                        // away from the target.
                                        if (iter == 0)
                                        {
                                            ray.direction = transform.right;
                                            pathBlock = Physics.Raycast(ray, out hit, 0.5f, ignorLayer);
                                            if (pathBlock)
                                            {
                                                ray.direction = transform.right * -1;
                                                pathBlock = Physics.Raycast(ray, out hit, 0.5f, ignorLayer);
                                                if (pathBlock)
                                                {
                                                    ray.direction = new Vector3(targetPos.x, viewPos.y, targetPos.z) - viewPos;
                                                    // Both sides are blocked, so lookPos lies half a
                                                    // metre behind, opposite the direction to the
                                                    // target.
                                                    lookPos = transform.position - ray.direction * 0.5f;
                                                }
                                                else
                                                {
                                                    lookPos = transform.position + ray.direction * 0.5f;
                                                }
                                            }
                                            else
                                            {
                                                lookPos = transform.position + ray.direction * 0.5f;
                                            }
                                        }
                                        else if (iter == 1)
                                        {
                                            Debug.DrawLine(ray.origin, hit.point, Color.red);
                                            ray.direction = transform.right * -1;
                                            Debug.DrawRay(ray.origin, ray.direction, Color.green);
                                            lookPos = transform.position + ray.direction * 0.5f;
                                        }
                                        else
                                        {
                                            Debug.DrawLine(ray.origin, hit.point, Color.red);
                                            ray.direction = transform.right;
                                            Debug.DrawRay(ray.origin, ray.direction, Color.green);
                                            lookPos = transform.position + ray.direction * 0.5f;
                                        }
                                        // The step point must lie within 0.3 m of the navmesh. If
                                        // it does, it becomes a detour target and a fresh loop
                                        // starts after 0.1 s; if not, the passenger stops.
                                        NavMesh.SamplePosition(lookPos, out navPoint, 0.3f, 1);
                                        if (navPoint.position.x != float.PositiveInfinity)
                                        {
                                            speed = defSpeed;
                                            pathBlock = false;
                                            if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                            {
                                                targetPos = navPoint.position;
                                            }

                                            Debug.DrawLine(navPoint.position, navPoint.position + Vector3.up, Color.magenta, 0.5f);

                                            isBypass = true;
                                            checkNavPoint.x = 0.0f;
        
                                            StartCoroutine(WaitGoToBusOrEnd(0.1f));
                                            yield break;
                                        }
                                        else
                                        {
                                            speed = 0;
                                            Debug.DrawLine(ray.origin, hit.point, Color.red);
                                        }
                                    }
                                    else
                                    {
                                        pathBlock = false;
                                    }
                                }
                                iter++;

                            }

                            // No detour was set, so the passenger waits at the door.
                            if (!isBypass)
                            {
                                speed = 0;
                            }

                            // The near-door pass ends here, and the general steering below is
                            // skipped.
                            yield return new WaitForSeconds(0.1f);
                            continue;
                        }
                        #endregion
                    }
                    else
                    {
                        // While there is a seat and no drop marker yet, the bus is notified
                        // through BedoreEnterPlaceFree on every pass.
                        if (seatPlace != null && walkOffGO == null)
                        {
                           playerBus.BedoreEnterPlaceFree(this);
                        }

                        // Horizontal squared distance to the final point. Arrival is below 0.2,
                        // about 0.45 m.
                        checkDistToTarget = (transform.position - new Vector3(pathToPlace[0].position.x, transform.position.y, pathToPlace[0].position.z)).sqrMagnitude;


                        if (checkDistToTarget < 0.2f)
                        {
                            // Final arrival: the passenger stops, forgets the waypoint and the
                            // walk-off flag, and ends the loop. With a drop marker it leaves the
                            // stop's list and is destroyed after 0.2 s; without one it turns back
                            // to the rotation stored on ChoseNearDoor's first call.
                            speed = 0;
                            pathToPlace[0] = null;
                            isWalkOff = false;
                            lastPasToBusCor = false;
                            if (walkOffGO != null)
                            {
                                pathToPlace[0] = null;
                                destStop.PassengersOnStop.Remove(gameObject);
                                StartCoroutine(WaitOffDestroy());
                            }
                            else
                            {
                                StopCoroutine(TurnToStart());
                                StartCoroutine(TurnToStart());
                            }

                            yield break;
                        }
                        else
                        {
                            // Without a drop marker, the passenger keeps polling here and never
                            // reaches the steering below.
                            if (walkOffGO == null)
                            {
                                yield return new WaitForSeconds(0.2f);
                                checkNavPoint.x = 0;
                                continue;
                            }
                        }
                    }
                }

                #region PassangerNearBus

                // Beyond about 1.7 m (squared 3) from the door, the bus's colliders count again.
                if (newDistToTarget > 3 && busIgnor)
                {
                    ignorLayer = defIgnorLayer;
                    busIgnor = false;
                }

                if (!isBypass)
                {
                   // Probe length is the distance to the door, or to the detour point while
                   // bypassing. It is clamped to 1..5 m when boarding and 1..7 m when leaving.
                   // Example: a squared door distance of 49 gives 7, clipped to 5 when boarding;
                   // 0.25 gives 0.5, raised to 1.
                   distToHit = Mathf.Sqrt(newDistToTarget);
                }
                else
                {
                    distToHit = (transform.position - targetPos).magnitude;
                }

                distToHit = distToHit > (!isWalkOff ? 5 : 7) ? (!isWalkOff ? 5 : 7) : distToHit;
                distToHit = distToHit > 1 ? distToHit : 1;

                pasInFront = false;
                pathBlock = false;

                viewPos = transform.position + transform.up;
                ray.origin = viewPos;
                ray.direction = new Vector3(targetPos.x, viewPos.y, targetPos.z) - viewPos;

                iter = 0;

                dirToTarget = targetPos - transform.position;
                dirToTarget = dirToTarget / dirToTarget.magnitude;
                dirToTarget.y = 0;

                // Per-pass reset: no known box and no disabled walls.
                checkBoxCol = null;
                colOnWay.Clear();

                // Up to three rays: straight toward the target for distToHit, then the two
                // angelDir-bent rays for 0.5 m each. The loop ends at the first ray that is still
                // blocked after the checks below.
                while (iter < 3 && !pathBlock)
                {
                    switch (iter)
                    {
                        case 0:
                            Debug.DrawRay(ray.origin, ray.direction * distToHit, Color.blue);
                            pathBlock = Physics.Raycast(ray, out hit, distToHit, ignorLayer);
                            break;
                        case 1:
                            ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[0]);
                            Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                            pathBlock = Physics.Raycast(ray, out hit, 0.5f, ignorLayer);
                            break;
                        case 2:
                            ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[1]);
                            Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                            pathBlock = Physics.Raycast(ray, out hit, 0.5f, ignorLayer);
                            break;
                        default:
                            break;
                    }

                    if (pathBlock)
                    {
                        // BorderWalls hits get special handling. A POBJ-tagged box is remembered
                        // for side-stepping; because continue skips iter++ while pathBlock is set,
                        // this also ends the ray loop. Any other wall is disabled, and the same
                        // ray is recast past it up to five more times.
                        if(hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls"))
                        {

                            if (hit.collider.tag == "POBJ")
                            {
                                checkBoxCol = hit.collider as BoxCollider;
                                continue;
                            }
                            else
                            {
                                colOnWay.Add(hit.collider);
                                hit.collider.enabled = false;
                            }
                            
                            for (int i = 0;i < 5;  i++)
                            {
                                switch (iter)
                                {
                                    case 0:
                                        Debug.DrawRay(ray.origin, ray.direction * distToHit, Color.blue);
                                        pathBlock = Physics.Raycast(ray, out hit, distToHit, ignorLayer);
                                        break;
                                    case 1:
                                        ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[0]);
                                        pathBlock = Physics.Raycast(ray, out hit, 0.5f, ignorLayer);
                                        break;
                                    case 2:
                                        ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[1]);
                                        pathBlock = Physics.Raycast(ray, out hit, 0.5f, ignorLayer);
                                        break;
                                    default:
                                        break;
                                }

                                if (!pathBlock || hit.collider.gameObject.layer != LayerMask.NameToLayer("BorderWalls"))
                                {
                                    break;
                                }
                                else
                                {
                                    if (hit.collider.tag == "POBJ")
                                    {
                                        checkBoxCol = hit.collider as BoxCollider;
                                        break;
                                    }
                                    else
                                    {
                                        colOnWay.Add(hit.collider);
                                        hit.collider.enabled = false;
                                    }

                                }
                            }

                            // Every wall on this ray was seen through, so the loop moves on to the
                            // next ray.
                            if (!pathBlock)
                            {
                                iter++;
                                continue;
                            }
                        }



                        // The hit is another passenger. Two blocks follow: the first handles this
                        // passenger's own detours, and the second applies plain follow speeds when
                        // both walk the same way.
                        if (hit.collider.tag == "Enemy")
                        {
                            Debug.DrawRay(ray.origin, ray.direction * hit.distance, Color.yellow);

                            nearPas = hit.collider.gameObject.GetComponent<Passanger>();

                            pasInFront = true;

                            // Big 

                            if (isBypass)
                            {
                                if (nearPas.isBypass)
                                {
                                    // Both passengers are on detours to different doors. If the
                                    // other is nearer its door, this one gives up its detour and
                                    // heads straight for its own door.
                                    if (nearPas.pathToPlace[0] != pathToPlace[0])
                                    {
                                        // Чья цель ближе
                                        if ((nearPas.transform.position - nearPas.pathToPlace[0].position).sqrMagnitude < newDistToTarget)
                                        {
                                            targetPos = pathToPlace[0].position;
                                            isBypass = false;
                                            checkNavPoint.x = 0;
                                            StartCoroutine(WaitGoToBusOrEnd(0));
                                            foreach (Collider coll in colOnWay)
                                            {
                                                coll.enabled = true;
                                            }
                                            yield break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (nearPas.pathToPlace[0] != pathToPlace[0])
                                    {
                                        // Boarding, on the straight ray, behind a stopped
                                        // passenger bound for another door: look for a fan point
                                        // toward the door, and restart the loop with it when one
                                        // is found.
                                        if (nearPas.speed == 0 && iter == 0 && !isWalkOff)
                                        {
                                            angToTarget = Quaternion.FromToRotation(transform.forward, targetPos - transform.position).eulerAngles.y;
                                            angToTarget = angToTarget * Mathf.Deg2Rad;

                                            dropPoint = FindPointToTarget(transform.position, pathToPlace[0].position, newDistToTarget, distToHit, isWalkOff, doorSide);

                                            if (dropPoint != Vector3.zero)
                                            {
                                                targetPos = dropPoint;
                                                isBypass = true;
                                                checkNavPoint = dropPoint;

                                                Debug.DrawLine(targetPos, targetPos + Vector3.up , Color.magenta, 2);
                                                StartCoroutine(WaitGoToBusOrEnd(0));

                                                foreach (Collider coll in colOnWay)
                                                {
                                                    coll.enabled = true;
                                                }
                                                yield break;
                                            }
                                        }
                                        else
                                        {
                                            if (iter == 0)
                                            {
                                                if (isWalkOff)
                                                {
                                                    // Leaving and within 2 m: stop, then look for a gap
                                                    // 0.5 m along the first angelDir side, then the
                                                    // second. A gap also counts when the blocker is
                                                    // itself leaving.
                                                    if (hit.distance < 2)
                                                    {
                                                        speed = 0;

                                                        ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[0]);
                                                        Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                                                        bool notInWay = !Physics.Raycast(ray, out hit, 0.5f, ignorLayer);

                                                        if (!notInWay && hit.collider.tag == "Enemy" && hit.collider.GetComponent<Passanger>().isWalkOff)
                                                        {
                                                            notInWay = true;
                                                        }

                                                        if (notInWay)
                                                        {
                                                            speed = defSpeed;
                                                            lookPos = transform.position + ray.direction * 0.5f;
                                                        }
                                                        else
                                                        {
                                                            Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.red);
                                                            ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[1]);
                                                            Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                                                            if (!Physics.Raycast(ray, out hit, 0.5f, ignorLayer))
                                                            {
                                                                speed = defSpeed;
                                                                lookPos = transform.position + ray.direction * 0.5f;
                                                            }
                                                            else
                                                            {
                                                                speed = 0;
                                                                if (hit.collider.tag == "Enemy" && hit.collider.GetComponent<Passanger>().isWalkOff)
                                                                {
                                                                    speed = defSpeed;
                                                                    lookPos = transform.position + ray.direction * 0.5f;
                                                                }

                                                                if (speed == 0)
                                                                {
                                                                    Debug.DrawLine(ray.origin, hit.point, Color.red);
                                                                }
                                                            }
                                                        }

                                                        if (speed != 0)
                                                        {
                                                            // A found gap becomes the detour target. If the
                                                            // segment stays on the navmesh, the raycast end
                                                            // point is used. Otherwise the edge point is used,
                                                            // replaced by a navmesh sample within 1 m of the gap
                                                            // when one exists. Either way the loop restarts.
                                                            if (!NavMesh.Raycast(transform.position, lookPos, out navPoint, 1))
                                                            {
                                                                isBypass = true;

                                                                if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                                                {
                                                                    targetPos = navPoint.position;
                                                                }

                                                                Debug.DrawLine(navPoint.position, navPoint.position + Vector3.up, Color.magenta, 0.5f);

                                                                checkNavPoint = navPoint.position;
                                                                StartCoroutine(WaitGoToBusOrEnd(0));

                                                                foreach (Collider coll in colOnWay)
                                                                {
                                                                    coll.enabled = true;
                                                                }
                                                                yield break;
                                                            }
                                                            else
                                                            {
                                                                isBypass = true;

                                                                if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                                                {
                                                                    targetPos = navPoint.position;
                                                                }

                                                                checkNavPoint.x = 0;

                                                                NavMesh.SamplePosition(lookPos, out navPoint, 1f, 1);
                                                                if (navPoint.position.x != float.PositiveInfinity)
                                                                {
                                                                    isBypass = true;

                                                                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                                                    {
                                                                        targetPos = navPoint.position;
                                                                    }
                                                                }

                                                                Debug.DrawLine(targetPos, targetPos + Vector3.up , Color.magenta, 0.5f);

                                                                StartCoroutine(WaitGoToBusOrEnd(0));

                                                                foreach (Collider coll in colOnWay)
                                                                {
                                                                    coll.enabled = true;
                                                                }
                                                                yield break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // No gap on either side, so the code falls back to
                                                            // the fan search toward the door.
                                                            dropPoint = FindPointToTarget(transform.position, pathToPlace[0].position, newDistToTarget, distToHit, isWalkOff, doorSide);

                                                            if (dropPoint != Vector3.zero)
                                                            {
                                                                targetPos = dropPoint;
                                                                isBypass = true;
                                                                checkNavPoint = dropPoint;

                                                                Debug.DrawLine(targetPos, targetPos + Vector3.up , Color.magenta, 2);
                                                                StartCoroutine(WaitGoToBusOrEnd(0));

                                                                foreach (Collider coll in colOnWay)
                                                                {
                                                                    coll.enabled = true;
                                                                }
                                                                yield break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Проверка, впереди стоит пассажир или тормозит?
                                                    if (hit.distance < (speed != 0 ? checkPasDist : checkPasDist + 0.1f) && hit.distance > 0.1f)
                                                    {
                                                        Vector3 diff = (transform.position - hit.transform.position).normalized;

                                                        // Angle from the other passenger's facing direction
                                                        // to the direction from it to this passenger. Above
                                                        // 340 or below 20 degrees, it is facing this
                                                        // passenger head on, and this one side-steps, first
                                                        // toward the side chosen by that angle.
                                                        float angFromTarget = Angle360(new Vector2(hit.transform.forward.x, -hit.transform.forward.z), new Vector2(diff.x, -diff.z), new Vector2(0, 0));

                                                        if (angFromTarget > 340 || angFromTarget < 20)
                                                        {
                                                            if (angFromTarget > 340)
                                                            {
                                                                ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[0]);
                                                            }
                                                            else
                                                            {
                                                                ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[1]);
                                                            }

                                                            Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                                                            bool notInWay = !Physics.Raycast(ray, out hit, 0.5f, ignorLayer);

                                                            if (notInWay)
                                                            {
                                                                // A side step is free only if the 0.5 m side ray is
                                                                // clear, and a 0.5 m ray from its end back toward
                                                                // the target is either clear or hits a passenger
                                                                // bound for the same door.
                                                                notInWay = !Physics.Raycast(ray.origin + ray.direction, new Vector3(targetPos.x, ray.origin.y, targetPos.z) - (ray.origin + ray.direction), out hit, 0.5f, ignorLayer);

                                                                if (!notInWay && hit.collider.tag == "Enemy" && hit.collider.GetComponent<Passanger>().pathToPlace[0] == pathToPlace[0])
                                                                {
                                                                    notInWay = true;
                                                                }
                                                            }

                                                            if (notInWay)
                                                            {
                                                                speed = defSpeed;
                                                                lookPos = transform.position + ray.direction * 0.5f;
                                                            }
                                                            else
                                                            {
                                                                Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.red);
                                                                if (angFromTarget > 340)
                                                                {
                                                                    ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[1]);
                                                                }
                                                                else
                                                                {
                                                                    ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[0]);
                                                                }

                                                                Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                                                                if (!Physics.Raycast(ray, out hit, 0.5f, ignorLayer))
                                                                {
                                                                    speed = defSpeed;
                                                                    lookPos = transform.position + ray.direction * 0.5f;
                                                                }
                                                                else
                                                                {
                                                                    speed = 0;
                                                                    if (hit.collider.tag == "Enemy" && hit.collider.GetComponent<Passanger>().pathToPlace[0] == pathToPlace[0])
                                                                    {
                                                                        speed = defSpeed;
                                                                        lookPos = transform.position + ray.direction * 0.5f;
                                                                    }

                                                                    if (speed == 0)
                                                                    {
                                                                        Debug.DrawLine(ray.origin, hit.point, Color.red);
                                                                    }
                                                                }
                                                            }


                                                            if (speed != 0)
                                                            {
                                                                // The step becomes a detour in the same way as
                                                                // above. When neither the raycast nor the navmesh
                                                                // sample gives a point, the passenger stops and is
                                                                // marked as blocked.
                                                                if (!NavMesh.Raycast(transform.position, lookPos, out navPoint, 1))
                                                                {
                                                                    pathBlock = false;
                                                                    isBypass = true;

                                                                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                                                    {
                                                                        targetPos = navPoint.position;

                                                                        checkNavPoint = navPoint.position;

                                                                        Debug.DrawLine(navPoint.position, navPoint.position + Vector3.up , Color.magenta, 0.5f);
                                                                    }
                                                                    StartCoroutine(WaitGoToBusOrEnd(0));

                                                                    foreach (Collider coll in colOnWay)
                                                                    {
                                                                        coll.enabled = true;
                                                                    }
                                                                    yield break;
                                                                }
                                                                else
                                                                {
                                                                    isBypass = true;

                                                                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                                                    {
                                                                        targetPos = navPoint.position;
                                                                    }


                                                                    checkNavPoint.x = 0;

                                                                    NavMesh.SamplePosition(lookPos, out navPoint, 1f, 1);
                                                                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                                                    {
                                                                        pathBlock = false;
                                                                        isBypass = true;
                                                                        targetPos = navPoint.position;

                                                                        checkNavPoint = navPoint.position;

                                                                        Debug.DrawLine(targetPos, targetPos + Vector3.up , Color.magenta, 0.5f);

                                                                        StartCoroutine(WaitGoToBusOrEnd(0));

                                                                        foreach (Collider coll in colOnWay)
                                                                        {
                                                                            coll.enabled = true;
                                                                        }
                                                                        yield break;
                                                                    }
                                                                    else
                                                                    {
                                                                        speed = 0;
                                                                        pasInFront = true;
                                                                        Debug.DrawLine(transform.position, lookPos, Color.red);
                                                                    }

                                                                }
                                                            }
                                                        }

                                                        // Speed after the side-step attempt, from the hit
                                                        // distance: below 0.4 m (0.6 when already slow or
                                                        // stopped) the passenger stops. Otherwise it stops
                                                        // behind a creeping passenger, or creeps itself.
                                                        if (hit.distance < (speed > slowSpeed ? 0.4f : 0.6f))
                                                        {
                                                            speed = 0;
                                                        }
                                                        else
                                                        {
                                                            if (nearPas.speed == slowSpeed)
                                                            {
                                                                speed = 0;
                                                            }
                                                            else
                                                            {
                                                                speed = slowSpeed;
                                                            }
                                                            pathBlock = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Outside the follow band the passenger walks at
                                                        // full speed.
                                                        if (speed != defSpeed)
                                                        {
                                                            speed = defSpeed;
                                                        }
                                                        pathBlock = false;
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                if (speed != defSpeed)
                                                {
                                                    speed = defSpeed;
                                                }
                                                pathBlock = false;
                                            }
                                        }

                                    }
                                    else
                                    {

                                        // Both are on detours toward the same door. Once within
                                        // about 1.4 m of the look target (dist is squared), this
                                        // passenger drops the detour and heads for the door;
                                        // otherwise it stops or creeps by distance.
                                        if (dist < 2)
                                        {
                                            targetPos = pathToPlace[0].position;
                                            isBypass = false;
                                            checkNavPoint.x = 0;
                                        }
                                        else if (hit.distance < (speed > slowSpeed ? 0.4f : 0.6f))
                                        {
                                            speed = 0;
                                        }
                                        else if (hit.distance < (speed != 0 ? checkPasDist : checkPasDist + 0.1f) && hit.distance > 0.1f)
                                        {
                                            if (nearPas.speed == slowSpeed)
                                            {
                                                speed = 0;
                                            }
                                            else
                                            {
                                                speed = slowSpeed;
                                            }

                                            pathBlock = false;
                                        }

                                    }
                                }
                            }

                            // Small

                            if (nearPas.isWalkOff == isWalkOff && (!isBypass || (isBypass && nearPas.isBypass && nearPas.pathToPlace[0] == pathToPlace[0])))
                            {
                                // This block applies when both walk the same way and this one is
                                // not on a detour, or when both are on detours to the same door.
                                // If the passenger ahead is moving, this one stops inside 0.4 m
                                // (0.6 when slow or stopped). Otherwise it stops behind a creeping
                                // passenger or creeps within the follow band, and walks at full
                                // speed beyond it.
                                if (nearPas.speed != 0)
                                {
                                    if (hit.distance < (speed != 0 ? checkPasDist : checkPasDist + 0.1f) && hit.distance > 0.1f)
                                    {
                                        if (hit.distance < (speed > slowSpeed ? 0.4f : 0.6f))
                                        {
                                            speed = 0;
                                        }
                                        else
                                        {
                                            if (nearPas.speed == slowSpeed)
                                            {
                                                speed = 0;
                                            }
                                            else
                                            {
                                                speed = slowSpeed;
                                            }
                                            pathBlock = false;
                                        }
                                    }
                                    else
                                    {
                                        if (speed != defSpeed)
                                        {
                                            speed = defSpeed;
                                        }
                                        pathBlock = false;
                                    }

                                }
                                else if (nearPas.pasRoute.routeName == pasRoute.routeName)
                                {

                                    // A stopped passenger on the same route is close ahead.
                                    if (hit.distance < (speed > slowSpeed ? 0.4f : 0.6f))
                                    {
                                        // Если у нас одна дверь
                                        if ((nearPas.pathToPlace[0].GetSiblingIndex() == pathToPlace[0].GetSiblingIndex() || (isWalkOff && iter == 0)) && dist > nearPas.dist)
                                        {
                                            // If they share a door, or this is the straight ray
                                            // while leaving, and this passenger is farther from
                                            // its target than the other, it waits its turn.
                                            speed = 0;
                                        }
                                        // Если цель не выбрана захода искать новую цель
                                        else if (isBypass)
                                        {
                                            // Ничего не делаем
                                        }
                                        else if (dist < 2)
                                        {
                                            // Within about 1.4 m of the look target, the passenger
                                            // pushes on at full speed.
                                            speed = defSpeed;
                                            pathBlock = false;
                                        }
                                        else
                                        {
                                            // Otherwise it side-steps. From the straight ray it
                                            // tries the first angelDir side, with the check back
                                            // toward the target, then the second side. From the
                                            // first bent ray it tries the second side. From the
                                            // second bent ray it takes the first side without a
                                            // check.
                                            if (iter == 0)
                                            {
                                                ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[0]);
                                                Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                                                bool notInWay = !Physics.Raycast(ray, out hit, 0.5f, ignorLayer);

                                                if (notInWay)
                                                {
                                                    notInWay = !Physics.Raycast(ray.origin + ray.direction, new Vector3(targetPos.x, ray.origin.y, targetPos.z) - (ray.origin + ray.direction), out hit, 0.5f, ignorLayer);

                                                    if (!notInWay)
                                                    {
                                                        if (hit.collider.tag == "Enemy" && hit.collider.GetComponent<Passanger>().pathToPlace[0] == pathToPlace[0])
                                                        {
                                                            notInWay = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Debug.DrawRay(ray.origin + ray.direction, new Vector3(targetPos.x, ray.origin.y, targetPos.z) - (ray.origin + ray.direction), Color.blue);
                                                    }
                                                }
                                                else
                                                {
                                                    Debug.DrawLine(ray.origin, hit.point, Color.yellow);
                                                }


                                                if (notInWay)
                                                {
                                                    speed = defSpeed;
                                                    lookPos = transform.position + ray.direction * 0.5f;
                                                }
                                                else
                                                {
                                                    ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[1]);
                                                    Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                                                    if (!Physics.Raycast(ray, out hit, 0.5f, ignorLayer))
                                                    {
                                                        speed = defSpeed;
                                                        lookPos = transform.position + ray.direction * 0.5f;
                                                    }
                                                    else
                                                    {
                                                        speed = 0;
                                                        if (hit.collider.tag == "Enemy" && hit.collider.GetComponent<Passanger>().pathToPlace[0] == pathToPlace[0])
                                                        {
                                                            speed = defSpeed;
                                                            lookPos = transform.position + ray.direction * 0.5f;
                                                        }

                                                        if (speed == 0)
                                                        {
                                                            Debug.DrawLine(ray.origin, hit.point, Color.red);
                                                        }
                                                    }
                                                }
                                            }
                                            else if (iter == 1)
                                            {
                                                ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[1]);
                                                Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                                                if (!Physics.Raycast(ray, out hit, 0.5f, ignorLayer))
                                                {
                                                    speed = defSpeed;
                                                    lookPos = transform.position + ray.direction * 0.5f;
                                                }
                                                else
                                                {
                                                    speed = 0;
                                                    if (hit.collider.tag == "Enemy" && hit.collider.GetComponent<Passanger>().pathToPlace[0] == pathToPlace[0])
                                                    {
                                                        speed = defSpeed;
                                                        lookPos = transform.position + ray.direction * 0.5f;
                                                    }

                                                    if (speed == 0)
                                                    {
                                                        Debug.DrawLine(ray.origin, hit.point, Color.red);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[0]);
                                                speed = defSpeed;
                                                lookPos = transform.position + ray.direction * 0.5f;
                                                Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue);
                                            }

                                            // Draw move path

                                            if (speed != 0)
                                            {
                                                // A side step is taken only if it brings the
                                                // passenger closer to its door than it is now;
                                                // otherwise it stops. Either way the ray loop ends
                                                // here.
                                                if ((lookPos - pathToPlace[0].position).sqrMagnitude < newDistToTarget)
                                                {
                                                    if (!NavMesh.Raycast(transform.position, lookPos, out navPoint, 1))
                                                    {
                                                        pathBlock = false;

                                                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                                        {
                                                            targetPos = navPoint.position;

                                                            Debug.DrawLine(navPoint.position, navPoint.position + Vector3.up , Color.magenta, 0.5f);

                                                            isBypass = true;
                                                            checkNavPoint = navPoint.position;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        isBypass = true;

                                                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                                        {
                                                            targetPos = navPoint.position;
                                                        }


                                                        checkNavPoint.x = 0;

                                                        NavMesh.SamplePosition(lookPos, out navPoint, 1f, 1);
                                                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                                        {
                                                            pathBlock = false;
                                                            isBypass = true;
                                                            targetPos = navPoint.position;

                                                            Debug.DrawLine(targetPos, targetPos + Vector3.up , Color.magenta, 0.5f);
                                                        }
                                                        else
                                                        {
                                                            speed = 0;
                                                            pasInFront = true;
                                                            Debug.DrawLine(transform.position, lookPos, Color.red);
                                                        }

                                                    }

                                                }
                                                else
                                                {
                                                    speed = 0;
                                                }

                                                break;
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // The other passenger is not too close: creep inside the
                                        // follow band, otherwise walk at full speed.
                                        if (hit.distance < (speed > slowSpeed ? checkPasDist : checkPasDist + 0.1f))
                                        {
                                            speed = slowSpeed;
                                        }
                                        else
                                        {
                                            speed = defSpeed;
                                        }
                                        pathBlock = false;
                                    }
                                }
                            }

                        }
                        else if (hit.collider.tag == "Player")
                        {
                            // The bus was hit while the passenger is more than about 1.6 m from
                            // the door.
                            if (newDistToTarget > 2.5f)
                            {
                                // A bent ray hit the bus, so the passenger steers one unit out
                                // along the opposite bent direction.
                                if (iter > 0)
                                {

                                    if (iter == 1)
                                    {
                                        Debug.DrawLine(ray.origin, hit.point, Color.red);
                                        ray.direction = dirToTarget + transform.TransformDirection(playerBus.angelDir[1]);
                                        Debug.DrawRay(ray.origin, ray.direction, Color.green);
                                        lookPos = transform.position + ray.direction;

                                    }
                                    else
                                    {
                                        Debug.DrawLine(ray.origin, hit.point, Color.red);
                                        ray.direction = dirToTarget + (transform.TransformDirection(playerBus.angelDir[0]));
                                        Debug.DrawRay(ray.origin, ray.direction, Color.green);
                                        lookPos = transform.position + ray.direction;
                                    }

                                    // Only the navmesh-sample fallback restarts the loop. A clear
                                    // raycast just sets the detour and lets this pass go on.
                                    if (!NavMesh.Raycast(transform.position, lookPos, out navPoint, 1))
                                    {
                                        pathBlock = false;

                                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                        {
                                            targetPos = navPoint.position;

                                            Debug.DrawLine(navPoint.position, navPoint.position + Vector3.up , Color.magenta, 0.5f);

                                            isBypass = true;
                                            checkNavPoint = navPoint.position;
                                        }

                                    }
                                    else
                                    {
                                        isBypass = true;

                                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                        {
                                            targetPos = navPoint.position;
                                        }


                                        checkNavPoint.x = 0;

                                        NavMesh.SamplePosition(lookPos, out navPoint, 0.4f, 1);
                                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                        {
                                            pathBlock = false;
                                            isBypass = true;
                                            targetPos = navPoint.position;

                                            Debug.DrawLine(targetPos, targetPos + Vector3.up , Color.magenta, 0.5f);

                                            StartCoroutine(WaitGoToBusOrEnd(0));
                                            foreach (Collider coll in colOnWay)
                                            {
                                                coll.enabled = true;
                                            }
                                            yield break;
                                        }
                                        else
                                        {
                                            speed = 0;
                                            pasInFront = true;
                                            Debug.DrawLine(ray.origin, hit.point, Color.red);
                                        }
                                    }
                                }
                                else
                                {
                                    if (iter == 0)
                                    {
                                        if (!isWalkOff)
                                        {
                                            // Близко к цели пассажир ли это?
                                            if (hit.distance > Mathf.Sqrt(newDistToTarget) - 0.8f)
                                            {
                                                // The hit is within 0.8 m of the door distance or
                                                // beyond it, so it does not count as a block.
                                                pathBlock = false;
                                            }
                                            else
                                            {
                                                // Otherwise the bus's box, if it is a BoxCollider,
                                                // is remembered for side-stepping. The probe is
                                                // shortened to the hit distance, or to 2 when the
                                                // hit is within 1 m, unless distToHit equals the
                                                // boarding cap of 5.
                                                checkBoxCol = hit.collider as BoxCollider;

                                                if (distToHit != 5)
                                                {
                                                    distToHit = hit.distance > 1 ? hit.distance : 2;
                                                }
                                            }
                                        }

                                        Debug.DrawLine(ray.origin, hit.point, Color.yellow);
                                    }
                                    else
                                    {
                                        pathBlock = false;
                                    }
                                }
                            }
                            else
                            {
                                pathBlock = false;

                            }
                        }
                        else
                        {
                            pathBlock = false;
                        }

                        // The ray loop stops as soon as this pass has brought the passenger to a
                        // halt.
                        if (speed == 0 && speed != prevSpeed)
                        {
                            break;
                        }
                    }

                    iter++;
                }

                // Поиск обходных точек

                if (checkNavPoint.x == 0 || (checkNavTime > 5 && !isBypass))
                {
                    // A new forward nav point is chosen when none is set, or after more than 5
                    // counted passes without a detour, but only if nothing is ahead or the speed
                    // is steady and nonzero. When a point is set, the next one is chosen once the
                    // passenger is within about 0.55 m of it and more than 4 m from the door.
                    if (!pasInFront || (speed == prevSpeed && speed != 0))
                    {
                        checkNavTime = 0;

                        ChoseFrontNavPoint();
                    }
                }
                else
                {
                    if ((checkNavPoint - transform.position).sqrMagnitude < 0.3f && newDistToTarget > 16)
                    {
                        ChoseFrontNavPoint();
                    }
                }

                if (!pasInFront)
                {
                    // Условия блоктровки для агентов и для точек
                    if (pathBlock && !isBypass)
                    {
                        // While heading straight for the door, any block counts as an obstacle.
                        pasInFront = true;
                    }
					else if (pathBlock && hit.collider)
                    {
                        // During a detour only non-bus hits count, plus a bus hit more than 2 m
                        // from the door when iter equals 1 after the loop.
                        if (hit.collider.tag != "Player" || ((hit.point - pathToPlace[0].position).sqrMagnitude > 4 && iter == 1))
                        {
                            pasInFront = true;
                        }
                    }

                    // Поиск обходных точек есть включить
                    if (pasInFront)
                    {
						float distToTargetDir = float.PositiveInfinity;

                        // Detour search starts here. doorSide begins as true, and distToHit
                        // becomes the last hit distance plus 0.5.
                        doorSide = true;

                        if (hit.collider)
                        {
                            distToHit = hit.distance + 0.5f;
                        }

                        if (!isWalkOff)
                        {

                            // Boarding passenger outside the angleOfSiede cone: the fan is centred
                            // on its forward direction and may use either side. Otherwise the fan
                            // is centred on the target. Example: a target 90 degrees to the right
                            // gives eulerAngles.y 90, so ang is about 1.571 rad and the first fan
                            // ray points straight at it.
                            ang = Vector3.Angle(playerBus.gameObject.transform.right, transform.position - playerBus.gameObject.transform.position);

                            // Если за стеной автобуса идём назад
                            if (ang > playerBus.angleOfSiede)
                            {
                                doorSide = false;
                                ang = 0;
                            }
                            else
                            {
                                ang = Quaternion.FromToRotation(transform.forward, targetPos - transform.position).eulerAngles.y;
                                ang = ang * Mathf.Deg2Rad;
                            }
                        }
                        else
                        {
                            ang = Quaternion.FromToRotation(transform.forward, targetPos - transform.position).eulerAngles.y;
                            ang = ang * Mathf.Deg2Rad;
                        }


                        // New Check

                        if ((!isBypass && checkNavPoint.x == 0) || checkBoxCol != null)
                        {
                            // Box step. It runs while heading straight with no nav point, or
                            // whenever a box is already known.
                            ray.origin = viewPos;
                            ray.direction = new Vector3(targetPos.x, viewPos.y, targetPos.z) - viewPos;

                            if (checkBoxCol == null)
                            {
                                // Finds the first box on the straight line to the target, seeing
                                // through non-POBJ BorderWalls; a POBJ, or a non-wall BoxCollider
                                // that is not the bus, is taken. A directly hit non-wall box is
                                // taken unless it is the bus and no nav point is set.
                                if (Physics.Raycast(ray, out hit, (targetPos - transform.position).magnitude, ignorLayer))
                                {
                                    if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls"))
                                    {
                                        if (hit.collider.tag == "POBJ")
                                        {
                                            checkBoxCol = hit.collider as BoxCollider;
                                        }
                                        else
                                        {
                                            colOnWay.Add(hit.collider);
                                            hit.collider.enabled = false;

                                            while (Physics.Raycast(ray, out hit, (targetPos - transform.position).magnitude, ignorLayer))
                                            {
                                                if (hit.collider.tag == "POBJ" || (hit.collider.gameObject.layer != LayerMask.NameToLayer("BorderWalls") && hit.collider.GetType() == typeof(BoxCollider) && hit.collider.tag != "Player"))
                                                {
                                                    checkBoxCol = hit.collider as BoxCollider;

                                                    break;
                                                }
                                                else if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls"))
                                                {
                                                    colOnWay.Add(hit.collider);
                                                    hit.collider.enabled = false;
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }


                                            // The walls disabled for this search are switched back
                                            // on at once, before the side points are tested.
                                            foreach (Collider coll in colOnWay)
                                            {
                                                coll.enabled = true;
                                            }
                                        }
                                    }
                                    else if (hit.collider.GetType() == typeof(BoxCollider))
                                    {
                                        if (hit.collider.tag != "Player" || checkNavPoint.x != 0)
                                        {
                                            checkBoxCol = hit.collider as BoxCollider;
                                        }
									}
                                }
                            }

                            if (checkBoxCol != null)
                            {

                                Vector3 firstChoise;
                                Vector3 secondChoise;

                                // Side points around the box; a zero vector means none. The first
                                // point is tried, then the second, each only if the navmesh
                                // segment to it is clear, and a success restarts the loop with
                                // that point as the detour.
                                SelectSideCol(viewPos, out firstChoise, out secondChoise);

								if (firstChoise != Vector3.zero)
								{
                                    firstChoise.y = transform.position.y;

                                    if (!NavMesh.Raycast(transform.position, firstChoise, out navPoint, 1))
                                    {
                                        isBypass = true;

                                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                        {
                                            targetPos = navPoint.position;
                                        }

                                        checkNavPoint = targetPos;

                                        Debug.DrawLine(transform.position, targetPos, Color.magenta);
                                        Debug.DrawRay(targetPos, Vector3.up, Color.yellow, 1);

                                        StartCoroutine(WaitGoToBusOrEnd(0));

                                        foreach (Collider coll in colOnWay)
                                        {
                                            coll.enabled = true;
                                        }
                                        yield break;

                                    }

                                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                    {
                                        Debug.DrawLine(transform.position, navPoint.position, Color.red);
                                    }

                                    if (secondChoise != Vector3.zero)
                                    {
                                        if (!NavMesh.Raycast(transform.position, secondChoise, out navPoint, 1))
                                        {
                                            isBypass = true;

                                            if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                            {
                                                targetPos = navPoint.position;
                                            }

                                            checkNavPoint = targetPos;

                                            Debug.DrawLine(transform.position, targetPos, Color.magenta);
                                            Debug.DrawRay(targetPos, Vector3.up, Color.blue, 1);

                                            StartCoroutine(WaitGoToBusOrEnd(0));

                                            foreach (Collider coll in colOnWay)
                                            {
                                                coll.enabled = true;
                                            }
                                            yield break;

                                        }
                                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                        {
                                            Debug.DrawLine(transform.position, navPoint.position, Color.red);
                                        }
                                    }
                                }
                            }
                        }

						// Fan step. With an infinite distance bound the first reachable fan point
						// is accepted, and later points must be nearer the door than it.
						ray.origin = viewPos;
						distToTargetDir = float.PositiveInfinity;
                        dropPoint = FindPointToTarget(transform.position, pathToPlace[0].position, distToTargetDir, distToHit, isWalkOff, doorSide);
						
						if (dropPoint != Vector3.zero)
						{
							distToTargetDir = (dropPoint - pathToPlace[0].position).sqrMagnitude;

                            // For a probe shorter than 4 m, a second fan is cast from the
                            // passenger toward points around the found point. Its result must be
                            // nearer the door than the first point, and it replaces the first when
                            // it lies farther from the passenger.
                            if (distToHit < 4)
                            {
                                Vector3 dropPointSecond  = FindPointToTarget(dropPoint, pathToPlace[0].position, distToTargetDir, distToHit, isWalkOff, doorSide, true);

                                if (dropPointSecond != Vector3.zero)
                                {
                                    if (((dropPoint - transform.position).sqrMagnitude) < (dropPointSecond - transform.position).sqrMagnitude)
                                    {
                                        dropPoint = dropPointSecond;

                                        Debug.DrawLine(transform.position, dropPoint, Color.green);
                                    }
                                    else if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                                    {
                                        Debug.DrawLine(transform.position, navPoint.position, Color.yellow);
                                    }
                                }
                            }
							
                            // The chosen fan point becomes the detour target and nav point, and
                            // this pass continues without a restart.
                            targetPos = dropPoint;
                            isBypass = true;
                            checkNavPoint = dropPoint;

                            Debug.DrawLine(targetPos, targetPos + Vector3.up , Color.magenta, 2);
                        }
						
                    }
                }

                // A slow-down lasts one pass. If nothing blocks and speed has not changed since
                // Update last applied it, full speed returns. Example: 0.2 set last pass and not
                // set again now gives defSpeed.
                if (!pathBlock && speed == prevSpeed && speed <= slowSpeed)
                {
                    speed = defSpeed;
                }

                // Counts passes made while leaving or while more than 10 m (squared 100) from the
                // door.
                if (isWalkOff || (newDistToTarget > 100))
                {
                    checkNavTime ++; 

                }

                #endregion

                // Walls disabled during this pass are switched back on before the 0.1 s wait.
                foreach (Collider coll in colOnWay)
                {
                    coll.enabled = true;
                }
                yield return new WaitForSeconds(0.1f);
            }
        }

        /// <summary>
        /// Find near open door
        /// </summary>
        /// <returns>The near open door.</returns>
        public Transform GetNearOpenDoor()
        {
            // Scans every sibling of the current door, itself included, and keeps the nearest one
            // IsDoorOpen accepts. It returns null when no door is open.
            Vector3 passagerPosition = transform.position;
            Transform ret = null;

            // Find open door near
            foreach (Transform current in pathToPlace[0].parent)
            {
                if (IsDoorOpen(current))
                {
                    if(ret == null)
                    {
                        ret = current;
                    }
                    else if (
                        Vector3.Distance(passagerPosition,
                                         current.position) < Vector3.Distance(passagerPosition, ret.position))
                    {
                        ret = current;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the nearest sibling door without reading any door flag. The current door is one
        /// of the siblings, so the result is never null.
        /// </summary>
        public Transform GetNearClosedDoor()
        {
            Vector3 passagerPosition = transform.position;
            Transform ret = null;

            // Find nearest door
            foreach (Transform current in pathToPlace[0].parent)
            {
                if (ret == null)
                {
                    ret = current;
                }
                else if (
                    Vector3.Distance(passagerPosition,
                                     current.position) < Vector3.Distance(passagerPosition, ret.position))
                {
                    ret = current;
                }
            }
            return ret;
        }

        /// <summary>
        /// A door flag of false means open. The flag array comes from Tutorial or BusControl
        /// depending on IsTutorial, and is indexed by the door's sibling index.
        /// </summary>
        public bool IsDoorOpen(Transform target)
        {
            return !((IsTutorial ? busControlTutorial.door : busControl.door)[target.GetSiblingIndex()]);
        }

        /// <summary>
        /// Sends a waiting passenger to a bus door and starts GoToBusOrEnd. It keeps
        /// playerBus.nearExitPas as a per-door head count: each call after the first removes the
        /// passenger's previous count, then every call counts it on door 0 and moves the count to
        /// whichever door it picks.
        /// </summary>
        public void ChoseNearDoor()
        {
            // distToDoor is 0 only before the first call. The rotation stored on that call is the
            // one TurnToStart later returns to.
            bool isFirstCall = distToDoor == 0;

            if (isFirstCall)
            {
                startRotation = transform.localRotation;
            }
            else
            {
                playerBus.nearExitPas[nearDoorIndex] -= 1;

                if (seatPlace)
                {
                    playerBus.BedoreEnterPlaceFree(this);
                }

            }

            playerBus.nearExitPas[0] += 1;
            nearDoorIndex = 0;

            // The search starts from the first door in child order.
            pathToPlace[0] = pathToPlace[0].parent.GetChild(0);
            
            distToDoor = (pathToPlace[0].position - transform.position).sqrMagnitude;

            if (pathToPlace[0].parent.childCount > 1)
            {
                int busStopDoor = -1;

                // When the bus is ready and some but not all stop doors are open, the passenger is
                // sent to an open door: door 0 if it is open, otherwise the last open index.
                // Example: flags [true, false, false], where false is open, give door 2.
                if (playerBus.busReadyToTake)
                {
                    int openDoor = 0;

                    bool[] doors = startStop.isTutor ? startStop.bc1.door : startStop.bc.door;

                    foreach (bool door in doors)
                    {
                        if (!door)
                        {
                            openDoor++;
                        }
                    }

                    // openDoor equal to doors.Length means every door is open, and 0 means none
                    // is; in both cases busStopDoor stays -1.
                    if (openDoor != doors.Length)
                    {
                      
                        if (!doors[0])
                        {
                            busStopDoor = 0;
                        }
                        else
                        {
                            for (int i = 1; i < doors.Length; i++)
                            {
                                if (!doors[i])
                                {
                                    busStopDoor = i;
                                }
                            }
                        }
                    }
                }

                // Otherwise the passenger takes the nearest door, but switches to a farther one
                // when the current door already counts more than 6 passengers and the other counts
                // fewer. Example: door 0 with 7 counted and door 1 with 3 moves this passenger to
                // door 1 even if it is farther.
                if(busStopDoor == -1)
                {
                    for (int i = 1; i < pathToPlace[0].parent.childCount; i++)
                    {
                        newDistToTarget = (pathToPlace[0].parent.GetChild(i).position - transform.position).sqrMagnitude;

                        if (newDistToTarget < distToDoor || (playerBus.nearExitPas[nearDoorIndex] > 6 && playerBus.nearExitPas[i] < playerBus.nearExitPas[nearDoorIndex]))
                        {
                            playerBus.nearExitPas[nearDoorIndex] -= 1;
                            nearDoorIndex = i;
                            playerBus.nearExitPas[nearDoorIndex] += 1;

                            pathToPlace[0] = pathToPlace[0].parent.GetChild(i);
                            distToDoor = newDistToTarget;
                        }
                    }
                }
                else if(busStopDoor != 0)
                {
                    playerBus.nearExitPas[0] -= 1;
                    nearDoorIndex = busStopDoor;
                    playerBus.nearExitPas[nearDoorIndex] += 1;

                    pathToPlace[0] = pathToPlace[0].parent.GetChild(busStopDoor);
                    distToDoor = (pathToPlace[0].position - transform.position).sqrMagnitude;
                }

            }

            // On later calls any running detour is dropped, so the new door is approached
            // directly.
            if (!isFirstCall)
            {
                isBypass = false;
                checkNavPoint.x = 0;
            }

            pathToPlace[1] = pathToPlace[0].GetChild(0);
            goTo = pathToPlace[0];
            targetPos = goTo.position;

            // The flag keeps the planning loop alive until something clears it.
            lastPasToBusCor = true;
            StopCoroutine(TurnToStart());

            StopCoroutine(GoToBusOrEnd());
            StartCoroutine(GoToBusOrEnd());
        }

        /// <summary>
        /// Looks distToHit ahead along the level direction to the target and stores a navmesh point
        /// there in checkNavPoint. If the navmesh segment from the passenger is cut, it instead
        /// marks the path blocked, drops the detour, and sets distToHit to the edge distance plus
        /// 1.5 m, or to 1.5 m when the edge is within 1 m.
        /// </summary>
        void ChoseFrontNavPoint()
        {
            // A Ray normalizes its direction, so dropPoint lies exactly distToHit from viewPos.
            ray = new Ray(viewPos, new Vector3(targetPos.x, viewPos.y, targetPos.z) - viewPos);

            dropPoint = ray.origin + ray.direction * distToHit;

            if (!NavMesh.Raycast(transform.position, dropPoint, out navPoint, 1))
            {
                RaycastHit groundHit;

                // When there is ground below the point, the result is a navmesh sample within 0.2
                // m of the ground hit.
                if(Physics.Raycast(dropPoint, Vector3.down * 2, out groundHit, 2, ignorLayer))
                {
                    NavMesh.SamplePosition(groundHit.point, out navPoint, 0.2f, 1);

                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                    {
                        checkNavPoint = navPoint.position;
                    }

                } else {
                    
                    NavMesh.SamplePosition(dropPoint, out navPoint, 1.5f, 1);

                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                    {
                        checkNavPoint = navPoint.position;
                    }

                    if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
					{
						checkNavPoint.x = 0;
						pathBlock = true;
                        return;
                    }

					if (NavMesh.Raycast(transform.position, dropPoint, out navPoint, 1))
					{
						checkNavPoint.x = 0;
						pathBlock = true;
						distToHit = navPoint.distance + 0.5f;
						if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
						{
						    Debug.DrawLine(transform.position, navPoint.position, Color.red);
						}
                        return;
					}
				}

                Debug.DrawLine(transform.position, checkNavPoint, Color.green);
            }
            else
            {
                // Example: an edge at 2.3 m gives distToHit 3.8; an edge at 0.6 m gives 1.5.
                isBypass = false;
                pathBlock = true;
                distToHit = navPoint.distance > 1 ? navPoint.distance + 1.5f : 1.5f;

                if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                {
                    Debug.DrawLine(transform.position, navPoint.position, Color.red);
                }
            }
        }

        /// <summary>
        /// Builds two candidate points just outside checkBoxCol on opposite sides, refines each
        /// with CheckSideCol, and returns the side to try first followed by the other. A zero
        /// vector means there is no usable point.
        /// </summary>
        void SelectSideCol(Vector3 startPos, out Vector3 firstChoise, out Vector3 secondChoise)
        {
            byte orientation = 0;

            firstChoise = Vector3.zero;
            secondChoise = Vector3.zero;

            colCenter = checkBoxCol.transform.TransformPoint(checkBoxCol.center);
            // angFromTarget places the passenger around the box. It is the 0–360 degree angle from
            // the box's forward to the direction from the box centre to the passenger, taken in
            // the XZ plane.
            toOther = (transform.position - colCenter).normalized;

            angFromTarget = Angle360(new Vector2(checkBoxCol.transform.forward.x, -checkBoxCol.transform.forward.z), new Vector2(toOther.x, -toOther.z), new Vector2(0, 0));

            xSize = xSize2 = Mathf.Abs(checkBoxCol.size.x);
            zSize = zSize2 = Mathf.Abs(checkBoxCol.size.z);

            // With the passenger in the 45–135 or 225–315 sector, the points step along the box's
            // forward and zSize2 is negated, so they sit at opposite z ends. Otherwise they step
            // along the box's right and xSize2 is negated. The sub-ranges flip signs to pick
            // corners. Example: size (2, _, 4) at 90 degrees gives offsets (3, 4) and (3, -4),
            // halved to (1.5, 2) and (1.5, -2).
            if ((angFromTarget > 45 && angFromTarget < 135) || (angFromTarget > 225 && angFromTarget < 315))
            {
                colDir = checkBoxCol.transform.forward;
                if (angFromTarget > 45 && angFromTarget < 135)
                {
                    xSize += 1;
                    xSize2 += 1;
                    if (angFromTarget < 67)
                    {
                        xSize = -xSize;
                    }
                    if (angFromTarget > 105)
                    {
                        xSize2 = -xSize2;
                    }
                }

                else
                {
                    if (angFromTarget < 293)
                    {
                        xSize += 1;
                        xSize = -xSize;
                    }
                    else
                    {
                        xSize -= 1;
                    }

                    if (angFromTarget > 247)
                    {
                        xSize2 += 1;
                        xSize2 = -xSize2;
                    }
                    else
                    {
                        xSize2 -= 1;
                    }
                }
                zSize2 = -zSize2;
            }
            else
            {
                colDir = checkBoxCol.transform.right;
                if (angFromTarget < 45 || angFromTarget > 315)
                {
                    if (angFromTarget > 23 && angFromTarget < 45)
                    {
                        zSize -= 1;
                        zSize = -zSize;
                    }
                    else
                    {
                        zSize += 1;
                    }

                    if (angFromTarget < 337 && angFromTarget > 315)
                    {
                        zSize2 -= 1;
                        zSize2 = -zSize2;
                    }
                    else
                    {
                        zSize2 += 1;
                    }
                }

                else
                {
                    if (angFromTarget > 157)
                    {
                        zSize += 1;
                        zSize = -zSize;
                    }
                    else
                    {
                        zSize -= 1;
                    }

                    if (angFromTarget < 203)
                    {
                        zSize2 += 1;
                        zSize2 = -zSize2;
                    }
                    else
                    {
                        zSize2 -= 1;
                    }
                }
                xSize2 = -xSize2;
            }

            // TransformPoint of the halved offset minus the box's position gives the rotated and
            // scaled offset. Adding colCenter, then adding or subtracting colDir, puts side 1 one
            // unit forward (or right) and side 2 one unit back.
            checkSide1 = colCenter + checkBoxCol.transform.TransformPoint(new Vector3(xSize, 0, zSize) * 0.5f) + colDir - checkBoxCol.transform.position;
            checkSide2 = colCenter + checkBoxCol.transform.TransformPoint(new Vector3(xSize2, 0, zSize2) * 0.5f) - colDir - checkBoxCol.transform.position;

            Debug.DrawLine(colCenter, checkSide1, Color.magenta);
            Debug.DrawLine(colCenter, checkSide2, Color.cyan);

            // CheckSideCol may replace checkBoxCol, colCenter and the size fields when it meets
            // another box, so the second call receives whatever the first call left in them.
            checkSide1 = CheckSideCol(checkSide1, 1, new Collider[2] { null, checkBoxCol }, colCenter, startPos, Color.yellow);
            checkSide2 = CheckSideCol(checkSide2, 1, new Collider[2] { null, checkBoxCol }, colCenter, startPos, Color.blue);

            Debug.DrawLine(checkSide1 - Vector3.up * 0.3f, checkSide1 + Vector3.up * 0.3f, Color.yellow);
            Debug.DrawLine(checkSide2 - Vector3.up * 0.3f, checkSide2 + Vector3.up * 0.3f, Color.yellow);

            orientation = 0;

            // Both sides are valid. Side 1 is preferred when it is nearer the goal (the detour
            // target while bypassing, otherwise the door) or when side 2 lies within 1 m of the
            // start. The preferred side is kept only if the ray to it is clear, meets a same-route
            // passenger, or is blocked only by one or two non-POBJ BorderWalls; the other side is
            // not tried here.
            if (checkSide1 != Vector3.zero && checkSide2 != Vector3.zero)
            {

                ray.origin = startPos;
                Vector3 checkDir = checkSide1 - startPos;
                colDist = checkDir.magnitude;
                ray.direction = checkDir;

                if ((checkSide1 - (isBypass ? targetPos : pathToPlace[0].position)).sqrMagnitude < (checkSide2 - (isBypass ? targetPos : pathToPlace[0].position)).sqrMagnitude || ((checkSide2 - startPos).sqrMagnitude < 1))
                {
                    if (!Physics.Raycast(ray, out hit, colDist, ignorLayer))
                    {
                        orientation = 1;
                    }
                    else if (hit.collider.tag == "Enemy")
                    {
                        if (hit.collider.gameObject.GetComponent<Passanger>().pasRoute.routeName == pasRoute.routeName)
                        {
                            orientation = 1;
                        }
                    }
                    else if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                    {
                        colOnWay.Add(hit.collider);
                        hit.collider.enabled = false;
                        if (Physics.Raycast(ray, out hit, colDist, ignorLayer))
                        {
                            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                            {
                                colOnWay.Add(hit.collider);
                                hit.collider.enabled = false;
                                if (!Physics.Raycast(ray, out hit, colDist, ignorLayer))
                                {
                                    orientation = 1;
                                }
                            }
                        }
                        else
                        {
                            orientation = 1;
                        }

                    }
                }
                else
                {
                    checkDir = checkSide2 - startPos;
                    colDist = checkDir.magnitude;
                    ray.direction = checkDir;

                    if (!Physics.Raycast(ray, out hit, colDist, ignorLayer))
                    {
                        orientation = 2;
                    }
                    else if (hit.collider.tag == "Enemy")
                    {
                        if (hit.collider.gameObject.GetComponent<Passanger>().pasRoute.routeName == pasRoute.routeName)
                        {
                            orientation = 2;
                        }
                    }
                    else if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                    {
                        colOnWay.Add(hit.collider);
                        hit.collider.enabled = false;
                        if (Physics.Raycast(ray, out hit, colDist, ignorLayer))
                        {
                            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                            {
                                colOnWay.Add(hit.collider);
                                hit.collider.enabled = false;
                                if (!Physics.Raycast(ray, out hit, colDist, ignorLayer))
                                {
                                    orientation = 2;
                                }
                            }
                        }
                        else
                        {
                            orientation = 2;
                        }

                    }
                }
            }
            else if (checkSide1 == Vector3.zero)
            {
                ray.origin = startPos;
                Vector3 checkDir = checkSide2 - startPos;
                colDist = checkDir.magnitude;
                ray.direction = checkDir;

                if (!Physics.Raycast(ray, out hit, colDist, ignorLayer))
                {
                    orientation = 2;
                }
                else if (hit.collider.tag == "Enemy")
                {
                    if (hit.collider.gameObject.GetComponent<Passanger>().pasRoute.routeName == pasRoute.routeName)
                    {
                        orientation = 2;
                    }
                }
                else if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                {
                    colOnWay.Add(hit.collider);
                    hit.collider.enabled = false;
                    if (Physics.Raycast(ray, out hit, colDist, ignorLayer))
                    {
                        if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                        {
                            colOnWay.Add(hit.collider);
                            hit.collider.enabled = false;
                            if (!Physics.Raycast(ray, out hit, colDist, ignorLayer))
                            {
                                orientation = 2;
                            }
                        }
                    }
                    else
                    {
                        orientation = 2;
                    }

                }
            }
            else
            {
                // Only side 1 is valid. Its second wall test accepts any non-POBJ collider whose
                // parent has no BusStop.
                ray.origin = startPos;
                Vector3 checkDir = checkSide1 - startPos;
                colDist = checkDir.magnitude;
                ray.direction = checkDir;

                if (!Physics.Raycast(ray, out hit, colDist, ignorLayer))
                {
                    orientation = 1;
                }
                else if (hit.collider.tag == "Enemy")
                {
                    if (hit.collider.gameObject.GetComponent<Passanger>().pasRoute.routeName == pasRoute.routeName)
                    {
                        orientation = 1;
                    }
                }
                else if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                {
                    colOnWay.Add(hit.collider);
                    hit.collider.enabled = false;
                    if (Physics.Raycast(ray, out hit, colDist, ignorLayer))
                    {
                        if (hit.collider.tag != "POBJ" && !hit.collider.transform.parent.GetComponent<BusStop>())
                        {
                            colOnWay.Add(hit.collider);
                            hit.collider.enabled = false;
                            if (!Physics.Raycast(ray, out hit, colDist, ignorLayer))
                            {
                                orientation = 1;
                            }
                        }
                    }
                    else
                    {
                        orientation = 1;
                    }

                }
            }

            // orientation 0 returns two zero vectors, so the caller skips the box step.
            switch (orientation)
            {
                case 0:
                    firstChoise = Vector3.zero;
                    secondChoise = Vector3.zero;
                    break;
                case 1:
                    firstChoise = checkSide1;
                    secondChoise = checkSide2;
                    break;
                case 2:
                    firstChoise = checkSide2;
                    secondChoise = checkSide1;
                    break;
            }
        }

        /// <summary>
        /// Tests whether checkPos can be seen from startPos. When another box hides it, the method
        /// recurses to that box's side points, at most four casts deep (iter 1 to 4). It returns
        /// checkPos when the point is seen directly or through one or two non-POBJ BorderWalls, and
        /// zero when the hit is a box in prevCol or the depth runs out.
        /// </summary>
        Vector3 CheckSideCol(Vector3 checkPos, int iter, Collider[] prevCol, Vector3 prevPos, Vector3 startPos, Color sideColor)
        {
            if (iter > 4)
            {
                Debug.DrawLine(transform.position, prevPos, Color.cyan);

                return Vector3.zero;
            }

            // The ray runs from startPos to the candidate, so only obstacles between them are
            // counted.
            colDist = (checkPos - startPos).magnitude;
            ray.origin = startPos;
            ray.direction = checkPos - startPos;

            if (Physics.Raycast(ray, out hit, colDist, ignorLayer))
            {
                if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                {
                    colOnWay.Add(hit.collider);
                    hit.collider.enabled = false;
                    if (Physics.Raycast(ray, out hit, colDist, ignorLayer))
                    {
                        if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                        {
                            colOnWay.Add(hit.collider);
                            hit.collider.enabled = false;
                            if (!Physics.Raycast(ray, out hit, colDist, ignorLayer))
                            {
                                Debug.DrawRay(ray.origin, ray.direction * colDist, Color.green);
                                return checkPos;
                            }
                        }
                    }
                    else
                    {
                        Debug.DrawRay(ray.origin, ray.direction * colDist, Color.green);
                        return checkPos;
                    }
                }

                // Hitting the box this point was built around, or the one before it, means the
                // point lies behind that box.
                if (hit.collider == prevCol[0] || hit.collider == prevCol[1])
                {
                    Debug.DrawLine(transform.position, hit.point, Color.red);
                    return Vector3.zero;
                }
                else
                {
                    Debug.DrawLine(transform.position, hit.point, sideColor);
                }

                // Another box is in the way. Its two side points are built by the same rules as in
                // SelectSideCol, and the method recurses on the one farther from prevPos first,
                // then falls back to the other. The pair passed on drops the oldest box.
                if (hit.collider.GetType() == typeof(BoxCollider))
                {
                    checkBoxCol = hit.collider as BoxCollider;

                    colCenter = checkBoxCol.transform.TransformPoint(checkBoxCol.center);
                    toOther = (transform.position - colCenter).normalized;

                    angFromTarget = Angle360(new Vector2(checkBoxCol.transform.forward.x, -checkBoxCol.transform.forward.z), new Vector2(toOther.x, -toOther.z), new Vector2(0, 0));

                    xSize = xSize2 = Mathf.Abs(checkBoxCol.size.x);
                    zSize = zSize2 = Mathf.Abs(checkBoxCol.size.z);

                    if ((angFromTarget > 45 && angFromTarget < 135) || (angFromTarget > 225 && angFromTarget < 315))
                    {
                        colDir = hit.transform.forward;

                        if (angFromTarget > 45 && angFromTarget < 135)
                        {
                            xSize += 1;
                            xSize2 += 1;
                            if (angFromTarget < 67)
                            {
                                xSize = -xSize;
                            }
                            if (angFromTarget > 105)
                            {
                                xSize2 = -xSize2;
                            }
                        }

                        else
                        {
                            if (angFromTarget < 293)
                            {
                                xSize += 1;
                                xSize = -xSize;
                            }
                            else
                            {
                                xSize -= 1;
                            }

                            if (angFromTarget > 247)
                            {
                                xSize2 += 1;
                                xSize2 = -xSize2;
                            }
                            else
                            {
                                xSize2 -= 1;
                            }
                        }
                        zSize2 = -zSize2;
                    }
                    else
                    {
                        colDir = hit.transform.right;

                        if (angFromTarget < 45 || angFromTarget > 315)
                        {
                            if (angFromTarget > 23 && angFromTarget < 45)
                            {
                                zSize -= 1;
                                zSize = -zSize;
                            }
                            else
                            {
                                zSize += 1;
                            }

                            if (angFromTarget < 337 && angFromTarget > 315)
                            {
                                zSize2 -= 1;
                                zSize2 = -zSize2;
                            }
                            else
                            {
                                zSize2 += 1;
                            }
                        }

                        else
                        {
                            if (angFromTarget > 157)
                            {
                                zSize += 1;
                                zSize = -zSize;
                            }
                            else
                            {
                                zSize -= 1;
                            }

                            if (angFromTarget < 203)
                            {
                                zSize2 += 1;
                                zSize2 = -zSize2;
                            }
                            else
                            {
                                zSize2 -= 1;
                            }
                        }
                        xSize2 = -xSize2;
                    }

                    Vector3 nextSide1 = colCenter + hit.transform.TransformPoint(new Vector3(xSize, 0, zSize) * 0.5f) + colDir - hit.transform.position;
                    Vector3 nextSide2 = colCenter + hit.transform.TransformPoint(new Vector3(xSize2, 0, zSize2) * 0.5f) - colDir - hit.transform.position;

                    Debug.DrawLine(colCenter, nextSide1, Color.yellow);
                    Debug.DrawLine(colCenter, nextSide2, Color.blue);
                    
                    sideFree = false;

                    if((prevPos - nextSide1).sqrMagnitude > (prevPos - nextSide2).sqrMagnitude)
                    {
                        checkPos = CheckSideCol(nextSide1, iter + 1, new Collider[2] { prevCol[1], checkBoxCol }, colCenter, startPos, Color.yellow);

                        if (checkPos == Vector3.zero)
                        {
                            checkPos = CheckSideCol(nextSide2, iter + 1, new Collider[2] { prevCol[1], checkBoxCol }, colCenter, startPos, Color.blue);
                            if (checkPos != Vector3.zero)
                            {
                                sideFree = true;
                            }
                        }
                        else
                        {
                            sideFree = true;
                        }

                    }
                    else
                    {
                        checkPos = CheckSideCol(nextSide2, iter + 1, new Collider[2] { prevCol[1], checkBoxCol }, colCenter, startPos, Color.blue);
                        if(checkPos == Vector3.zero)
                        {
                            checkPos = CheckSideCol(nextSide1, iter + 1, new Collider[2] { prevCol[1], checkBoxCol }, colCenter, startPos, Color.yellow);
                            if (checkPos != Vector3.zero)
                            {
                                sideFree = true;
                            }
                        }
                        else
                        {
                            sideFree = true;
                        }
                    }
                    


                    Debug.DrawLine(colCenter, checkPos, sideFree ? Color.yellow : Color.red);

                }
            }
            else
            {
                Debug.DrawRay(ray.origin, ray.direction * colDist, Color.green);
            }
            
            // Reached with a visible checkPos, with a blocker that is not a box and not in
            // prevCol, or with the recursion's result.
            return checkPos;
        }

        /// <summary>
        /// Casts a fan of rays checkDist long around the passenger's facing, offset by ang, and
        /// returns the reachable end point nearest to targetPoint, or zero if there is none. A
        /// point is accepted only when its ray is clear, its navmesh segment from the passenger is
        /// clear, it is nearer than distToTargetDir (the first point found is exempt), and, with
        /// checkDoorSide, it lies on the bus's door side.
        /// </summary>
        public Vector3 FindPointToTarget(Vector3 startPoint, Vector3 targetPoint, float distToTargetDir, float checkDist, bool checktWalkOff = false, bool checkDoorSide = false, bool secondIter = false)
        {

            float sqrDist = float.PositiveInfinity;
            Vector3 bestPoint = Vector3.zero;
            Vector3 secondDir = Vector3.zero;

            if (secondIter)
            {
                // The second fan always casts from the passenger's body height, toward points
                // placed around startPoint.
                ray.origin = transform.position + Vector3.up; //Passenger is sphere
            }
            else
            {
                ray.origin = startPoint + Vector3.up;
            }

            // Ray count by probe length: 18 rays above 3.5 m, 8 below 1.5 m, otherwise 12.
            if (checkDist > 3.5f)
            {
                rays = topRays;
            }
            else if (checkDist < 1.5f)
            {
                rays = lowRays;
            }
            else
            {
                rays = defRays;
            }

            // Angle step in radians. Example: 12 rays give about 0.465 rad per step.
            degAng = 5.5850534f / rays;

            // Without checkDoorSide and with a probe under 3.5 m, only rays 1 to 7 are cast;
            // otherwise rays 1 to rays-1.
            for (int i = 1; i < ((!checkDoorSide) ? ((checkDist < 3.5f) ? 8 : rays) : rays); i++)
            {
                // Once the bound is finite, whether passed in or set by a found point, the first
                // fan stops at two thirds of rays using integer maths: index 8 with 12 rays, 12
                // with 18, and 4 with 8.
                if (distToTargetDir != float.PositiveInfinity && i >= rays / 3 * 2 && !secondIter)
                {
                    break;
                }

                // Rays alternate sides and widen. C# integer division truncates, so i = 1, 2, 3,
                // 4, 5 give step multiples 0, +1, -1, +2, -2, and ray 1 points along ang itself.
                if (i % 2 == 0)
                {
                    rayAng = degAng * (float)(i / 2);
                } else
                {
                    rayAng = degAng * (float)(-i / 2);
                }

                rayAng += ang;

                x = Mathf.Sin(rayAng);
                y = Mathf.Cos(rayAng);

                // Using sin for x and cos for z makes angle 0 the passenger's local forward, with
                // positive angles turning to its right.
                dir = transform.TransformDirection(new Vector3(x, 0, y));
                
                if (secondIter)
                {
                    dir *= checkDist;
                    // Second fan: the end point is startPoint plus the offset, and the ray runs
                    // from the passenger toward it.
                    secondDir = startPoint + dir;
                    secondDir -= transform.position;

                    if (i < rays / 3)
                    {
                        Debug.DrawRay(startPoint, secondDir, Color.blue);
                    }
                    else if(i < rays / 3 * 2)
                    {
                        Debug.DrawRay(startPoint, secondDir, Color.green);
                    }
                    else
                    {
                        Debug.DrawRay(startPoint, secondDir, Color.magenta);
                    }

                    Debug.DrawRay(ray.origin, secondDir, Color.cyan);

                    ray.direction = secondDir;
                    pasInFront = Physics.Raycast(ray, out hit, secondDir.magnitude, ignorLayer);
                }
                else
                {
                    dir *= checkDist;

                    if (i < rays / 3)
                    {
                        Debug.DrawRay(ray.origin, dir, Color.blue);
                    }
                    else if (i < rays / 3 * 2)
                    {
                        Debug.DrawRay(ray.origin, dir, Color.green);
                    }
                    else
                    {
                        Debug.DrawRay(ray.origin, dir, Color.magenta);
                    }

                    ray.direction = dir;
                    pasInFront = Physics.Raycast(ray, out hit, checkDist, ignorLayer);
                } 
                    if (pasInFront)
                    {
                        // Up to two non-POBJ BorderWalls are disabled and the ray is recast. They
                        // stay disabled until the caller switches colOnWay back on.
                        if(hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                        {
                            colOnWay.Add(hit.collider);
                            hit.collider.enabled = false;

                            if(secondIter)
                            {
                                pasInFront = Physics.Raycast(ray, out hit, secondDir.magnitude, ignorLayer);
                            }
                            else
                            {
                                pasInFront = Physics.Raycast(ray, out hit, checkDist, ignorLayer);
                            }
                            if (pasInFront && hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                            {
                                colOnWay.Add(hit.collider);
                                hit.collider.enabled = false;

                                if (secondIter)
                                {
                                    pasInFront = Physics.Raycast(ray, out hit, secondDir.magnitude, ignorLayer);
                                }
                                else
                                {
                                    pasInFront = Physics.Raycast(ray, out hit, checkDist, ignorLayer);
                                }
                            }
                        }
                    }

                    // A same-route passenger does not block when it is more than 2 m away or
                    // moving faster than slowSpeed. With checktWalkOff this applies only to
                    // passengers that are also leaving.
                    if (pasInFront && hit.collider.tag == "Enemy" && hit.collider.gameObject.GetComponent<Passanger>().pasRoute.routeName == pasRoute.routeName)
                    {
                        if (!checktWalkOff || hit.collider.gameObject.GetComponent<Passanger>().isWalkOff)
                        {
                            if (hit.distance > 2 || hit.collider.gameObject.GetComponent<Passanger>().speed > slowSpeed)
                            {
                                pasInFront = false;
                                Debug.DrawLine(viewPos, hit.point, Color.yellow);
                            }
                        }
                    }


                if (!pasInFront)
                {
                    if (secondIter)
                    {
                        dropPoint = ray.origin + secondDir;
                    }
                    else
                    {
                        dropPoint = ray.origin + dir;
                    }

                    // The navmesh segment from the passenger must be clear, and its end point
                    // replaces the ray's end point.
                    if (!NavMesh.Raycast(transform.position, dropPoint, out navPoint, 1))
                    {
                        if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                        {
                            dropPoint = navPoint.position;
                        }

                        sqrDist = (dropPoint - targetPoint).sqrMagnitude;

                        pasInFront = false;

                        if (sqrDist < distToTargetDir || bestPoint == Vector3.zero)
                        {            
                            // With checkDoorSide, a point must lie within angleOfSiede of the
                            // bus's right axis. Leaving passengers skip this test.
                            if (((Vector3.Angle(playerBus.gameObject.transform.right, dropPoint - playerBus.gameObject.transform.position) < playerBus.angleOfSiede) || !checkDoorSide) || checktWalkOff)
                            {
                                pasInFront = true;
                            }
                        }

                        if (pasInFront)
                        {
                            bestPoint = dropPoint;

                            // Lowering the bound means later points must beat this one to be
                            // accepted.
                            distToTargetDir = sqrDist;

                            // A leaving passenger's second fan takes the first acceptable point.
                            if (checktWalkOff && secondIter)
                            {
                                break;
                            }

                            Debug.DrawLine(transform.position, dropPoint, Color.green);
                        }
                        else
                        {
                            Debug.DrawLine(transform.position, dropPoint, Color.yellow);
                        }
                    }
                    else if (navPoint.position.x != float.PositiveInfinity && navPoint.position.y != float.PositiveInfinity && navPoint.position.z != float.PositiveInfinity)
                    {
						Debug.DrawLine(transform.position, navPoint.position, Color.red);
                    }
                }
                else
                {
                    Debug.DrawLine(ray.origin, hit.point, Color.red);
                }

            }

            if (bestPoint != Vector3.zero)
            {
                Debug.DrawLine(bestPoint, bestPoint + Vector3.up, Color.white);
            }

            // Zero when no fan point qualified; callers test for Vector3.zero.
            return bestPoint;
		
        }

        /// <summary>
        /// Plays the Turn animation state StartConcession and waits 2.5 s; nothing follows the
        /// wait.
        /// </summary>
        public IEnumerator Turn()
        {
            animControl.StatePlay("StartConcession");
            yield return new WaitForSeconds(2.5f);
        }

        /// <summary>
        /// Eases the local rotation toward startRotation over 100 frames, one step per frame. It
        /// shares the frames counter with Update's settle step.
        /// </summary>
        public IEnumerator TurnToStart()
        {
            frames = 0;
            while (frames < 100)
            {
                curRotation = transform.localRotation;
                transform.localRotation = Quaternion.Slerp(curRotation, startRotation, Time.deltaTime * 2);

                frames++;
                yield return new WaitForSeconds(0);
            }
        }

        /// <summary>
        /// Drops any detour and aims straight at the current door at the starting speed.
        /// </summary>
        public void TargetToDef()
        {
            isBypass = false;
            targetPos = pathToPlace[0].position;
            speed = defSpeed;
        }

        /// <summary>
        /// Starts leaving the bus at curStop toward offPos. Repeated calls only update the stop and
        /// the drop point; the stand-up routine starts once.
        /// </summary>
        public void WalkOff(Vector3 offPos, BusStop curStop)
        {
            // A seated window passenger first makes the seated passenger on the line toward its
            // next waypoint play the Turn animation.
            if (isSit && playerBus.isWindowSit[seatPlaceIndex] && !isWalkOff)
            {
                Vector3 target = pathToPlace[2] == null ? pathToPlace[1].position : pathToPlace[2].position;

                if (Physics.Raycast(transform.position + transform.up, target - transform.position, out hit) && hit.collider.tag == "Enemy")
                {
                    Passanger pas = hit.collider.gameObject.GetComponent<Passanger>();

                    if(pas.isSit && !pas.isWalkOff)
                    {
                        StartCoroutine(pas.Turn());
                    }
                }
            }
            if (destStop != curStop)
            {
                destStop = curStop;
            }

            walkOffPos = offPos;

            // A zero nav point means none, so the planning loop chooses a fresh one.
            checkNavPoint = Vector3.zero;

            if (!isWalkOff)
            {
                onPlace = false;
                isWalkOff = true;
                StartCoroutine(WalkOffWait());
            }
        }

        /// <summary>
        /// Stand-up sequence: a random delay of up to 1 s staggers passengers, StandUp plays for
        /// 1.8 s at speed 0, then the passenger picks its exit and walks.
        /// </summary>
        private IEnumerator WalkOffWait()
        {
            yield return new WaitForSeconds(UnityEngine.Random.value);

            animControl.animator.enabled = true;

            if (isSit)
            {
                animControl.StatePlay("StandUp");
            }
            // Setting both prevSpeed and speed to 0 means Update sees no change and does not
            // replace StandUp with Idle.
            prevSpeed = 0;
            speed = 0;

            yield return new WaitForSeconds(1.8f);

            speed = defSpeed;
            checkPasDist = 0.6f;

            Transform near = pathToPlace[0];
			
			// Picks the nearest door by straight distance among the siblings. If its flag says
			// closed, the first open one in child order is used instead.
			for (int i = 0; i < pathToPlace[0].parent.childCount; i++)
			{
                Transform current = pathToPlace[0].parent.GetChild(i);

				if (i == 0)
				{
					near = current;
				}
				else if (Vector3.Distance(transform.position, current.position) < Vector3.Distance(transform.position, near.position))
				{
					near = current;
				}
			}

            pathToPlace[0] = near;
            pathToPlace[1] = near.GetChild(0);

            if ((destStop.isTutor ? destStop.bc1.door : destStop.bc.door)[pathToPlace[0].GetSiblingIndex()])
            {
                foreach (Transform item in pathToPlace[0].parent)
                {
                    if (!(destStop.isTutor ? destStop.bc1.door : destStop.bc.door)[item.GetSiblingIndex()])
                    {
                         pathToPlace[0] = item;
                         pathToPlace[1] = item.GetChild(0);
                         break;
                    }
                }
            }

            // Without the optional waypoint, the passenger goes straight to the inner door point
            // in state 2. With it, the passenger walks there first and keeps its current state.
            if (pathToPlace[2] == null)
            {
                goTo = pathToPlace[1];
                targetPos = goTo.position;

                curState = 2;
            }
            else
            {
                goTo = pathToPlace[2];
                targetPos = goTo.position;
            }

            animControl.StatePlay("Walk");

            yield return new WaitForSeconds(0.1f);
        }

        /// <summary>
        /// Restarts the planning loop after time seconds. The loop uses this to hand over after
        /// choosing a new target.
        /// </summary>
        public IEnumerator WaitGoToBusOrEnd(float time)
        {
            yield return new WaitForSeconds(time);
            StopCoroutine(GoToBusOrEnd());
            StartCoroutine(GoToBusOrEnd());
        }

        /// <summary>
        /// Destroys the drop marker and the passenger 0.2 s later, but only if the marker still
        /// exists.
        /// </summary>
        private IEnumerator WaitOffDestroy()
        {
            yield return new WaitForSeconds(0.2f);
            if (walkOffGO != null)
            {
                Destroy(walkOffGO);
                Destroy(gameObject);
			}
        }

        /// <summary>
        /// Signed angle from p1 to p2, mapped to 0–360. Vector2.Angle gives 0–180, and when the
        /// cross product's z is negative (clockwise) the result becomes 360 minus that. Example: p1
        /// (1,0) and p2 (0,-1) give 90 with cross z -1, so 270; p2 (0,1) gives 90. A zero start
        /// means the inputs are used as directions.
        /// </summary>
        public static float Angle360(Vector2 p1, Vector2 p2, Vector2 start = new Vector2())
        {
            Vector2 a;
            Vector2 b;

            if (start == new Vector2())
            {
                a = p1.normalized;
                b = p2.normalized;
            }
            else
            {
                a = (p1 - start).normalized;
                b = (p2 - start).normalized;
            }

            float angle = Vector2.Angle(a, b);
            bool cw = Mathf.Sign(Vector3.Cross(a, b).z) < 0;
            // The % 360 makes an angle of 0 come out as 0 instead of 360.
            return cw ? (360 - angle) % 360 : angle;
        }

        #endregion
    }
}

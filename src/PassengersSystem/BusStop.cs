/*
 * Spawns passenger objects around a bus stop while the player's bus is within range, gives each a
 * route and a later destination stop, and sends matching passengers to the bus or back to their
 * spawn spots when the bus calls in. OnEnable finds the route settings and starts CoroutineUpdate.
 * Every half second that loop measures the squared distance to routeSettings.playerBus. Inside the
 * radius it launches a RespPas batch, gated by respCooldown; outside it destroys every passenger
 * and resets the flags. OnValidate, called again by PasRouteCheck, builds the parallel lists
 * accessRoute and indexInRoute that spawning depends on. PassengersOnStop and defPasPosition are
 * parallel per-passenger lists, and pasReady holds indexes into them, filled by PasGoToBus and
 * consumed by PasReturn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using FreeMode;
using FreeMode.Garage;
namespace PassengersSystem
{

    public class BusStop : MonoBehaviour
    {

        /// <summary>
        /// Each entry drives one spawn batch of countRange passengers. curRoute is a 1-based slot
        /// into accessRoute, where 0 means each passenger gets a random accessible route, and
        /// pasRoute is the route that slot should hold.
        /// </summary>
        public List<BusStopPasSettings> busStopPasSettings = new List<BusStopPasSettings>();

        /// <summary>
        /// Weight used by GetNextMostPopularStop. A stop is drawn when popular exceeds
        /// Random.Range(1, 10), which yields 1 to 9. So 10 always passes, 6 passes 5 times in 9,
        /// and 0 or 1 never pass in the random phase.
        /// </summary>
        [Range(0,10)]
        public int popular = 6;

        /// <summary>
        /// Radius in world units, compared squared against disToBus. For example, 120 gives a
        /// threshold of 14400.
        /// </summary>
        [Space(5)]
        public float disToResp = 120;
        /// <summary>
        /// Parallel to defPasPosition: index i in both lists is the same passenger. RespPas
        /// appends, RemovePas removes, and CoroutineUpdate clears both together.
        /// </summary>
        public List<GameObject> PassengersOnStop = new List<GameObject>();

        /// <summary>
        /// Indexes into routeSettings.RouteList of routes where this stop appears but is not the
        /// last stop, plus any route with no stops at all. Rebuilt by OnValidate.
        /// </summary>
        [HideInInspector]
        public List<int> accessRoute = new List<int>();    
        /// <summary>
        /// Parallel to accessRoute: this stop's position in that route's StopsOnRoute, or -1 for a
        /// route with no stops.
        /// </summary>
        private List<int> indexInRoute = new List<int>();

        /// <summary>
        /// World positions where each passenger was spawned; PasReturn walks passengers back to
        /// these.
        /// </summary>
        private List<Vector3> defPasPosition = new List<Vector3>();

        private bool isLoop = true;

        /// <summary>
        /// True lets CoroutineUpdate start a RespPas batch. RespPas sets it false, so only one
        /// batch runs per approach until the bus leaves range or ResetBusStopResp is called.
        /// </summary>
        private bool respCooldown = true;


        /// <summary>
        /// Indexes into PassengersOnStop of passengers sent toward the bus. RemovePas shifts them
        /// when the list shrinks.
        /// </summary>
        private List<int> pasReady = new List<int>();

        public RoutesSettings routeSettings;

        [Space(5)]
        public BoxCollider respArea;

        public BoxCollider walkOffArea;
        public CheckBusStop checkBusStop;

        /// <summary>
        /// -1 means no hide is pending. A positive value is a countdown in seconds that Update
        /// decrements; when it drops to zero or below, the quad is hidden and the value returns to
        /// -1.
        /// </summary>
        private float delayToDeactivateQuad = -1f;

        /// <summary>
        /// Squared distance to the player bus, not the plain distance.
        /// </summary>
        public float disToBus;

        /// <summary>
        /// Set by PasGoToBus so passengers are dispatched only once per approach. Cleared on enable
        /// and when the bus leaves range.
        /// </summary>
        public bool pasTaked = false;

        [HideInInspector]
        public BusControl bc;
        [HideInInspector]
        public Tutorial bc1;

        public bool isTutor = false;

        /// <summary>
        /// Temporary marker objects for return targets, one slot per pasReady entry. They are
        /// destroyed on the next PasReturn or when the bus leaves range.
        /// </summary>
        private GameObject[] defPasPosGO;
        /// <summary>
        /// Handle of the running CoroutineUpdate, kept so a re-enable stops the old loop before
        /// starting a new one.
        /// </summary>
        private Coroutine lastCoroutine;

        /// <summary>
        /// Shared scratch result for the NavMesh queries in RespPas and pointToWalkOff.
        /// </summary>
        private NavMeshHit navPoint;

        [SerializeField]
        private Renderer stopQuad;

        /// <summary>
        /// Uses the Renderer on the first child of checkBusStop as the stop quad. Whenever that
        /// child exists, this overwrites the inspector value, even with null if the child has no
        /// Renderer.
        /// </summary>
        private void Awake()
        {
            Transform _childTr = checkBusStop.transform.GetChild(0);
            if (_childTr)
                stopQuad = _childTr.GetComponent<Renderer>();
        }
        /// <summary>
        /// Unity runs OnEnable before Start, so routeSettings has already been looked up when
        /// PasRouteCheck rebuilds the route lists here.
        /// </summary>
        private void Start()
        {
            PasRouteCheck();
        }

        /// <summary>
        /// Counts down a pending delayed hide of the quad, and in free mode with no active route
        /// keeps the quad renderer off every frame.
        /// </summary>
        void Update()
        {
            if (delayToDeactivateQuad > 0f)
            {
                delayToDeactivateQuad -= Time.deltaTime;
            }
            else if (delayToDeactivateQuad <= 0f && delayToDeactivateQuad > -1)
            {
                // Reached on the first frame after the countdown crosses zero. The -1 sentinel is
                // excluded, so this runs once per armed delay.
                SetStopQuadActive(false, 0f);
                delayToDeactivateQuad = -1f;
            }
            // This overrides SetStopQuadActive(true), so the quad never shows in free mode while
            // no route is running.
            if (FreeModeController.isFreemodeRunning && !FreeModeController.isRouteRunning && stopQuad && stopQuad.gameObject.activeSelf)
            {
                stopQuad.enabled = false;
            }
        }

        /// <summary>
        /// Showing takes effect immediately but does not cancel an armed delayed hide, which still
        /// fires later. Hiding with a positive delay arms the timer only when none is pending, so a
        /// second delayed hide does not extend the first. A delay of 0 hides at once.
        /// </summary>
        public void SetStopQuadActive(bool value, float delay = 0f)
        {
            if (stopQuad)
            {
                if (value)
                {
                    stopQuad.enabled = value;
                }
                else
                {
                    if (delay > 0f)
                    {
                        if (delayToDeactivateQuad < 0f)
                            delayToDeactivateQuad = delay;
                    }
                    else
                        stopQuad.enabled = value;
                }
            }
            else
                Debug.LogWarning("No Stop Quad renderer added to parameters - stop \"" + name + "\". Add it.");
        }

        /// <summary>
        /// Runs in the editor and also at runtime through PasRouteCheck. Because &amp;&amp; binds
        /// tighter than ||, a route qualifies when this stop is on it and is not its last stop, or
        /// when it has no stops. For example, with stops [A, B, C], B is added with index 1, C is
        /// skipped as last, and an empty route is added with index -1.
        /// </summary>
        private void OnValidate()
        {
            if (routeSettings)
            {
                int index;
                accessRoute = new List<int>();
                indexInRoute = new List<int>();
                for (int i = 0; i < routeSettings.RouteList.Count; i++)
                {
                    index = routeSettings.RouteList[i].StopsOnRoute.IndexOf(this);
                    if (index != -1 && index != routeSettings.RouteList[i].StopsOnRoute.Count - 1 || routeSettings.RouteList[i].StopsOnRoute.Count == 0)
                    {
                        indexInRoute.Add(index);
                        accessRoute.Add(i);
                    }
                }
            }
            else
            {
                // Only looks up routeSettings on this call; the lists are left unchanged and get
                // built on the next call once routeSettings is set.
                GameObject go = GameObject.Find("RouteSystem");
                if (go) routeSettings = GameObject.Find("RouteSystem").GetComponent<RoutesSettings>();
                if (!routeSettings)
                {
                    go = GameObject.FindGameObjectWithTag("Player");
                    if (go) routeSettings = go.GetComponent<PlayerBus>().routeSettings;      
                }
            }
        }

        /// <summary>
        /// Resets pasTaked, finds route settings the same way OnValidate does, and falls back to a
        /// child named WalkOffArea for walkOffArea before restarting the polling loop.
        /// </summary>
        private void OnEnable()
        {
            pasTaked = false;
            if (!routeSettings) //если не задали настройки ищим их на сцене
            {
                GameObject GO = GameObject.Find("RouteSystem");
                if (GO)
                    routeSettings = GO.GetComponent<RoutesSettings>();
                if (!routeSettings)
                {
                    GO = GameObject.FindGameObjectWithTag("Player");
                    if (GO)
                        routeSettings = GO.GetComponent<PlayerBus>().routeSettings;
                }
            }
            if (!walkOffArea)
            {
                walkOffArea = transform.Find("WalkOffArea").GetComponent<BoxCollider>();
            }

            // Stopping the previous handle keeps repeated enable cycles from running two polling
            // loops at once.
            if (lastCoroutine != null)
                StopCoroutine(lastCoroutine);
            lastCoroutine = StartCoroutine(CoroutineUpdate());
        }

        /// <summary>
        /// Reconciles each settings entry with the current accessRoute after routes change. It
        /// keeps the entry when the slot's route name still matches. Otherwise it searches by exact
        /// name, then by a partial name, then for a neighbouring slot whose route shares the first
        /// three stops. Failing all of these, it resets the entry to 0/null so spawns pick a random
        /// route. Entries with curRoute 0 are left untouched.
        /// </summary>
        public void PasRouteCheck()
        {
            OnValidate();
            foreach (BusStopPasSettings bsps in busStopPasSettings)
            {
                if (bsps.curRoute > 0 && accessRoute.Count > 0)
                {
                    // Clamps an out-of-range slot. For example, curRoute 5 with 3 accessible
                    // routes becomes 3.
                    if (bsps.curRoute > accessRoute.Count)
                        bsps.curRoute = accessRoute.Count;
                    // curRoute is 1-based, so the route it refers to is at accessRoute[curRoute -
                    // 1].
                    if (routeSettings.RouteList[accessRoute[bsps.curRoute - 1]].routeName != bsps.pasRoute.routeName)
                    {
                        int index = -1;
                        for (int i = 0; i < accessRoute.Count; i++)
                        {
                            if (bsps.pasRoute.routeName == routeSettings.RouteList[accessRoute[i]].routeName)
                            {
                                index = i;
                                break;
                            }
                        }
                        if (index == -1 && bsps.pasRoute.routeName.Length >= 5)
                        {
                            // Skips 3 characters and keeps 70% of the rest. A 13-character name
                            // gives Substring(3, 7); a name under 5 characters gives no part to
                            // look for.
                            string _routeStr = bsps.pasRoute.routeName.Substring(3, (int)((bsps.pasRoute.routeName.Length - 3) * 0.7));
                            // Accepts the first accessible route whose name contains the fragment
                            // anywhere.
                            for (int i = 0; i < accessRoute.Count; i++)
                            {
                                if (routeSettings.RouteList[accessRoute[i]].routeName.IndexOf(_routeStr) != -1)
                                {
                                    index = i;
                                    break;
                                }
                            }
                        }
                        // Stores the found route and converts its 0-based slot back to the 1-based
                        // curRoute.
                        if (index != -1)
                        {
                            bsps.pasRoute = routeSettings.RouteList[accessRoute[index]];
                            bsps.curRoute = index + 1;
                        }
                        else
                        {
                            // Accessible routes contain this stop unless they have no stops, so
                            // this branch fails only when the slot holds an empty route.
                            if (routeSettings.RouteList[accessRoute[bsps.curRoute - 1]].StopsOnRoute.IndexOf(this) != -1)
                            {
                                bsps.pasRoute = routeSettings.RouteList[accessRoute[bsps.curRoute - 1]];
                            }
                            else if (bsps.pasRoute.StopsOnRoute.Count > 2)
                            {
                                // With 1-based curRoute, _id = curRoute is the next 0-based slot.
                                // For example, curRoute 2 with 4 accessible routes checks slot 2,
                                // the third route. Two routes count as similar when their first
                                // three stops are the same objects.
                                if (bsps.curRoute < accessRoute.Count - 1)
                                {
                                    int _id = bsps.curRoute;
                                    if (routeSettings.RouteList[accessRoute[_id]].StopsOnRoute.Count > 2 &&
                                        routeSettings.RouteList[accessRoute[_id]].StopsOnRoute[0] == bsps.pasRoute.StopsOnRoute[0] &&
                                        routeSettings.RouteList[accessRoute[_id]].StopsOnRoute[1] == bsps.pasRoute.StopsOnRoute[1] &&
                                        routeSettings.RouteList[accessRoute[_id]].StopsOnRoute[2] == bsps.pasRoute.StopsOnRoute[2]
                                        )
                                    {
                                        Debug.Log("> переключение на " + routeSettings.RouteList[accessRoute[_id]].routeName + "(определён как схожий)");
                                        bsps.curRoute += 1;
                                        bsps.pasRoute = routeSettings.RouteList[accessRoute[_id]];
                                        // Skips the rest of the reconciliation for this entry,
                                        // since a similar route has been adopted.
                                        continue;
                                    }
                                }
                                // Then tries the previous accessible route, at 0-based slot
                                // curRoute - 2.
                                if (bsps.curRoute > 1)
                                {
                                    int _id = bsps.curRoute - 2;
                                    if (routeSettings.RouteList[accessRoute[_id]].StopsOnRoute.Count > 2 &&
                                        routeSettings.RouteList[accessRoute[_id]].StopsOnRoute[0] == bsps.pasRoute.StopsOnRoute[0] &&
                                        routeSettings.RouteList[accessRoute[_id]].StopsOnRoute[1] == bsps.pasRoute.StopsOnRoute[1] &&
                                        routeSettings.RouteList[accessRoute[_id]].StopsOnRoute[2] == bsps.pasRoute.StopsOnRoute[2])
                                    {
                                        Debug.Log("> переключение на " + routeSettings.RouteList[accessRoute[_id]].routeName + "(определён как схожий)");
                                        bsps.curRoute -= 1;
                                        bsps.pasRoute = routeSettings.RouteList[accessRoute[_id]];
                                        continue;
                                    }
                                }
                                Debug.Log("> переключение на любой, так как тот устарел и схожий найти не удалось");
                                // curRoute 0 with a null pasRoute makes RespPas assign random
                                // accessible routes to this entry's passengers.
                                bsps.curRoute = 0;
                                bsps.pasRoute = null;
                            }
                            else
                            {
                                Debug.Log("> переключение на любой, так как тот устарел и схожий найти не удалось или в нём было указано меньше 3 остановок");
                                bsps.curRoute = 0;
                                bsps.pasRoute = null;
                            }
                        }
                    }
                    else
                    {
                        // Names match, so only the reference is refreshed to the current route
                        // object.
                        bsps.pasRoute = routeSettings.RouteList[accessRoute[bsps.curRoute - 1]];
                    }
                }
            }
        }

        /// <summary>
        /// One spawn batch. It waits 0.1 s, checks that every needed component is present and
        /// enabled and that the garage is closed in free mode, then clears respCooldown. For each
        /// settings entry it decides between a fixed and a random route, then tries to place
        /// countRange passengers at random points in respArea. Each point must pass NavMesh,
        /// spacing, path and clearance checks, with failed points retried.
        /// </summary>
        private IEnumerator RespPas()
        {       
            yield return new WaitForSeconds(0.1f);
            // Outside free mode spawning is always allowed; in free mode only while the garage is
            // closed.
            bool _canRespPass = !FreeModeController.isFreemodeRunning || FreeModeController.isFreemodeRunning && !GarageController.sceneSingleton.IsGarageOpened;
            if (respArea && checkBusStop && routeSettings && _canRespPass && respArea.enabled && checkBusStop.enabled && routeSettings.enabled && routeSettings.PasPrefabs.Count > 0 && busStopPasSettings.Count != 0)
            {
                ray = new Ray();
                // Reseeds from the current millisecond, a value from 0 to 999.
                UnityEngine.Random.seed = DateTime.Now.Millisecond;
                respCooldown = false;

                if (routeSettings.PasPrefabs.Count == 0)
                {
                    Debug.LogError("Не указан ин один префаб пассажира!");
                    yield return new WaitForSeconds(.5f);
                    if (routeSettings.PasPrefabs.Count == 0)
                        yield break;
                }

                // A stop on no usable route ends the batch with respCooldown still false, so no
                // further batches start until it is reset.
                if (accessRoute.Count == 0)
                {
                    Debug.LogWarning("Этой остановки нет ни в одном маршруте, либо она последняя!");
                    yield return new WaitForSeconds(.5f);
                    yield break;
                }

                int _partDirInt = 0;
                bool randRoute = true;
                bool placeFree = false;

                // One retry counter is shared by every check and every passenger in the batch. It
                // resets only after a spawn or after giving up on a passenger.
                int tryIter = 0;

                for (int busStopPassListI = 0; busStopPassListI < busStopPasSettings.Count; busStopPassListI++)
                {
                    var busStopPass = busStopPasSettings[busStopPassListI];
                    Passanger tempPasScript;
                    GameObject tempPas1;
                    int rand;
                    Vector3 _busStopPos;
                    // curRoute 0 means a random accessible route per passenger.
                    if (busStopPass.curRoute == 0)
                    {
                        randRoute = true;
                    }
                    else if (busStopPass.pasRoute.StopsOnRoute.Count == 0) //если ткект в маршруте нет остановок ищим первый маршрут где их тоже нет и ставим его для текущего прохожего.
                    {
                        // The loop does not break, so this ends up as the last empty-stop route in
                        // RouteList. When its name already matches, randRoute keeps the value left
                        // by the previous entry, which starts as true.
                        int indexBS = -1;
                        foreach (Route route in routeSettings.RouteList)
                        {
                            if (route.StopsOnRoute.Count == 0)
                            {
                                indexBS = routeSettings.RouteList.IndexOf(route);
                            }
                        }
                        if (indexBS > -1)
                        {
                            if (busStopPass.pasRoute.routeName != routeSettings.RouteList[indexBS].routeName)
                            {
                                busStopPass.curRoute = indexBS + 1;
                                busStopPass.pasRoute = routeSettings.RouteList[indexBS];
                                randRoute = false;
                            }
                        }
                        else
                        {
                            busStopPass.curRoute = 0;
                            busStopPass.pasRoute = null;
                            randRoute = true;
                        }
                    }
                    else if (busStopPass.pasRoute.StopsOnRoute[0] == null)
                    {
                        busStopPass.curRoute = 0;
                        busStopPass.pasRoute = null;
                        randRoute = true;
                    }
                    else
                        randRoute = false;

                    int _countRange = (int)busStopPass.countRange;
                    for (int _i = 0; _i < _countRange; _i++)
                    {
                        #region "нахождение случайной точки в ограничивающем квадрате"
                        // Takes a random point on one diagonal of respArea's local XZ rectangle
                        // and another on the other diagonal, then a random point between them. y
                        // is 0 before the collider centre is added and the result is moved to
                        // world space.
                        randomPoint1 = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(respArea.size.x, 0, respArea.size.z) * .5f, new UnityEngine.Vector3(-respArea.size.x, 0, -respArea.size.z) * .5f, UnityEngine.Random.value);
                        randomPoint2 = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(-respArea.size.x, 0, respArea.size.z) * .5f, new UnityEngine.Vector3(respArea.size.x, 0, -respArea.size.z) * .5f, UnityEngine.Random.value);
                        randomPoint = UnityEngine.Vector3.Lerp(randomPoint1, randomPoint2, UnityEngine.Random.value);
                        randomPoint = respArea.transform.TransformPoint(randomPoint + respArea.center);
                        #endregion
                        #region "проерка зоны на верность"  //проверяем зону на доступность (Повтор в проверке других пассажиров)
                        // Snaps to NavMesh within 1 unit on area mask 1. The code treats an x of
                        // positive infinity as no point found.
                        NavMesh.SamplePosition(randomPoint, out navPoint, 1f, 1);
                        if (navPoint.position.x != float.PositiveInfinity)
                            randomPoint = navPoint.position;
                        else
                        {
                            // Decrementing _i repeats the same passenger slot, up to 4 retries.
                            // After that the passenger is skipped following a short wait.
                            if (tryIter < 4)
                            {
                                tryIter++;
                                _i -= 1;
                                continue;
                            }
                            else
                            {
                                tryIter = 0;
                                Debug.LogError("На остановке " + name + "не удалось найти точку создания пассажира! : Не найдена точка на навмеше");
                                yield return new WaitForSeconds(0.05f);
                                continue;
                            }
                        }
                        #endregion
                        #region "расстояния до других пассажиров"
                        placeFree = true;
                        // Rejects points closer than the square root of 0.7, about 0.84 units, to
                        // any existing passenger, with up to 8 retries. Giving up leaves placeFree
                        // false, so this passenger is skipped.
                        foreach (GameObject pas in PassengersOnStop)
                        {
                            if ((pas.transform.position - randomPoint).sqrMagnitude < 0.7f)// Если меньше чем 2 шага
                            {
                                if (tryIter < 8)
                                {
                                    tryIter++;
                                    _i -= 1;
                                    placeFree = false;
                                    break;
                                }
                                else
                                {
                                    tryIter = 0;
                                    Debug.LogError("На остановке " + name + " не удалось найти точку создания пассажира! : Пассажиры стоят вплотную");
                                    placeFree = false;
                                    yield return new WaitForSeconds(0.05f);
                                    break;
                                }
                            }
                        }
                        #endregion
                        #region "проверка частей и рейкаста"
                        if (placeFree) // проверяем подходящее раастояние до других пассажиров 
                        {
                            _partDirInt = 0;
                            // узнаем положение остановки
                            _busStopPos = checkBusStop.transform.TransformPoint((checkBusStop.GetComponent<Collider>() as BoxCollider).center);
                            // NavMesh.Raycast returns true when blocked. The point must have a
                            // clear NavMesh line, starting 1 unit up, to the centre of
                            // checkBusStop's box collider.
                            if (!NavMesh.Raycast(randomPoint + Vector3.up, _busStopPos, out navPoint, 1))
                            {
                                Debug.DrawLine(randomPoint, _busStopPos, Color.green, 1f);
                                placeFree = true;
                            }
                            else
                            {
                                Debug.DrawLine(randomPoint, navPoint.position, Color.red, 1f);
                                placeFree = false;
                            }
                            if (!placeFree)
                            {                                                         // если на пути к остановке меньше - то мы ищим пустую область меньше и снова проверяем расстояние до других
                                if (tryIter < 8)
                                {
                                    tryIter++;
                                    _i -= 1;
                                    continue;
                                }
                                else
                                {
                                    tryIter = 0;
                                    Debug.LogError("На остановке " + name + " не удалось найти точку создания пассажира! : Преграда до зоны остановки");
                                    yield return new WaitForSeconds(0.05f);
                                    continue;
                                }
                            }
                            //MAIN
                            if (placeFree)
                            {
                                #region "проверка на разлет лучей"
                                // Casts four NavMesh rays from the point along
                                // routeSettings.partDirVectors; any blocked ray rejects the point.
                                for (; _partDirInt < 4; _partDirInt++)
                                {
                                    if (!NavMesh.Raycast(randomPoint, randomPoint + routeSettings.partDirVectors[_partDirInt], out navPoint, 1))
                                    {
                                        Debug.DrawRay(randomPoint, routeSettings.partDirVectors[_partDirInt], Color.blue, 1f);
                                        placeFree = true;
                                    }
                                    else
                                    {
                                        Debug.DrawRay(randomPoint, routeSettings.partDirVectors[_partDirInt], Color.red, 1f);
                                        placeFree = false;
                                        break;
                                    }
                                }
                                #endregion
                                #region "проверка на ругохождение"
                                // Casts eight physics rays of length 0.5, 1 unit above the point.
                                // The first four go outward along partDirVectors; the last four
                                // start at each vector's tip and point back. Hits on the
                                // BorderWalls layer not tagged POBJ are ignored, and any other hit
                                // rejects the point.
                                if (placeFree)
                                {
                                    placeFree = false;
                                    _partDirInt = 0;
                                    for (; _partDirInt < 8; _partDirInt++)
                                    {
                                        if (_partDirInt < 4)
                                        {
                                            ray.origin = randomPoint + Vector3.up;
                                            ray.direction = routeSettings.partDirVectors[_partDirInt];

                                        }
                                        else
                                        {
                                            ray.origin = (randomPoint + Vector3.up) + routeSettings.partDirVectors[_partDirInt - 4];
                                            ray.direction = -routeSettings.partDirVectors[_partDirInt - 4];

                                        }
                                        Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.blue, 1f);
                                        if (!Physics.Raycast(ray, out hit, 0.5f, routeSettings.ignorLayer))
                                            placeFree = true;
                                        else
                                        {
                                            placeFree = false;
                                            if (hit.collider.gameObject.layer == LayerMask.NameToLayer("BorderWalls") && hit.collider.tag != "POBJ")
                                            {
                                                placeFree = true;
                                            }
                                            if (!placeFree)
                                            {
                                                Debug.DrawRay(ray.origin, ray.direction * 0.5f, Color.red);
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion
                                // After eight retries the passenger is spawned at the current
                                // point even if this last clearance check failed, unlike the
                                // earlier checks, which skip it.
                                if (!placeFree && tryIter < 8) // если мест нет, то ищим новую, иначе ставим 
                                {
                                    tryIter++;
                                    _i -= 1;
                                    continue;
                                }
                                else
                                {
                                    tryIter = 0;
                                    rand = UnityEngine.Random.Range(0, routeSettings.PasPrefabs.Count);
                                    // Picks a random prefab, turns it by the negated yaw of
                                    // respArea, and parents it to the stop.
                                    tempPas1 = Instantiate(routeSettings.PasPrefabs[rand], randomPoint, Quaternion.Euler(0f, -respArea.transform.rotation.eulerAngles.y, 0f), transform);
                                    PassengersOnStop.Add(tempPas1);
                                    defPasPosition.Add(tempPas1.transform.position);
                                    if (!tempPas1.GetComponent<Passanger>())
                                        tempPasScript = tempPas1.AddComponent<Passanger>();
                                    else
                                        tempPasScript = tempPas1.GetComponent<Passanger>();
                                    #region получение и установка назначения пассажира
                                    // A fixed route, or any spawn in free mode, uses slot curRoute
                                    // - 1 when it is valid in both lists, otherwise the first
                                    // accessible route. rand then becomes this stop's index on
                                    // that route, so the destination is drawn from later stops.
                                    if (!randRoute || FreeModeController.isFreemodeRunning)
                                    {
                                        int _curRId = busStopPass.curRoute - 1;
                                        if (_curRId >= 0 && _curRId < accessRoute.Count && _curRId < indexInRoute.Count)
                                        {
                                            tempPasScript.pasRoute = routeSettings.RouteList[accessRoute[_curRId]];
                                            rand = indexInRoute[_curRId];
                                        }
                                        else
                                        {
                                            tempPasScript.pasRoute = routeSettings.RouteList[accessRoute[0]];
                                            rand = indexInRoute[0];
                                        }
                                    }
                                    else
                                    {
                                        // Picks a random accessible route; its indexInRoute entry
                                        // gives this stop's position on it.
                                        if (accessRoute.Count == 1)
                                            rand = 0;
                                        else
                                            rand = UnityEngine.Random.Range(0, accessRoute.Count);
                                        tempPasScript.pasRoute = routeSettings.RouteList[accessRoute[rand]];
                                        rand = indexInRoute[rand];
                                    }
                                    tempPasScript.ignorLayer = routeSettings.ignorLayer;
                                    tempPasScript.destStop = GetNextMostPopularStop(tempPasScript, rand);
                                    #endregion

                                    // Spacing spawns 0.05 s apart spreads the instantiation across
                                    // frames.
                                    yield return new WaitForSeconds(.05f);
                                }
                            }
                        }
                        #endregion
                    }
                }
                // respCooldown stays false after the batch, so CoroutineUpdate will not start
                // another until the bus leaves range or ResetBusStopResp runs.
                yield return new WaitForSeconds(.5f);
            }
        }

        /// <summary>
        /// Chooses a destination after busStopId on the passenger's route, weighted by each stop's
        /// popular value, and returns null when the route has no stops. Up to 20 random draws are
        /// made from busStopId + 1 to the last stop. For example, busStopId 1 on a 5-stop route
        /// draws from indexes 2 to 4.
        /// </summary>
        public static BusStop GetNextMostPopularStop(Passanger passangerScript, int busStopId)
        {
            BusStop BS = null;
            int rand;
            if (passangerScript.pasRoute.StopsOnRoute.Count != 0)
            {
                int listSizeTimeOut = 0; //таймер бесконечного цикла
                if (busStopId != passangerScript.pasRoute.StopsOnRoute.Count - 1)
                {
                    for (; listSizeTimeOut < 20; listSizeTimeOut++)
                    {
                        rand = UnityEngine.Random.Range(busStopId + 1, passangerScript.pasRoute.StopsOnRoute.Count);
                        if (passangerScript.pasRoute.StopsOnRoute[rand].popular > UnityEngine.Random.Range(1, 10))
                        {
                            BS = passangerScript.pasRoute.StopsOnRoute[rand];
                            break;
                        }
                        else
                        {
                            // After 16 failed draws, this takes the first later stop with popular
                            // above 0, or else a random later stop, so a result is always produced
                            // from this point.
                            if (listSizeTimeOut > 15)
                            {
                                for (int i = busStopId + 1; i < passangerScript.pasRoute.StopsOnRoute.Count; i++)
                                {
                                    if (passangerScript.pasRoute.StopsOnRoute[i].popular > 0)
                                    {
                                        rand = i;
                                        BS = passangerScript.pasRoute.StopsOnRoute[rand];
                                        break;
                                    }
                                }
                                if (BS != null)
                                    break;
                                else
                                {
                                    rand = UnityEngine.Random.Range(busStopId + 1, passangerScript.pasRoute.StopsOnRoute.Count);
                                    BS = passangerScript.pasRoute.StopsOnRoute[rand];
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    BS = passangerScript.pasRoute.StopsOnRoute[busStopId + 1];
                }
            }
            return BS;
        }

        /// <summary>
        /// Polls every 0.5 s and only waits while the game is paused. Inside the radius it starts a
        /// batch when fewer than 5 passengers exist and respCooldown allows it. Outside the radius
        /// it resets the flags and destroys every passenger and return marker.
        /// </summary>
        private IEnumerator CoroutineUpdate()
        {
            yield return new WaitForSeconds(.2f);
            float t = 0.5f;
            float timeLeft = 0f;
            while (isLoop)
            {
                if (Time.timeScale == 0f)
                    yield return new WaitForSeconds(t);
                else
                {
                    // Without a playerBus, disToBus keeps its previous value.
                    if (routeSettings.playerBus)
                        disToBus = (routeSettings.playerBus.transform.position - transform.position).sqrMagnitude;
                    if (disToBus < disToResp * disToResp) // л 120
                    {
                        timeLeft = 0f;
                        if (PassengersOnStop.Count < 5 && respCooldown) //если пассажиров меньше чем 5 , можно спавнить новых
                        {
                            // RespPas clears respCooldown after its own 0.1 s wait, which is
                            // shorter than this 0.5 s poll interval.
                            StartCoroutine(RespPas());
                        }
                    }
                    else
                    {
                        pasTaked = false;
                        respCooldown = true;
                        if (PassengersOnStop.Count != 0)
                        {
                            for (int i = 0; i < PassengersOnStop.Count; i++)
                            {
                                // Stops the passenger's coroutines before destroying it.
                                PassengersOnStop[i].GetComponent<Passanger>().StopAllCoroutines();
                                Destroy(PassengersOnStop[i]);
                            }
                        }
                        PassengersOnStop.Clear();
                        defPasPosition.Clear();
                        if (defPasPosGO != null)
                        {
                            for (int i = defPasPosGO.Length - 1; i >= 0; i--)
                            {
                                Destroy(defPasPosGO[i]);
                            }
                            defPasPosGO = null;
                        }
                    }
                    timeLeft += Time.deltaTime;
                    yield return new WaitForSeconds(t);
                }
            }
        }

        /// <summary>
        /// Called when the bus arrives; does nothing in free mode with no active route, and runs
        /// once until pasTaked is reset. It dispatches enabled passengers whose route name matches
        /// the bus's current route and whose destination index on that route is not before
        /// playerBus.nextStop. Each is aimed at the first child of busDoors, then ChoseNearDoor is
        /// called.
        /// </summary>
        public void PasGoToBus(PlayerBus playerBus) // вызывается из скрипта машины
        {
            if (FreeModeController.isFreemodeRunning && !FreeModeController.isRouteRunning)
                return;
            if (pasTaked == false)
            {
                pasTaked = true;
                pasReady.Clear();
                Passanger pasnger;
                for (int i = 0; i < PassengersOnStop.Count; i++)
                {
                    if (PassengersOnStop[i].GetComponent<Passanger>())
                    {
                        pasnger = PassengersOnStop[i].GetComponent<Passanger>();
                        if (pasnger.enabled && pasnger.pasRoute.routeName == playerBus.curRoute.routeName && pasnger.pasRoute.StopsOnRoute.IndexOf(pasnger.destStop) >= playerBus.nextStop)
                        {
                            pasnger.isWalkOff = false;
                            pasnger.isBypass = false;
                            pasnger.playerBus = playerBus;
                            pasnger.pathToPlace[0] = playerBus.busDoors.GetChild(0);
                            pasnger.ChoseNearDoor();
                            pasReady.Add(i); //мы сюда запоминаем ids только тех которых надо забрать. Так не делать нельзя из за динамического сдвига
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes one passenger from both parallel lists and keeps pasReady pointing at the same
        /// passengers. For example, pasReady [1, 3, 4] after removing index 3 first drops 3, then
        /// shifts 4 down, giving [1, 3].
        /// </summary>
        public void RemovePas(GameObject pas)
        {
            int index = PassengersOnStop.IndexOf(pas);
            PassengersOnStop.RemoveAt(index);
            defPasPosition.RemoveAt(index);
            if (pasReady.IndexOf(index) != -1)
            {
                pasReady.RemoveAt(pasReady.IndexOf(index));
            }
            for (int i = 0; i < pasReady.Count; i++)
            {
                if (pasReady[i] > index)
                    pasReady[i] -= 1;
            }
        }

        /// <summary>
        /// Sends dispatched passengers back to their spawn positions. It destroys old markers,
        /// creates a marker at each defPasPosition, points the passenger at it, calls TargetToDef
        /// and frees any seat it held. With noMorePlace true, passengers already holding a seat
        /// stay, and their marker slot remains null. pasTaked stays true, so PasGoToBus will not
        /// dispatch again during this approach.
        /// </summary>
        public void PasReturn(bool noMorePlace = false) //вызывается из скрипта машины
        {
            if (defPasPosGO != null)
            {
                for (int i = defPasPosGO.Length - 1; i >= 0; i--)
                {
                    if (defPasPosGO[i] != null)
                        Destroy(defPasPosGO[i]);
                }
            }

            if (pasReady.Count > 0)
            {
                defPasPosGO = new GameObject[pasReady.Count];
                Passanger pasnger;
                for (int i = pasReady.Count - 1; i >= 0; i--)
                {
                    pasnger = PassengersOnStop[pasReady[i]].GetComponent<Passanger>();
                    if (!pasnger.seatPlace || !noMorePlace)
                    {
                        defPasPosGO[i] = new GameObject(pasnger.name + " StartPos");
                        defPasPosGO[i].transform.parent = transform;
                        defPasPosGO[i].transform.position = defPasPosition[pasReady[i]];
                        pasnger.goTo = null;
                        pasnger.pathToPlace[0] = defPasPosGO[i].transform;
                        pasnger.isWalkOff = true;
                        pasnger.TargetToDef();
                        if (pasnger.seatPlace)
                        {
                            pasnger.playerBus.isPlaceFree[pasnger.seatPlaceIndex] = true;
                            pasnger.playerBus.placeFreeCount++;
                            pasnger.seatPlace = null;
                        }
                    }
                }
                pasReady.Clear();
            }
        }

        /// <summary>
        /// Returns a random point in walkOffArea at local height size.y/2, snapped to NavMesh
        /// within 1 unit when found. The collider centre is not added here, and the stop position
        /// is returned when no area is set.
        /// </summary>
        public Vector3 pointToWalkOff() //CheckBusStop script
        {
            if (walkOffArea == null)
            {
                Debug.LogError("У скрипта остановки не указанна зона ухода пассажиров, пассажир будет идти к центру остановки");
                return transform.position;
            }
            randomPoint1 = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(walkOffArea.size.x, walkOffArea.size.y, walkOffArea.size.z) * .5f, new UnityEngine.Vector3(-walkOffArea.size.x, walkOffArea.size.y, -walkOffArea.size.z) * .5f, UnityEngine.Random.value);
            randomPoint2 = UnityEngine.Vector3.Lerp(new UnityEngine.Vector3(-walkOffArea.size.x, walkOffArea.size.y, walkOffArea.size.z) * .5f, new UnityEngine.Vector3(walkOffArea.size.x, walkOffArea.size.y, -walkOffArea.size.z) * .5f, UnityEngine.Random.value);
            randomPoint = UnityEngine.Vector3.Lerp(randomPoint1, randomPoint2, UnityEngine.Random.value);
            randomPoint = walkOffArea.transform.TransformPoint(randomPoint);
            Debug.DrawLine(randomPoint, randomPoint + Vector3.up, UnityEngine.Color.magenta, 8);
            NavMesh.SamplePosition(randomPoint, out navPoint, 1f, 1);
            if (navPoint.position.x != float.PositiveInfinity)
                randomPoint = navPoint.position;
            return randomPoint;
        }

        private Matrix4x4 oldGizmosMatrix;
        private Matrix4x4 cubeTransform;
        private Vector3 scale;
        private Vector3 colLocalPos;
        /// <summary>
        /// Scratch points shared by RespPas and pointToWalkOff; both overwrite them, so nothing in
        /// them carries over between calls.
        /// </summary>
        private Vector3 randomPoint1, randomPoint2, randomPoint;
        private Ray ray;
        private RaycastHit hit;

        /// <summary>
        /// Re-arms spawning so CoroutineUpdate can start another batch while the bus is still in
        /// range.
        /// </summary>
        public void ResetBusStopResp()
        {
            respCooldown = true;
        }
    }
}

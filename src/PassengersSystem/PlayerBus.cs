/*
 * Runs the player's bus in the passenger system: it works out the bus's seats, standing places and
 * doors, books places for boarding passengers, lets passengers off at stops and moves the bus onto
 * the next route. Start must run first, because it builds the index tables (isPlaceFree, nearDoor,
 * nearStairs, nearCenter, isWindowSit, isExitFree) that every later method reads. TakePassanger
 * books a place and gives the passenger a door → stair exit → aisle point path.
 * PassangerInsideTheBus and PasLeave charge fares and change the rigidbody mass. PasLeave then
 * starts the WaitPasOff coroutine, which marks doors busy until leaving passengers are far enough
 * away, so others do not use the same door.
 */
using FreeMode.Minimap;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;


namespace PassengersSystem
{
    public class PlayerBus : MonoBehaviour
    {
        /// <summary>
        /// Passengers who have boarded; PasLeave scans this list, and every entry must carry a
        /// Passanger component.
        /// </summary>
        public List<GameObject> passengersOnBus = new List<GameObject>(); //пассажиры в автобусе
        public RoutesSettings routeSettings;
        [RouteSelectorAttribute]
        public Route curRoute;
        /// <summary>
        /// Index into routeSettings.RouteList; the route-number signs show it 1-based, so index 0
        /// is displayed as "1".
        /// </summary>
        [HideInInspector]
        public int indexRoute;
        /// <summary>
        /// Index in curRoute.StopsOnRoute of the stop the bus is heading to; PasLeave only accepts
        /// a stop at or after this index.
        /// </summary>
        [BusStopSelectorAttribute]
        public int nextStop;
        /// <summary>
        /// While true, PasLeave returns at once and nobody gets off.
        /// </summary>
        public bool pasLeaved;

        [Space(5)]
        public bool drawGirzmo = true; //отрисовывать гизмо или нет

        /// <summary>
        /// Index of the stop the bus was last handled at; PasLeave sets it to nextStop before it
        /// moves nextStop on.
        /// </summary>
        [HideInInspector]
        public int curStop;
        [Space(5)]
        //Позиции для посадки и остановки      
        public Transform sitPasSeats; //родительский объект для мест, на которых можно сидеть
        public Transform stayPasSeats; //родительский объект для мест, на которых стоят
        public Transform busDoors; //родительский объект для входных дверей
        public Transform centerOfPlaces; //объект-родитель в проходе

        //настройки для отрисовки 
        private Vector3 seatsDrawSize = new Vector3(0.3f, 0.3f, 0.3f);
        private Matrix4x4 oldGizmosMatrix;
        private Matrix4x4 cubeTransform;
        private int x;

        private List<int> lastPas = new List<int>();
        [Space(5)]
        public bool[] isPlaceFree;  //может ли пассажир сесть\встать на место - массивы для памяти посадки
        /// <summary>
        /// Number of unbooked places; TakePassanger decrements it, and PasLeave and
        /// BedoreEnterPlaceFree increment it.
        /// </summary>
        public int placeFreeCount;
        /// <summary>
        /// Indexed by seat only (length sitCount); true when the seat is far from its aisle point.
        /// </summary>
        public bool[] isWindowSit;

        //массивы ближайших к местам точек спавна и сидения
        public float distCentWindCheck; //проверяет, сидит ли человек возле окна(далеко от прохода)

        public int sitCount;
        /// <summary>
        /// For each place, the sibling index of the nearest active door under busDoors.
        /// </summary>
        private int[] nearDoor;
        /// <summary>
        /// For each place, the sibling index of the nearest stair-exit child of that place's
        /// nearDoor door.
        /// </summary>
        private int[] nearStairs;
        /// <summary>
        /// For each place, the sibling index of the nearest aisle point under centerOfPlaces, or -1
        /// when the stair exit is closer than any aisle point.
        /// </summary>
        private int[] nearCenter;

        private Transform curSeat;
        private Vector3 parPoint;
        private float dist;
        private float newDist;
        private Vector3 placePos;
        private Transform selPlace;

        private Money money;

        [Range(90, 140)]
        public int angleOfSiede = 100;
        /// <summary>
        /// Used in Start to build angelDir as two horizontal directions at plus and minus this
        /// angle from forward.
        /// </summary>
        private int angleOfPasSpace = 75; //угол между любыми двумя пассажирами

        private GameObject RouteName;
        private GameObject RouteNumber;
        private int saveCurrentStop;
        private string firstStop;
        private string lastStop;
        private string middleStop;
        private TimeTable TT;
        public bool busReadyToTake; //разрешить посадку
        [Range(2, 10)]
        public float distToStopNearDoor = 5f; //остановиться возле дверей
        public float distToCheckDoor = 30f; //проверяет открыты ли двери(чтобы пассажиры подбегали)

        //Пассажиры!!

        //остальные группы 
        public bool allDoorOpen; //водитель выключил двери, поэтому они - все открыты

        /// <summary>
        /// One flag per active door; false while a leaving passenger still occupies that door.
        /// </summary>
        public bool[] isExitFree;
        /// <summary>
        /// Compared with a squared distance, so 10 means about 3.16 units from centerOfPlaces.
        /// </summary>
        public float distCheckExit = 10f;

        public int[] nearExitPas; //какой пассажир(индекс из массива бас) к какой двери ближе

        /// <summary>
        /// Per-door state used by WaitPasOff: 0 means in use, 1 means just freed (a release timer
        /// must start) and 2 means free or already timed.
        /// </summary>
        private byte[] checkExit;

        [HideInInspector]
        public Vector3[] angelDir;

        /// <summary>
        /// Passengers still touching the bus collider; PushBack nudges them away and drops each one
        /// once it has a seat.
        /// </summary>
        public List<Passanger> pasInColl = new List<Passanger>(); //пассажиры, в данный момент находящиеся в коллайдере автобуса

        /// <summary>
        /// CheckDoorsForFree searches this list for passengers who are walking off.
        /// </summary>
        public List<Passanger> passangers = new List<Passanger>(); //список сидящих пассажиров

        /// <summary>
        /// Kept in step with pasInExitDoor: entry k of both lists describes the same leaving
        /// passenger.
        /// </summary>
        private List<Transform> pasInExit = new List<Transform>(); //пассажиры, в данный момент выходящие из автобуса
        private List<int> pasInExitDoor = new List<int>(); //проверка на индекс выходной двери

        private float weight;
        private Rigidbody RigidbodyBus;
        [HideInInspector] //кол-во агентов в автобусе
        public int CountEnteredHumans;

        void Start()
        {
            // The base mass is stored; each boarding adds 80 and each passenger who leaves removes
            // 80.
            RigidbodyBus = GetComponent<Rigidbody>();            
            weight = RigidbodyBus.mass;

            Minimap minimap = FindObjectOfType<Minimap>();
            if (minimap != null)
            {
				// In the scene named "tutorial" the minimap is found but driving mode is not
				// started.
				if(Application.loadedLevelName != "tutorial")
                	minimap.StartDriving();
            }

            //удаляем немодельные двери
            for (int d = busDoors.childCount - 1; d >= 0; d--)
            {
                Transform child = busDoors.GetChild(d);
                if (!child.gameObject.activeInHierarchy)
                {
                    child.SetParent(null);
                    Destroy(child.gameObject);
                }
            }

            // If TimeCanvas is absent, money and TT both stay null.
            if (GameObject.Find("TimeCanvas"))
            {
                money = GameObject.Find("TimeCanvas").GetComponent<Money>();
            }
            if (GameObject.Find("TimeCanvas"))
            {
                TT = GameObject.Find("TimeCanvas").GetComponent<TimeTable>();
            }            
            angelDir = new Vector3[2];
            // With 75°, sin ≈ 0.966 and cos ≈ 0.259, so the two directions are about (0.966, 0,
            // 0.259) and (-0.966, 0, 0.259).
            angelDir[0] = new Vector3(Mathf.Sin(angleOfPasSpace * Mathf.Deg2Rad), 0f, Mathf.Cos(angleOfPasSpace * Mathf.Deg2Rad));
            angelDir[1] = new Vector3(Mathf.Sin(-angleOfPasSpace * Mathf.Deg2Rad), 0f, Mathf.Cos(-angleOfPasSpace * Mathf.Deg2Rad));

            //проверяем, сохранился ли текущий маршрут
            if (routeSettings.RouteList[indexRoute].routeName != curRoute.routeName)
            {
                int sameIndex = -1;
                for (int i = 0; i < routeSettings.RouteList.Count; i++)
                {
                    if (curRoute.routeName == routeSettings.RouteList[i].routeName)
                    {
                        sameIndex = routeSettings.RouteList.IndexOf(routeSettings.RouteList[i]);
                        break;
                    }
                }

                if (sameIndex != -1)
                {
                    curRoute = routeSettings.RouteList[sameIndex];
                }
                else
                {
                    curRoute = routeSettings.RouteList[indexRoute];
                }
            }
            else
            {
                curRoute = routeSettings.RouteList[indexRoute];
            }

            //объект-родитель сидячих\стоячих мест и входов в автобус
            if (!centerOfPlaces)
            {
                centerOfPlaces = transform;
            }
            if (sitPasSeats && stayPasSeats && busDoors)
            {
                //присвоение остановки
                curStop = nextStop;

                //размер
                int countNotActive = 0;
                // Inactive seats are left out of sitCount. They are destroyed only at the end of
                // Start.
                foreach (Transform child in sitPasSeats)
                {
                    if (!child.gameObject.activeInHierarchy)
                    {
                        countNotActive++;
                    }
                }

                sitCount = sitPasSeats.childCount - countNotActive;

                countNotActive = 0;
                foreach (Transform child in stayPasSeats)
                {
                    if (!child.gameObject.activeInHierarchy)
                    {
                        countNotActive++;
                    }
                }

                // Total places = active seats + active standing places; with 20 and 10,
                // isPlaceFree has 30 entries, all free.
                isPlaceFree = new bool[sitCount + stayPasSeats.childCount - countNotActive];

                placeFreeCount = isPlaceFree.Length;

                nearDoor = new int[isPlaceFree.Length];
                nearCenter = new int[isPlaceFree.Length];
                nearStairs = new int[isPlaceFree.Length];

                isWindowSit = new bool[sitCount];

                countNotActive = 0;
                foreach (Transform child in busDoors)
                {
                    if (!child.gameObject.activeInHierarchy)
                    {
                        countNotActive++;
                    }
                }

                nearExitPas = new int[busDoors.childCount - countNotActive];
                isExitFree = new bool[busDoors.childCount - countNotActive]; //размер массива должен быть равен колву дверей

                //заполнение
                for (int i = 0; i < isPlaceFree.Length; i++)
                {
                    isPlaceFree[i] = true; //свободен ли для посадки             
                }

                // Each check below ends Start early, which leaves the nearest-point tables
                // unfilled and the route signs unset.
                if (busDoors.childCount == 0)
                {
                    Debug.LogError("У объекта-указателя на входные двери нет дочерних элементов");
                    return;
                }
                for (int i = 0; i < isExitFree.Length; i++)
                {
                    isExitFree[i] = true; //свободна ли дверь             
                }

                if (busDoors.GetChild(0).childCount == 0)
                {
                    Debug.LogError("У объекта-указателя на двери нет дочерних элементов на точках выхода со ступенек");
                    return;
                }
                if (centerOfPlaces.childCount == 0)
                {
                    Debug.LogError("У объекта-указателя на точки в проходе нет дочерних элементов");
                    return;
                }
                // заполняем массив ближайших к местам дверей
                for (int i = 0; i < isPlaceFree.Length; i++)
                {
                    dist = 0f;
                    if (i < sitCount)
                    {
                        placePos = sitPasSeats.GetChild(i).position;
                    }
                    else
                    {
                        placePos = stayPasSeats.GetChild(i - sitCount).position;
                    }

                    //находим ближайшую дверь                   
                    foreach (Transform child in busDoors)
                    {
                        if (child.gameObject.activeInHierarchy)
                        {
                            newDist = (placePos - child.position).sqrMagnitude;
                            if (newDist < dist || dist == 0)
                            {
                                nearDoor[i] = child.GetSiblingIndex();
                                dist = newDist;
                            }
                        }
                    }
                }
                //присваиваем массиву индексы ступенек
                for (int i = 0; i < isPlaceFree.Length; i++)
                {
                    dist = 0f;
                    if (i < sitCount)
                    {
                        placePos = sitPasSeats.GetChild(i).position;
                    }
                    else
                    {
                        placePos = stayPasSeats.GetChild(i - sitCount).position;
                    }

                    foreach (Transform child in busDoors.GetChild(nearDoor[i]))
                    {
                        if (child.gameObject.activeInHierarchy)
                        {
                            newDist = (placePos - child.position).sqrMagnitude;
                            if (newDist < dist || dist == 0)
                            {
                                nearStairs[i] = child.GetSiblingIndex();
                                dist = newDist;
                            }
                        }
                    }
                }
                //присваиваем массиву индексы точек в проходе - нужно для отрисовки дорожки пассажиров  (на самом деле не совсем ближайшей, а с условием, что встали в проходе, а потом к месту)
                for (int i = 0; i < isPlaceFree.Length; i++)
                {
                    dist = 0f;
                    if (i < sitCount)
                    {
                        placePos = sitPasSeats.GetChild(i).position;
                    }
                    else
                    {
                        placePos = stayPasSeats.GetChild(i - sitCount).position;
                    }

                    foreach (Transform child in centerOfPlaces)
                    {
                        newDist = (placePos - child.position).sqrMagnitude;
                        if (newDist < dist || dist == 0)
                        {
                            nearCenter[i] = child.GetSiblingIndex();
                            dist = newDist;
                        }
                    }
                    // If the place is nearer to its stair exit than to any aisle point, -1 is
                    // stored. TakePassanger then leaves out the aisle step of the path.
                    if (dist > (placePos - busDoors.GetChild(nearDoor[i]).GetChild(nearStairs[i]).position).sqrMagnitude)
                    {
                        nearCenter[i] = -1;
                    }
                }
                //проверяем, каким сидениям присваивать флаг "у окна"
                for (int i = 0; i < sitCount; i++)
                {
                    //определяем гп сидения относительно от центра автобуса
                    curSeat = sitPasSeats.GetChild(i);
                    parPoint = new Vector3(0, curSeat.localPosition.y, curSeat.localPosition.z);
                    parPoint = centerOfPlaces.TransformPoint(parPoint); //парный центральный объект в проходе
                    dist = (parPoint - sitPasSeats.GetChild(i).position).sqrMagnitude; //дальше ли место сидения, чем широкий коллайдер?
                    if (dist > distCentWindCheck)
                    {
                        isWindowSit[i] = true;
                    }
                }
            }
            else
            {
                Debug.LogError("Не указаны объекты-родители сидячих и стоячих мест, а также входов в автобус");
            }

            //изменение на остановках 
            //name
            if (GameObject.Find("RouteName"))
                for (int i = 0; i < GameObject.Find("RouteName").GetComponentsInChildren<Text>().Length; i++)
                {
                    if (firstStop == null)
                    {
                        GameObject.Find("TimeCanvas").GetComponent<TimeTable>().CheckStopName(0);
                        firstStop = GameObject.Find("TimeCanvas").GetComponent<TimeTable>().currentStopName;
                    }

                    if (lastStop == null)
                    {
                        GameObject.Find("TimeCanvas").GetComponent<TimeTable>().CheckStopName(curRoute.StopsOnRoute.Count - 1);
                        lastStop = GameObject.Find("TimeCanvas").GetComponent<TimeTable>().currentStopName;
                    }

                    if (firstStop != lastStop)
                    {
                        GameObject.Find("RouteName").transform.GetChild(i).GetComponent<UnityEngine.UI.Text>().text = firstStop + " - " + lastStop;

                    }
                    else
                    {
                        GameObject.Find("TimeCanvas").GetComponent<TimeTable>().CheckStopName((curRoute.StopsOnRoute.Count - 1) / 2);
                        middleStop = GameObject.Find("TimeCanvas").GetComponent<TimeTable>().currentStopName;
                        GameObject.Find("RouteName").transform.GetChild(i).GetComponent<UnityEngine.UI.Text>().text = firstStop + " - " + middleStop + " - " + lastStop;
                    }
                }

            //number
            if (GameObject.Find("RouteNumber"))
                for (int i = 0; i < GameObject.Find("RouteNumber").GetComponentsInChildren<Text>().Length; i++)
                {
                    GameObject.Find("RouteNumber").transform.GetChild(i).GetComponent<UnityEngine.UI.Text>().text = (indexRoute + 1).ToString();
                }

            //удаляем пассажирские точки
            foreach (Transform child in sitPasSeats)
            {
                if (!child.gameObject.activeInHierarchy)
                {
                    Destroy(child.gameObject);
                }
            }
            foreach (Transform child in stayPasSeats)
            {
                if (!child.gameObject.activeInHierarchy)
                {
                    Destroy(child.gameObject);
                }
            }
        }
        /// <summary>
        /// A door counts as busy when any passenger in passangers is walking off and has that door
        /// as pathToPlace[0]. Door i is compared with busDoors.GetChild(i), which lines up because
        /// inactive doors were detached in Start.
        /// </summary>
        public void CheckDoorsForFree()
        {
            bool isFree;
            for (int i = 0; i < isExitFree.Length; i++)
            {
                isFree = true;
                foreach (Passanger pasScript in passangers)
                {
                    if(pasScript.isWalkOff && pasScript.pathToPlace[0] == busDoors.GetChild(i))
                    {
                        isFree = false;
                        break;
                    }
                }
                isExitFree[i] = isFree;
            }
        }

        void DrawSeatCube(Transform trasf, bool checkFree = false, int i = 0, bool isSit = true, bool anover = false)
        {
        }



        //пассажиры
        public bool TakePassanger(GameObject pas)
        {
            // Returns true both when a place is booked and when none is free. In the "no place"
            // cases it does not book anything, and when placeFreeCount is 0 it also has the
            // current stop's passengers returned. It returns false only when the passenger object
            // lacks the needed components. The caller must have set pathToPlace[0] to the door the
            // passenger is coming in through.
            CheckDoorsForFree();
            if (placeFreeCount == 0)
            {
                Debug.Log("Свободных мест больше нет");
                curRoute.StopsOnRoute[curStop].PasReturn(true);
                return true;
            }

            Passanger pasScript = pas.GetComponent<Passanger>();

            selPlace = null;
            bool isNeedWindow = false;
            float distToPlace = 0f;
            float newDistToPlace = 0f;

            int placeIndex = -1;


            //определяем, какой вход будет у пассажира
            int usablePlacesDoorEnter = pasScript.pathToPlace[0].GetSiblingIndex();
            //определяем, ближе ли всего к двери первый пассажир
            int nearDoorPasIndex = -1;
            for (int i = 0; i < sitCount; i++)
            {
                if (nearDoor[i] == usablePlacesDoorEnter && isPlaceFree[i])
                {
                    nearDoorPasIndex = i;
                    break;
                }
            }

            //место для сидячих пассажиров
            for (int i = 0; i < 7 && nearDoorPasIndex != -1; i++)
            {
                placeIndex = Random.Range(nearDoorPasIndex, sitCount - 1);

                if (isPlaceFree[placeIndex] && isWindowSit[placeIndex] && nearDoor[placeIndex] == usablePlacesDoorEnter)
                {
                    selPlace = sitPasSeats.GetChild(placeIndex);
                    isNeedWindow = true;
                    break;
                }

            }
            //если не нужно окно, то выбираем любое место
            if (!isNeedWindow)
            {
                for (int i = 0; i < sitCount; i++)
                {
                    if (isPlaceFree[i] && nearDoor[i] == usablePlacesDoorEnter)
                    {
                        selPlace = sitPasSeats.GetChild(i);
                        placeIndex = i;
                        break;
                    }
                }
            }


            //если сидячие места заняты, то выбираем места для стоячих пассажиров
            if (!selPlace)
            {
                for (int i = 0; i < isPlaceFree.Length; i++)
                {
                    if (isPlaceFree[i])
                    {
                        placeIndex = i;
                        break;
                    }
                }
                // Can be reached when placeFreeCount was non-zero but every isPlaceFree entry is
                // false.
                if (placeIndex == -1)
                {
                    Debug.Log("Свободных мест больше нет!");
                    return true;
                }

                //сидячие места
                if (placeIndex < sitCount)
                {
                    selPlace = sitPasSeats.GetChild(placeIndex);
                    isNeedWindow = isWindowSit[placeIndex];
                    distToPlace = (pas.transform.position - selPlace.position).sqrMagnitude;
                    //если нужно, то выбираем сидячее место у окна
                    for (int i = placeIndex + 1; i < sitCount; i++)
                    {
                        if(isPlaceFree[i] && isWindowSit[i])
                        {
                            newDistToPlace = (pas.transform.position - sitPasSeats.GetChild(i).position).sqrMagnitude;
                            if (newDistToPlace < distToPlace || !isNeedWindow)
                            {
                                placeIndex = i;
                                selPlace = sitPasSeats.GetChild(i);
                                isNeedWindow = isWindowSit[i];
                                distToPlace = newDistToPlace;
                            }
                        }
                    }
                }
                else
                {
                    //выбираем место для стоячего пассажира
                    for (int i = sitCount; i < isPlaceFree.Length; i++)
                    {
                        if (isPlaceFree[i])
                        {
                            placeIndex = i;
                            selPlace = stayPasSeats.GetChild(i - sitCount);
                            break;
                        }
                    }
                }
            }

            //если пассажир не имеет связанного префаба с пассажиром, то он не создается
            if (!pas.GetComponent<Passanger>())
            {
                Debug.LogError($"У префаба пассажира {pas.name} нет компонента-скрипта, посадка не производиться");
                return false;
            }
            else
            {
                //если пассажир не имеет связанного префаба с этим компонентом, то он не создается
                if (!pas.GetComponent<AnimatorController>())
                {
                    Debug.LogError($"У префаба пассажира {pas.name} нет компонента-скрипта контроллера анимаций, посадка не производится");
                    return false;
                }
            }

            //пассаж садится
            pasScript.seatPlace = selPlace;
            pasScript.playerBus = this;
            //если ближайшая к месту дверь не та, через которую пассажир входит
            if (nearDoor[placeIndex] != usablePlacesDoorEnter)
            {
                pasScript.isBypass = true;
            }

            // The path goes through the door, stair exit and aisle point worked out for the chosen
            // place in Start. This overwrites the entry door, and the passenger walks to
            // pathToPlace[0] first.
            pasScript.pathToPlace[0] = busDoors.GetChild(nearDoor[placeIndex]); //ближняя к каждому месту дверь
                                                                                //задание десинации (у ступенек)
            pasScript.pathToPlace[1] = pasScript.pathToPlace[0].GetChild(nearStairs[placeIndex]); //ближайшие к каждому месту выходы со стуленек (iндекс из ступенек)
                                                                                                  //задание десинации (в проходе)
            if (nearCenter[placeIndex] == -1) //если сидящий пассажир стоит очень далеко от точки в проходе, то идет сразу к своему месту
            {
                pasScript.pathToPlace[2] = null;
            }
            else
            {
                pasScript.pathToPlace[2] = centerOfPlaces.GetChild(nearCenter[placeIndex]);
            }

            pasScript.goTo = pasScript.pathToPlace[0];
            pasScript.targetPos = pasScript.goTo.position;
            pasScript.dist = (pasScript.transform.position - pasScript.targetPos).sqrMagnitude;
            pasScript.seatPlaceIndex = placeIndex;
            // Indices at or above sitCount are standing places.
            if (placeIndex > sitCount - 1)
            {
                pasScript.isSit = false;
            }
            else
            {
                pasScript.isSit = true;
            }
            //бронирование места
            isPlaceFree[placeIndex] = false;
            placeFreeCount--;
            return true;
        }

        /// <summary>
        /// Called once the passenger is inside: a fare is charged when a Money component was found,
        /// and the bus mass grows by 80 units.
        /// </summary>
        public void PassangerInsideTheBus(int place)
        {
            if (money)
            {
                money.Busfare();
            }

            //увеличение веса
            RigidbodyBus.mass += 80;
        }
        /// <summary>
        /// Lets passengers off at the given stop, then moves nextStop on or switches to the next
        /// route when this is the last stop. A stop that is not on the route, or lies behind
        /// nextStop, is ignored.
        /// </summary>
        public void PasLeave(BusStop curBusStopScript)
        {
            if (pasLeaved)
            {
                return;
            }
            int curStopIndex = curRoute.StopsOnRoute.IndexOf(curBusStopScript);
            //проверяем, что мы действительно находимся на остановке
            if (curStopIndex != -1 && curStopIndex >= nextStop)
            {
                nextStop = curStopIndex;
                int i = 0;
                int iCount = 0;
                Passanger curPasScript;
                GameObject pasOff = null;
                GameObject stop = curBusStopScript.gameObject;
                //проверка пассажиров, которые выходят в пути
                if (pasInExit.Count != 0)
                {
                    foreach (Transform pasInOff in pasInExit)
                    {
                        curPasScript = pasInOff.GetComponent<Passanger>();
                        if (curPasScript.destStop != null)
                        {
                            // PassTheStop is called when a passenger's destination comes before
                            // nextStop, that is, the bus has already gone past it.
                            if (curRoute.StopsOnRoute.IndexOf(curPasScript.destStop) < nextStop)
                            {
                                money.PassTheStop();
                            }
                            Debug.Log($"Пассажир {pasInOff.name} выходит повторно");
                            curPasScript.WalkOff(curBusStopScript.pointToWalkOff(), curBusStopScript);
                            iCount++;
                        }
                    }
                }

                // Each passenger whose destination is at or before this stop frees their place and
                // mass, and is moved into pasInExit along with the door they will leave by.
                while (i < passengersOnBus.Count)
                {
                    curPasScript = passengersOnBus[i].GetComponent<Passanger>();
                    if (curPasScript.destStop != null)
                    {
                        if (curRoute.StopsOnRoute.IndexOf(curPasScript.destStop) <= nextStop)
                        {
                            //проверка, что пассажир собирался выйти ранее
                            if (curRoute.StopsOnRoute.IndexOf(curPasScript.destStop) < nextStop)
                            {
                                money.PassTheStop();
                            }
                            Debug.Log($"Пассажир {passengersOnBus[i].name} выходит");
                            isPlaceFree[curPasScript.seatPlaceIndex] = true; //освобождаем место пассажира
                            pasOff = passengersOnBus[i];
                            pasInExit.Add(pasOff.transform); //запоминаем выходящего пассажира
                            pasInExitDoor.Add(curPasScript.pathToPlace[0].GetSiblingIndex()); //запоминаем, какой дверью он будет выходить
                            passengersOnBus.RemoveAt(i);
                            curPasScript.WalkOff(curBusStopScript.pointToWalkOff(), curBusStopScript);
                            //ручная компенсация итератора (он возрастает до этого, чтобы не было ошибки отрицательного индекса)
                            i--;
                            iCount++;
                            placeFreeCount++;

                            //уменьшение веса
                            RigidbodyBus.mass -= 80;
                        }
                    }
                    i++;
                }

                // If nobody got off, every door is marked free; otherwise WaitPasOff controls the
                // door flags.
                if (iCount == 0)
                {
                    for (int j = 0; j < isExitFree.Length; j++)
                    {
                        isExitFree[j] = true;
                    }
                }
                else
                {
                    StopCoroutine(WaitPasOff());
                    StartCoroutine(WaitPasOff()); //ждем пока все выйдут, затем включаем посадку, так как рядом останновятся другие пассажиры             
                }

                curStop = nextStop;

                //меняем маршрут
                if (nextStop == curRoute.StopsOnRoute.Count - 1)
                {
                    //если можем перейти на следующий маршрут
                    if (indexRoute < routeSettings.RouteList.Count - 1 && routeSettings.RouteList[indexRoute + 1].StopsOnRoute[0] == curRoute.StopsOnRoute[nextStop])
                    {
                        indexRoute++;
                        curRoute = routeSettings.RouteList[indexRoute];
                        nextStop = 1;
                    }
                    //если пересаживаемся на новый маршрут
                    if (nextStop == 1 && curStop != nextStop)
                    {
                        int countOfStops;
                        int j = 0;

                        // The timetable is cut back to the old route's last stop and everything
                        // after it. Example: old route of 5 stops, 12 entries → countOfStops 7,
                        // new arrays of 8 filled from old indices 4..11.
                        countOfStops = TT.BusStops.Length - routeSettings.RouteList[indexRoute - 1].StopsOnRoute.Count;
                        int[] busStops = TT.BusStops;
                        string[] timesStops = TT.Times;
                        string[] timesStops2 = TT.Times2;

                        TT.BusStops = new int[countOfStops + 1];
                        TT.Times = new string[countOfStops + 1];
                        TT.Times2 = new string[countOfStops + 1];
                        for (int oldIndex = routeSettings.RouteList[indexRoute - 1].StopsOnRoute.Count - 1; oldIndex < busStops.Length; oldIndex++)
                        {
                            TT.BusStops[j] = busStops[oldIndex];
                            TT.Times[j] = timesStops[oldIndex];
                            TT.Times2[j] = timesStops2[oldIndex];
                            j++;
                        }
                        // Position 0 of the cut timetable is the shared transfer stop. That stop's
                        // pasTaked is cleared and its passengers are sent to the bus again, so
                        // they can board for the new route.
                        TT.currentStop = 0;
                        if (nextStop == 1)
                        {
                            curRoute.StopsOnRoute[0].pasTaked = false;
                            curRoute.StopsOnRoute[0].PasGoToBus(this);
                        }
                    }

                }
                else
                { //если игрок доехал до обычной остановки
                    nextStop++;
                }
            }
        }

        /// <summary>
        /// Cancels a booking made by TakePassanger for a passenger who has not sat down yet: the
        /// seat, the stair and aisle steps and the current target are cleared. pathToPlace[0] is
        /// kept, and the place goes back to the free pool.
        /// </summary>
        public void BedoreEnterPlaceFree(Passanger pasScript)
        {
            //удаление информации у пассажирам о записанном месте (если он ещё не сел)
            pasScript.seatPlace = null;
            pasScript.pathToPlace[1] = null;
            pasScript.pathToPlace[2] = null;
            pasScript.goTo = null;
            //бронь на место отменяется
            isPlaceFree[pasScript.seatPlaceIndex] = true;
            placeFreeCount++;
        }

        /// <summary>
        /// Every 0.5 s it drops leaving passengers who are farther than distCheckExit (squared)
        /// from centerOfPlaces. A door whose passenger has gone gets state 1, which starts a 1.5 s
        /// WaitExitFree timer before the door is marked free. The loop ends when pasInExit is
        /// empty.
        /// </summary>
        IEnumerator WaitPasOff() //ждем, пока выйдут все выходящие пассажиры
        {
            int i = 0;
            //проверяем, что все новые выходящие заняли свои двери
            checkExit = new byte[isExitFree.Length];
            // The flags are recomputed from scratch: only doors used by passengers still in
            // pasInExit start closed.
            for (int j = 0; j < isExitFree.Length; j++)
            {
                //сбрасываем значения
                isExitFree[j] = true;
            }
            for (; i < pasInExit.Count; i++)
            {
                isExitFree[pasInExitDoor[i]] = false; //после переброски индексов важно гарантировать, что выходящая дверь закроется       
            }
            for (int j = 0; j < isExitFree.Length; j++)
            {
                if (isExitFree[j])
                {
                    checkExit[j] = 2;
                }
                else
                {
                    checkExit[j] = 0;
                }
            }

            while (pasInExit.Count > 0)
            {
                i = pasInExit.Count - 1;
                //для оптимизации проверку на удаление из массива делаем в обратном порядке - убираем тех, что уже ушли
                for (; i >= 0; i--)
                {
                    if ((pasInExit[i].position - centerOfPlaces.position).sqrMagnitude > distCheckExit)
                    {
                        checkExit[pasInExitDoor[i]] = 1; //освобождаем дверь при проверке
                        pasInExit.RemoveAt(i);
                        pasInExitDoor.RemoveAt(i);
                    }
                    else
                    {
                        checkExit[pasInExitDoor[i]] = 0;
                        isExitFree[pasInExitDoor[i]] = false;
                    }
                }
                for (int j = 0; j < checkExit.Length; j++)
                {
                    if (checkExit[j] == 1)
                    {
                        StartCoroutine(WaitExitFree(j));
                    }
                }
                yield return new WaitForSeconds(0.5f);
            }
        }
        /// <summary>
        /// Sets state 2 at once, so the next WaitPasOff pass does not start a second timer for this
        /// door. After 1.5 s it reopens the door.
        /// </summary>
        IEnumerator WaitExitFree(int index)
        {
            checkExit[index] = 2;
            yield return new WaitForSeconds(1.5f);
            isExitFree[index] = true;

            yield break;
        }

        //доброе толкание после посадки + перетаскивание
        IEnumerator PushBack()
        {
            float t = 0f;
            BoxCollider playerCol = GetComponent<Collider>() as BoxCollider;
            Vector3 center;
            while (pasInColl.Count > 0)
            {
                center = transform.TransformPoint(playerCol.center);
                for (int i = pasInColl.Count - 1; i >= 0; i--)
                {
                    if (pasInColl[i].seatPlace)
                    {
                        pasInColl.RemoveAt(i); //удаляем сразу после того, как сел
                    }
                    else
                    {
                        Vector3 dir;
                        dir = pasInColl[i].transform.position - center;
                        dir = Vector3.MoveTowards(pasInColl[i].transform.position, pasInColl[i].transform.position + dir.normalized * 0.2f, 0.5f);
                        dir.y += 0.05f;

                        NavMeshHit nit;
                        if (NavMesh.SamplePosition(dir, out nit, 0.1f, 1))
                        {
                            pasInColl[i].transform.position = nit.position;
                        }
                        else
                        if (NavMesh.SamplePosition(dir, out nit, 0.5f, 1))
                        {
                            pasInColl[i].transform.position = nit.position;
                        }
                        else if (NavMesh.SamplePosition(dir, out nit, 1f, 1))
                        {
                            pasInColl[i].transform.position = nit.position;
                        }
                    }
                }
                t += Time.deltaTime;
                // WaitForSeconds(0f) resumes after about one frame, so the push repeats every
                // frame.
                yield return new WaitForSeconds(0f);
            }
        }
    }
}

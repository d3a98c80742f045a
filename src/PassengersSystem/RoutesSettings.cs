/*
 * Holds the scene's route list and passenger prefabs, and on Start it finds the player's bus and
 * builds the offsets and layer mask used for raycasts between passengers. The bus is looked up
 * only if none was assigned: first on the object tagged "Player", then anywhere in the scene, and
 * an error is logged if both fail.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PassengersSystem
{
    [System.Serializable]
    public class RoutesSettings: MonoBehaviour
    {
        public List<Route> RouteList = new List<Route>();       
        [Space(5)]
        public PlayerBus playerBus;
        public int ignorLayer; //для рейкаста между пассажирами, черезмерное увеличение коллайдера и коллайдера для пассажиров
        [HideInInspector]
        public Vector3[] partDirVectors; //центры чет\нет точек для рейкаста между пассажирами
        [Space(5)]
        public List<GameObject> PasPrefabs = new List<GameObject>(); //библиотека префабов

        void Start()
        {
            // Four horizontal offsets 0.3 units forward, back, right and left.
            partDirVectors = new Vector3[4];

            partDirVectors[0] = Vector3.forward * 0.3f;
            partDirVectors[1] = Vector3.forward * -0.3f;
            partDirVectors[2] = Vector3.right * 0.3f;
            partDirVectors[3] = Vector3.right * -0.3f;


            if (!playerBus)
            {
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                if (player)
                {
                    playerBus = player.GetComponent<PlayerBus>();
                }
                if (!playerBus)
                {
                    playerBus = FindObjectOfType<PlayerBus>();
                }
                if (!playerBus)
                {
                    Debug.LogError("Скрипт автобуса игрока не найден!");
                }
            }

            //выбор слоёв 
            ignorLayer = Physics.IgnoreRaycastLayer; //игнорируем рейкасты
            ignorLayer |= 1 << LayerMask.NameToLayer("RoadArea");
            ignorLayer |= 1 << LayerMask.NameToLayer("SpeedBreakers");
            ignorLayer |= 1 << LayerMask.NameToLayer("BordersBusOnly");
            ignorLayer |= 1 << LayerMask.NameToLayer("IgnoredByPassangers");
            ignorLayer |= 1 << LayerMask.NameToLayer("IgnoreRayAndColl");
            ignorLayer = ~ignorLayer;

        }
    }
}

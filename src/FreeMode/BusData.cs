/*
 * Asset holding one bus's catalogue data for free mode: a display text id and names, price, icon,
 * controller and model prefabs, spec values kept as display strings, a DLC requirement, and camera
 * and stand scale factors.
 */
using UnityEngine;
using FreeMode.Localization;

namespace FreeMode
{
    [System.Serializable]
    [CreateAssetMenu(fileName = "BusData", menuName = "FreeMode/Bus Data")]
    public class BusData : ScriptableObject
    {
        [LocalizedText] public string textId;
        
        /// <summary>
        /// BusTextureLoader also uses this as the bus's stock skin folder name.
        /// </summary>
        public string shortName;
        public string englishName;
        public int price;
        public Sprite icon; 
        public GameObject busPrefab; // префаб контролла автобуса (BUSCONTR)
        public GameObject busModelPrefab; // префаб автобус (телеб)
        public string engine;
        public string capacity;
        public string mass;
        public string speed;
        public string lenght;
        public string width;
        public string gas;
        public bool isDlcNeeded;
        public string dlcId;

        public float cameraScaleFactor = 1;
        public float busStandScaleFactor = 1f;
    }

}

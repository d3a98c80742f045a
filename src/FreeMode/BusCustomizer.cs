/*
 * Sets up a bus's visual upgrades, but only while free mode is running. On enable it first records
 * the carpet's current main texture. It then turns every upgrade and door variant off so the stock
 * parts show. Last, it passes itself and its bus index to PlayerData, which loads the saved
 * upgrades for that bus. TurnableObject swaps upgrade objects against the stock objects they
 * replace, and DoorsObject does the same while also pointing the bus's BusControl at its own door
 * objects.
 */
using UnityEngine;
using FreeMode;
using FreeMode.Garage;

namespace FreeMode
{
    public class BusCustomizer : MonoBehaviour
    {
        [System.Serializable]
        public class TurnableObject
        {
            [Tooltip("Объекты, которые необходимо включить на автобусе.")]
            public GameObject[] objectsToTurn;

            [Tooltip("Объекты, которые надо отключать при включении этих. " +
                     "Это, как правило, стандартные объекты, которые надо заменить апгрейдом.")]
            public GameObject[] objectsToDisable;

            /// <summary>
            /// Null entries are skipped. The two arrays always get opposite states: true shows the
            /// upgrade and hides the stock parts, and false does the reverse.
            /// </summary>
            public virtual void SetActive(bool value)
            {
                for (int i = 0; i < objectsToTurn.Length; i++)
                {
                    if (objectsToTurn[i] != null)
                    {
                        objectsToTurn[i].SetActive(value);
                    }
                }

                for (int i = 0; i < objectsToDisable.Length; i++)
                {
                    if (objectsToDisable[i] != null)
                    {
                        objectsToDisable[i].SetActive(!value);
                    }
                }
            }
        }
        
        [System.Serializable]
        public class DoorsObject : TurnableObject
        {
            public BusControl busControl;
            public GameObject[] doorsOpen;
            public GameObject[] doorsClose;

            /// <summary>
            /// This runs for both true and false. When the variant has any door objects and a
            /// BusControl, that BusControl gets this variant's open and close arrays. It also gets
            /// a new flag array as long as doorsOpen, with every flag set to true. With no
            /// BusControl, only the objects are toggled.
            /// </summary>
            public override void SetActive(bool value)
            {
                base.SetActive(value);

                if (doorsClose.Length > 0 || doorsOpen.Length > 0)
                {
                    if (busControl)
                    {
                        busControl.doorOpen = doorsOpen;
                        busControl.doorClose = doorsClose;
                        busControl.door = new bool[doorsOpen.Length];
                        
                        for (int i = 0; i < busControl.door.Length; ++i)
                        {
                            busControl.door[i] = true;
                        }
                    }
                }
            }
        }

        public TurnableObject[] turnableObjects;
        public Renderer carpet;
        
        [Header("Use this only if bus have custom doors upgrade")]
        public DoorsObject[] doorsObjects;
        /// <summary>
        /// Index of the bus whose saved upgrades OnEnable loads.
        /// </summary>
        [SerializeField, BusSelector] int bus;

        [HideInInspector] public Texture defaultCarpetTexture;
        

        public void OnEnable()
        {
            if (!FreeModeController.isFreemodeRunning)
            {
                return;
            }

            if (carpet)
            {
                // Read before the saved upgrades are loaded at the end of OnEnable.
                defaultCarpetTexture = carpet.material.GetTexture("_MainTex");
            }
            
            for (int i = 0; i < turnableObjects.Length; i++)
            {
                turnableObjects[i].SetActive(false);
            }

            for (int i = 0; i < doorsObjects.Length; i++)
            {
                doorsObjects[i].SetActive(false);
            }

            if(doorsObjects.Length > 1)
            {
                doorsObjects[0].SetActive(true);
            }
            

            // Called last so the saved upgrades are applied over the all-off state set above.
            PlayerData.GetCurrentData().LoadCurrentBusUpgrades(this, bus);
        }
    }
}

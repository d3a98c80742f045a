/*
 * Models a bus's fuel in free mode. Start restores the saved fuel, clamped to the tank size, and
 * turns the hourly rate into a per-second rate. Update then drains fuel each frame while the
 * engine runs. When the fuel reaches zero, Update stops the engine, opens the wrecker window and
 * grants the NoFuel achievement. A coroutine redraws the text readout and the needle every half
 * second, and AddGas refills the tank.
 */
using UnityEngine;
using System.Collections;
using FreeMode.UI;
using Debug = UnityEngine.Debug;

namespace FreeMode
{
    public class BusGasHandler : MonoBehaviour
    {
        [SerializeField] private BusControl selfBusControl;
        
        [Tooltip("Если используется UI для бензина (экран и т.д.), то текст, куда выводить, нужно занести в эту переменную.")]
        [SerializeField] private UnityEngine.UI.Text uiTextToDrawGas;

        [SerializeField] private Transform analogGasArrow;
        
        // ОБСУЖДАЕМЫЕ ЗНАЧЕНИЯ
        [SerializeField, Range(10, 600)] private float maxGasValue = 60;
        // default 20%
        [SerializeField, Range(0, 100)] private float spendPerHour = 20;
         
        public float currentGasValue { get; protected set; }
        
        private float calculatedSpendPerSecond;
        
        [SerializeField] private float minLocalAngle = 30f;
        [SerializeField] private float maxLocalAngle = 90f;
        private Vector3 defaultLocalAnglesOfGasArrow;
        
        private bool isRefuelingNow = false;
        
        public float getMaxGasValue
        {
            get {return maxGasValue;}
        }
        
        private void Start()
        {
            currentGasValue = Mathf.Clamp(PlayerData.GetCurrentData().GetCurrentBusFuel(), 0, maxGasValue);
            // With the defaults this is 20 / 3600 ≈ 0.0056 per second, so a full 60-unit tank
            // lasts 3 hours of engine time.
            calculatedSpendPerSecond = spendPerHour / 3600;

            if (analogGasArrow)
            {
                defaultLocalAnglesOfGasArrow = analogGasArrow.localEulerAngles;
            }
            if (!selfBusControl)
            {
                selfBusControl = GetComponent<BusControl>();
            }

            // The redraw loop never ends by itself; it stops only with the component or its
            // object.
            if (FreeModeController.isFreemodeRunning)
                StartCoroutine(UpdateDraw());
        }
        
        
        private void Update()
        {
            if (!FreeModeController.isFreemodeRunning || !selfBusControl.zaveden)
                return;
            
            currentGasValue -= Time.deltaTime * calculatedSpendPerSecond;

            // The value can end slightly below zero, because the last frame's drain is not
            // clamped.
            if (currentGasValue <= 0 && selfBusControl.zaveden)
            {
                selfBusControl.StopEngine();
                FreeModeUIController.sceneSingleton.ShowWreckerWindow(true);
                AchievementsHandler.AddAchievement(SteamStatsAndAchievements.Achievement.NoFuel);
            }
        }

        IEnumerator UpdateDraw()
        {
            while (true)
            {
                if (uiTextToDrawGas)
                {
                    uiTextToDrawGas.text = System.Math.Round(currentGasValue, 1).ToString();
                }

                if (analogGasArrow)
                {
                    // The needle angle follows the fill ratio. With the default 30 to 90 degree
                    // range, 30 of 60 units gives 60 degrees.
                    float localEulerZ = Mathf.Lerp(minLocalAngle, maxLocalAngle, currentGasValue / maxGasValue);
                    analogGasArrow.localEulerAngles = new Vector3(defaultLocalAnglesOfGasArrow.x, defaultLocalAnglesOfGasArrow.y, localEulerZ);
                }
                
                yield return new WaitForSeconds(0.5f);
            }
        }
        
        
        /// <summary>
        /// Returns false only if the tank is already full. Otherwise the sum is clamped to the tank
        /// size, so a partial top-up still returns true.
        /// </summary>
        public bool AddGas(float value)
        {
            if (currentGasValue >= maxGasValue)
            {
                return false;
            }

            currentGasValue = Mathf.Clamp(currentGasValue + value, 0, maxGasValue);
            
            return true;
        }

        public bool IsHaveGas()
        {
            return currentGasValue > 0;
        }

        public bool IsGasFull()
        {
            // The tank counts as full within 0.1 of its size, e.g. 59.9 of 60.
            return (currentGasValue >= maxGasValue - 0.1f);
        }
    }
}

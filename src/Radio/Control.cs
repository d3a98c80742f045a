/*
 * Turns pointer drags or scripted power values into a rotating dial, and publishes the dial's
 * normalized position through ChangeEvent. While the pointer is held, Update aims the dial at the
 * mouse, and the Angle setter turns it toward that target by at most speed × deltaTime degrees per
 * frame, within [minAngle, maxAngle]. Power is derived from the angle and clamped to 0..1 before
 * subscribers are told. InputTune and InputVolume drive the same dial from arrow keys through
 * coroutines that call SetAngle in small steps, and only while RadioController.state is Active.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Radio
{
    public class Control : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private float power = 0.5f;
        [SerializeField] private float speed;
        [SerializeField] private float maxAngle, minAngle;
        public delegate void ChangeHandler(float value);

        public event ChangeHandler ChangeEvent;

        private bool isClick;
        private float angle;

        /// <summary>
        /// Clamps any input to 0..1 and raises ChangeEvent on every set, even when the value is
        /// unchanged, so subscribers see each animation step.
        /// </summary>
        public float Power { get => power; private set
            {
                if(value < 0f)
                {
                    power = 0f;
                }
                else if(value > 1f)
                {
                    power = 1f;
                }
                else
                {
                    power = value;
                }

                if(ChangeEvent != null)
                {
                    ChangeEvent(power);
                }
            }
        }

        private float Angle
        {
            get { return angle; }
            // Angle never jumps to the target. If the target is more than one step away, the dial
            // moves one step toward it, snapping to maxAngle or minAngle if that step would reach
            // them. Within one step nothing moves, so the dial can stop short of the exact target.
            set
            {
                float step = speed * Time.deltaTime;
                if (Math.Abs(value - angle) > step)
                {
                    if (angle + step * Math.Sign(value - angle) >= maxAngle)
                    {
                        angle = maxAngle;
                    }
                    else if (angle + step * Math.Sign(value - angle) <= minAngle)
                    {
                        angle = minAngle;
                    }
                    else
                    {
                        angle += step * Math.Sign(value - angle);
                    }
                    transform.rotation = Quaternion.Euler(0, 0, angle);
                    // Maps angle to power so that maxAngle gives 0 and minAngle gives 1. With
                    // maxAngle 120 and minAngle -120: angle 120 gives |240/240 - 1| = 0, angle 0
                    // gives |0.5 - 1| = 0.5, and angle -120 gives |0 - 1| = 1.
                    Power = Math.Abs((angle + maxAngle) / (maxAngle - minAngle) - 1);
                }
            }
        }

        private float CalculateTargetAngle()
        {
            Vector3 position = transform.position;
            float x = Input.mousePosition.x - position.x;
            float y = Input.mousePosition.y - position.y;
            // Gives the mouse's direction from the dial in degrees from straight up, compared
            // directly with Input.mousePosition. acos(y / distance) yields 0..180, and the sign of
            // x picks the side: mouse to the right is negative, to the left positive, matching the
            // Z rotation. A mouse straight above or below gives 0.
            return (float)Math.Acos(y / (float)Math.Sqrt(x * x + y * y)) * 180 / 3.14f * Math.Sign(x) * -1;
        }


        //Для обучения
        public void SetAngle(float power)
        {
            // Inverse of the power formula in the Angle setter: power 0 gives maxAngle, 1 gives
            // minAngle, and 0.5 gives the midpoint. Unlike Angle, it applies no speed limit or
            // angle clamp.
            angle = -(maxAngle - minAngle) * power + maxAngle;
            transform.rotation = Quaternion.Euler(0, 0, angle);
            Power = Math.Abs((angle + maxAngle) / (maxAngle - minAngle) - 1);
        }

        private void Update()
        {
            // The dial follows the mouse only between OnPointerDown and OnPointerUp.
            if(isClick)
                Angle = CalculateTargetAngle();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            isClick = true;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isClick = false;
        }
    }

    /// <summary>
    /// Steps the tuning dial one station per Right/Left key press, animating it to the centre of
    /// that station's band.
    /// </summary>
    public class InputTune : MonoBehaviour
    {
        [SerializeField] private float step = 0.25f;

        [NonSerialized]
        public Control control;

        private Radio radio;
        private int currentStation;
        private int length;

        private void Awake()
        {
            control = GetComponent<Control>();
        }

        // Use this for initialization
        void Start()
        {
            length = RadioStationsTxt.Length;
            // Starts at the middle index. With 8 stations, (int)(0.49999 × 8) = 3, whereas a
            // factor of exactly 0.5 would give 4. This matches the station Radio derives from its
            // initial tune of 0.5.
            currentStation = (int)(0.49999f * length);
        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                if(RadioController.state == RadioController.State.Active)
                {
                    Next();
                }
            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                if (RadioController.state == RadioController.State.Active)
                {
                    Previous();
                }
            }
        }

        public void Next()
        {
            if (currentStation + 1 < length)
            {
                currentStation++;
                // Stopping first keeps a single Change animation running, so rapid presses
                // retarget instead of stacking.
                StopAllCoroutines();
                // Targets the centre of the station's band. Station 3 of 8 gives (3 + 0.5) / 8 =
                // 0.4375, which Radio.Tune maps back to station 3 with zero noise.
                StartCoroutine(Change((currentStation + 0.5f)/length));
            }
            else
            {
                // Past the last station, the index parks at length and the dial goes to power 1; a
                // later Previous returns to length - 1.
                currentStation = length;
                StopAllCoroutines();
                StartCoroutine(Change(1));
            }
        }

        public void Previous()
        {
            if (currentStation - 1 > -1)
            {
                currentStation--;
                StopAllCoroutines();
                StartCoroutine(Change((currentStation + 0.5f) / length));
            }
            else
            {
                // Below the first station, the index parks at -1 and the dial goes to power 0; a
                // later Next returns to station 0.
                currentStation = -1;
                StopAllCoroutines();
                StartCoroutine(Change(0));
            }
        }

        System.Collections.IEnumerator Change(float power)
        {
            // Each frame feeds SetAngle with power ± step × deltaTime, so the dial moves at step
            // power units per second. Once within 0.01 it snaps exactly to the target. Every
            // SetAngle raises ChangeEvent, so Radio retunes on each animation frame.
            while (Math.Abs(control.Power - power) > 0.01f)
            {
                float _step = step * Time.deltaTime;
                control.SetAngle(control.Power + _step * Math.Sign(power - control.Power));
                yield return null;
            }
            control.SetAngle(power);

        }
    }

    /// <summary>
    /// Raises or lowers volume by StepOfTurn per Up/Down key press, animating the dial the same way
    /// InputTune does.
    /// </summary>
    public class InputVolume : MonoBehaviour
    {
        [Range(0,1)]
        [SerializeField]
        private float StepOfTurn = .15f;

        [NonSerialized]
        public Control control;

        public float animationSpeed = 0.5f;

        private float current = 0;

        private void Awake()
        {
            control = GetComponent<Control>();
            // Reads the dial in Awake so current holds its starting power before any Start runs.
            current = control.Power;
        }

        // Update is called once per frame
        void Update()
        {
            if(Input.GetKeyDown(KeyCode.UpArrow))
            {
                if (RadioController.state == RadioController.State.Active)
                {
                    StopAllCoroutines();
                    StartCoroutine(Change(control.Power + StepOfTurn));
                }
            }
            else if(Input.GetKeyDown(KeyCode.DownArrow))
            {
                if(RadioController.state == RadioController.State.Active)
                {
                    StopAllCoroutines();
                    StartCoroutine(Change(control.Power - StepOfTurn));
                }
            }
        }

        System.Collections.IEnumerator Change(float power)
        {
            // Clamping the target to 0..1 lets the loop finish; Power can never exceed those
            // bounds, so an unclamped target such as 1.1 would never come within 0.01.
            if (power < 0)
                power = 0f;
            if (power > 1)
                power = 1f;

            while (Math.Abs(control.Power - power) > 0.01f)
            {
                float step = animationSpeed * Time.deltaTime;
                control.SetAngle(control.Power + step * Math.Sign(power - control.Power));
                yield return null;
            }
            control.SetAngle(power);

        }

    }
}

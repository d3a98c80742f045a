/*
 * Shows, hides and pauses the radio panel and its playback. The static state and timer are shared
 * with InputTune, InputVolume and Radio: arrow keys act only while Active, and each dial change
 * resets timer. The Radio key toggles playback and fades the CanvasGroup in. After 5 idle seconds,
 * Show switches to Invisible and fades out while the stream keeps playing. A zero timeScale stops
 * playback and remembers whether to resume it. Losing focus or an application pause also stops it.
 */
using UnityEngine;

using Un4seen.Bass;

namespace Radio
{
    public class RadioController : MonoBehaviour
    {
        public enum State
        {
            Inactive,
            Active,
            Invisible
        }
        /// <summary>
        /// Static so other classes read it without a reference; Awake resets it to Inactive.
        /// </summary>
        public static State state;

        /// <summary>
        /// Seconds left before the panel hides. Show and Radio's dial handlers write it.
        /// </summary>
        public static float timer = 5;

        CanvasGroup canvasGroup;
        Radio radio;

        bool onPause = false;
        bool wasPlay = false;
        bool f1Press = false;
        bool escPress = false;
        bool pauseHandled = false, unpauseHandled = false;

        // Use this for initialization
        void Awake()
        {
            state = State.Inactive;
            canvasGroup = GetComponent<CanvasGroup>();
            radio = GetComponent<Radio>();
        }

        // Update is called once per frame
        void Update()
        {
            if ( InputSystem.InputController.GetKeyAction("Radio").IsDown() && !onPause ) {
                // Inactive→Active starts playback and Active→Inactive stops it. Invisible→Active
                // only shows the panel again, because the stream is still playing.
                switch (state)
                {
                    case State.Inactive:
                        state = State.Active;
                        radio.Play(radio.currentStation);
                        // Stopping first keeps a fade-in and a fade-out from fighting over alpha.
                        StopAllCoroutines();
                        StartCoroutine(Show());
                        break;
                    case State.Active:
                        state = State.Inactive;
                        radio.Stop();
                        StopAllCoroutines();
                        StartCoroutine(Hide());
                        break;
                    case State.Invisible:
                        state = State.Active;
                        StopAllCoroutines();
                        StartCoroutine(Show());
                        break;
                }
            }

            // timeScale 0 counts as the game pause. pauseHandled and unpauseHandled make each
            // branch run once per change, not every frame.
            if (Time.timeScale == 0)
            {
                if(!pauseHandled)
                {
                    radio.Stop();
                    StopAllCoroutines();
                    canvasGroup.alpha = 0;
                    // Only an open radio (Active or Invisible) is remembered. After unpause it
                    // resumes playing but stays hidden as Invisible.
                    if (state == State.Active || state == State.Invisible)
                    {
                        wasPlay = true;
                        state = State.Inactive;
                    }
                    onPause = true;
                    pauseHandled = true;
                    unpauseHandled = false;
                }
            }
            else if(!unpauseHandled)
            {
                if (wasPlay)
                {
                    radio.Play(radio.currentStation);
                    state = State.Invisible;
                    wasPlay = false;
                }
                onPause = false;
                pauseHandled = false;
                unpauseHandled = true;
            }
        }

        System.Collections.IEnumerator Hide()
        {
            while(canvasGroup.alpha > 0)
            {
                // Fades at 1 alpha per second using scaled deltaTime, so it makes no progress
                // while timeScale is 0.
                float step = Time.deltaTime;
                canvasGroup.alpha -= step;
                yield return null;
            }
        }

        System.Collections.IEnumerator Show()
        {
            timer = 5;
            while (canvasGroup.alpha < 1)
            {
                float step = Time.deltaTime;
                canvasGroup.alpha += step;
                yield return null;
            }
            // The countdown begins only after the fade-in completes. Radio resets timer to 5 on
            // each dial change, so the panel stays up while the dials are being turned.
            while(timer > 0)
            {
                timer -= Time.deltaTime;
                yield return null;
            }
            state = State.Invisible;
            StartCoroutine(Hide());
        }


        private void OnApplicationQuit()
        {
            radio.Stop();
            Bass.BASS_Free();
        }

        private void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                radio.Stop();
            }
            else if(state != State.Inactive)
            {
                radio.Play(radio.currentStation);
            }
        }

        private void OnDestroy()
        {
            radio.Stop();
        }

        private void OnApplicationFocus(bool hasFocus)
        {
            if(!hasFocus)
            {
                radio.Stop();
            }
            else if (state != State.Inactive)
            {
                radio.Play(radio.currentStation);
            }
        }

        private void OnDisable()
        {
            radio.Stop();
        }
    }
}

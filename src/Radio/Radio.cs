/*
 * Plays internet radio streams through the BASS library and mixes them with a Unity white-noise
 * AudioSource to imitate analog tuning. ChangeEvents from the volume and tune dials feed the
 * Volume and Tune setters. Tune derives both the noise level and the station index from the dial
 * position, and a station change while playing restarts playback. Each Play starts a worker thread
 * that re-initializes BASS, opens the station URL and starts it, unless a newer Play or a Stop has
 * set the stop flag on its ForThread object.
 */
using System;
using System.Threading;

using Un4seen.Bass;

using UnityEngine;

namespace Radio
{
	public class Radio : MonoBehaviour
	{
        [SerializeField]
        private InputVolume volumeControl;
        [SerializeField]
        private InputTune tuneControl;

        private AudioSource whiteNoise;
        private RadioStationsTxt stations;

        [NonSerialized]
        public int currentStation;
        [NonSerialized]
        public int totalStations;
        private int stream;
        private bool isStreamPlay;
        [NonSerialized]
        public bool IsPlay;

        [SerializeField]
        private float volume;
        [SerializeField]
        private float tune;
        //Громкость радиопомех в промежутке от 0 до 1
        private float noisePower;

        /// <summary>
        /// Splits the volume between noise and stream: the noise gets noisePower × volume and the
        /// stream gets the remaining share.
        /// </summary>
        public float Volume
        {
            get { return volume; }
            set
            {
                volume = value;
                whiteNoise.volume = noisePower * volume;
                Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, (1 - noisePower) * volume);
            }
        }
        public float Tune
        {
            get { return tune; }
            set
            {
                tune = value;
                // noisePower = (cos(2π × tune × totalStations) + 1) / 2, so it is 1 at each band
                // edge (tune = k / totalStations) and 0 at each band centre. With 8 stations, tune
                // 0.0625 gives cos(π) → 0 and tune 0.125 gives cos(2π) → 1.
                noisePower = ((float)(Math.Cos(tune * Math.PI * totalStations * 2) + 1)) / 2;
                whiteNoise.volume = noisePower * volume;
                Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, (1 - noisePower) * volume);

                // Subtracting 0.0001 makes tune 1 give the last index instead of totalStations.
                // With 8 stations, tune 1 → (int)7.9992 = 7 and tune 0 → (int)-0.0008 = 0.
                int newStation = (int)((tune - 0.0001f) * totalStations);
                if(newStation != currentStation)
                {
                    currentStation = newStation;
                    // Switching stations only restarts playback when the radio is already on.
                    if(IsPlay)
                    {
                        Play(newStation);
                    }
                }
            }
        }

        private void Start()
        {
            stations = GetComponent<RadioStationsTxt>();
            whiteNoise = GetComponent<AudioSource>();

            //Подписываемся на событие изменения
            volumeControl.control.ChangeEvent += VolumeChange;
            tuneControl.control.ChangeEvent += TuneChange;
            totalStations = RadioStationsTxt.Length;

            Bass.BASS_Init(-1, 44100, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero);

            //Значения по умолчанию
            volume = 0.5f;
            tune = 0.5f;

            //Расчет радиопомех
            noisePower = ((float)(Math.Cos(tune * Math.PI * totalStations * 2) + 1)) / 2;
            whiteNoise.volume = noisePower * volume;
            Bass.BASS_ChannelSetAttribute(stream, BASSAttribute.BASS_ATTRIB_VOL, (1 - noisePower) * volume);
            currentStation = (int)((tune - 0.0001f) * totalStations);
            // Starts silent: Stop clears IsPlay and mutes the noise until RadioController calls
            // Play.
            Stop();
        }

        public void Play(int station)
        {
            if(station < 0)
            {
                station = 0;
            }
            if(station >= totalStations)
            {
                station = totalStations - 1;
            }
            currentStation = station;

            IsPlay = true;
            whiteNoise.mute = false;
            // Sets the stop flag on the previous worker so a connection it finishes later does not
            // take over the stream. Each call gets a fresh ForThread, so each thread has its own
            // flag.
            if (threadState != null)
                threadState.stop = true;
            threadState = new ForThread();
            threadState.station = currentStation;
            Thread thread1 = new Thread(PlayInThread);
            thread1.Start(threadState);
        }

        void PlayInThread(object stopO)
        {
            ForThread forThread = (ForThread)stopO;
            int _station = forThread.station;
            // Freeing and re-initializing BASS on each worker drops whatever stream was playing
            // before.
            Bass.BASS_Free();
            Bass.BASS_Init(-1, 44100, BASSInit.BASS_DEVICE_DEFAULT, IntPtr.Zero);

            try
            {
                // The URL is opened on this worker thread, so connecting does not stall the frame
                // loop. The current noise mix is applied before playback.
                int _stream = Bass.BASS_StreamCreateURL(stations.GetStationAt(_station), 0, BASSFlag.BASS_STREAM_BLOCK, null, IntPtr.Zero);
                Bass.BASS_ChannelSetAttribute(_stream, BASSAttribute.BASS_ATTRIB_VOL, (1 - noisePower) * volume);
                // Only a worker that was not stopped in the meantime publishes its handle into
                // stream and starts it.
                if (!forThread.stop)
                {
                    stream = _stream;
                    Bass.BASS_ChannelPlay(stream, false);
                }
            }
            catch
            {
                Debug.Log("url Error");
            }
        }

        ForThread threadState;

        void VolumeChange(float value)
        {
            Volume = value;
            // Any dial change resets RadioController's hide countdown to 5 seconds, keeping the
            // panel visible.
            RadioController.timer = 5;
        }
        void TuneChange(float value)
        {
            Tune = value;
            RadioController.timer = 5;
        }

        public void Stop()
        {
            IsPlay = false;
            // Freeing BASS silences the current stream at once, and the flag keeps a connection
            // still in progress from starting playback.
            Bass.BASS_Free();
            if (threadState != null)
                threadState.stop = true;
            whiteNoise.mute = true;
        }

        public void PlayStop()
        {
            RadioController.timer = 5;
            if (IsPlay)
            {
                Stop();
            }
            else
            {
                Play(currentStation);
            }
        }
    }

    /// <summary>
    /// Holds the stop flag and station index shared between Play/Stop on the main thread and one
    /// worker thread.
    /// </summary>
    class ForThread
    {
        public bool stop = false;
        public int station = 0;
    }
}

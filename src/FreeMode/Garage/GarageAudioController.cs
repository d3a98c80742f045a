using UnityEngine;

namespace FreeMode.Garage
{
    /// <summary>
    /// Interface sounds of the garage, played through one AudioSource.
    /// </summary>
    public class GarageAudioController : MonoBehaviour
    {
        [SerializeField] private AudioSource audioSource;
        [SerializeField] private AudioClip defaultButtonClickClip;
        [SerializeField] private AudioClip changeUpgradeClip;

        private void Awake()
        {
            if (!audioSource)
                audioSource = GetComponent<AudioSource>();
        }

        public void PlayDefaultButtonClcikAudio()
        {
            Play(defaultButtonClickClip);
        }

        /// <summary>
        /// Played when an upgrade is fitted to or removed from the bus.
        /// </summary>
        public void PlayChangeUpgradeAudio()
        {
            Play(changeUpgradeClip);
        }

        /// <summary>
        /// A new sound cuts off the one still playing.
        /// </summary>
        private void Play(AudioClip clip)
        {
            if (!audioSource || !clip)
                return;
            audioSource.Stop();
            audioSource.clip = clip;
            audioSource.Play();
        }
    }
}

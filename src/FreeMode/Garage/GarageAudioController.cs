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

        public void PlayDefaultButtonClcikAudio()
        {
            audioSource.PlayOneShot(defaultButtonClickClip);
        }

        /// <summary>
        /// Played when an upgrade is fitted to or removed from the bus.
        /// </summary>
        public void PlayChangeUpgradeAudio()
        {
            audioSource.PlayOneShot(changeUpgradeClip);
        }
    }
}

/*
 * When enabled, puts a device resolver, a started haptics listener and a sound listener into
 * static properties that any feedback component can read. When disabled, it stops that haptics
 * listener but leaves the static properties set.
 */
using UnityEngine;

namespace Meldator.InteractableFeedback
{
    /// <summary>
    /// Starts the feedback that every InteractableFeedbackData plays through, and stops the haptics
    /// when disabled.
    /// </summary>
    public class ActiveFeedbackListener : MonoBehaviour
    {
        public static IHapticsDeviceResolver HapticsDeviceResolver { get; private set; }
        public static IInteractableHapticsListener HapticsListener { get; private set; }
        public static IInteractableSoundListener SoundListener { get; private set; }

        /// <summary>
        /// Kept so that OnDisable stops the same listener that OnEnable started.
        /// </summary>
        private InteractableFeedbackHapticsListener hapticsListener;

        private void OnEnable()
        {
            HapticsDeviceResolver = new MeldatorInteractionUnityUIHapticsDeviceResolver();
            HapticsListener = hapticsListener = new InteractableFeedbackHapticsListener().Start();
            SoundListener = new InteractableFeedbackSoundListener();
        }

        private void OnDisable()
        {
            hapticsListener.Stop();
        }
    }
}

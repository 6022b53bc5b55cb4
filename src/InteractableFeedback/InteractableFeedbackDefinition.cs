/*
 * Holds the hover and click feedback settings, each a haptic amplitude, a duration and a sound
 * clip. Also holds the base for components that carry those settings. It declares the interfaces
 * through which haptics reach a device chosen by pointer id and sounds play at a world position.
 */
using System;
using UnityEngine;

namespace Meldator.InteractableFeedback
{
    public class InteractableFeedbackDefinition : ScriptableObject
    {
        [Serializable]
        public class StateInfo
        {
            public float amplitude;
            public float duration;
            public AudioClip soundTrigger;
        }

        public StateInfo hover;
        public StateInfo click;
    }

    public abstract class InteractableFeedbackData : MonoBehaviour
    {
        public InteractableFeedbackDefinition feedbackDefinition;
    }

    public struct HapticsDevice
    {
        public string identifier;
        public bool isValid;
    }

    public interface IHapticsDeviceResolver
    {
        HapticsDevice GetDevice(int pointerId);
    }

    public interface IInteractableHapticsListener
    {
        void PlayHaptics(HapticsDevice hapticsDevice, float amplitude, float duration);
    }

    public interface IInteractableSoundListener
    {
        void PlaySound(AudioClip clip, Vector3 position);
    }

    public class InteractableFeedbackSoundListener : IInteractableSoundListener
    {
        /// <summary>
        /// Plays the clip once at the position, without needing an AudioSource of its own.
        /// </summary>
        public void PlaySound(AudioClip clip, Vector3 position) => AudioSource.PlayClipAtPoint(clip, position);
    }
}

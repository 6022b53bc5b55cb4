/*
 * Forwards haptic pulses to the left or right XR controller, chosen by the string identifier of a
 * HapticsDevice. Start snapshots both controller devices into a map and must run before
 * PlayHaptics. Stop empties the map, so every later request finds no device and does nothing.
 */
using System.Collections.Generic;
using UnityEngine.XR;

namespace Meldator.InteractableFeedback
{
    public class InteractableFeedbackHapticsListener : IInteractableHapticsListener
    {
        private Dictionary<string, InputDevice> hapticsDeviceIdToInputDevice;
        private HapticCapabilities hapticCapabilities;

        public InteractableFeedbackHapticsListener Start()
        {
            hapticCapabilities = new HapticCapabilities();
            hapticsDeviceIdToInputDevice = new Dictionary<string, InputDevice>()
            {
                { "LeftHand", InputDevices.GetDeviceAtXRNode(XRNode.LeftHand) },
                { "RightHand", InputDevices.GetDeviceAtXRNode(XRNode.RightHand) }
            };
            return this;
        }

        public void Stop()
        {
            hapticsDeviceIdToInputDevice.Clear();
        }

        /// <summary>
        /// Plays only if each check passes, in this order: the device is valid, its identifier is
        /// in the map, the XR device is still valid, and it reports at least one channel with
        /// impulse support. The pulse always goes to channel 0.
        /// </summary>
        public void PlayHaptics(HapticsDevice hapticsDevice, float amplitude, float duration)
        {
            if (hapticsDevice.isValid &&
                hapticsDeviceIdToInputDevice.TryGetValue(hapticsDevice.identifier, out var inputDevice) &&
                inputDevice.isValid &&
                inputDevice.TryGetHapticCapabilities(out hapticCapabilities) &&
                hapticCapabilities.numChannels > 0 &&
                hapticCapabilities.supportsImpulse)
            {
                inputDevice.SendHapticImpulse(0, amplitude, duration);
            }
        }
    }
}

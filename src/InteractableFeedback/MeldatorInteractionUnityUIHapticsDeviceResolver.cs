/*
 * Maps interaction pointer ids to haptics devices: 1 to the left hand, 2 to the right hand and -1
 * to a device marked invalid. The identifier strings are the keys the haptics listener uses to
 * find an XR controller, so both must match.
 */
using Meldator.Interaction;
using System;
using System.Collections.Generic;

namespace Meldator.InteractableFeedback
{
    public class MeldatorInteractionUnityUIHapticsDeviceResolver : IHapticsDeviceResolver
    {
        public const int LEFTHAND_DEVICE_ID = 1;
        public const int RIGHTHAND_DEVICE_ID = 2;
        public const int INVALID_DEVICE_ID = -1;

        private readonly Dictionary<int, HapticsDevice> devices;

        public MeldatorInteractionUnityUIHapticsDeviceResolver()
        {
            devices = new Dictionary<int, HapticsDevice>()
            {
                { LEFTHAND_DEVICE_ID, new HapticsDevice { identifier = "LeftHand", isValid = true } },
                { RIGHTHAND_DEVICE_ID, new HapticsDevice { identifier = "RightHand", isValid = true } },
                { INVALID_DEVICE_ID, new HapticsDevice { identifier = "Invalid", isValid = false } }
            };
        }

        public HapticsDevice GetDevice(int pointerId)
        {
            if (devices.TryGetValue(pointerId, out HapticsDevice hapticsDevice))
            {
                return hapticsDevice;
            }

            // Any id other than 1, 2 or -1 throws here instead of returning the invalid device.
            throw new Exception($"Cannot resolve HapticsDevice. No device found for id '{pointerId}'");
        }
    }
}

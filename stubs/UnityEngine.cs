// Stand-in for the Unity engine, UnityEngine.UI, TextMeshPro and UnityEngine.XR: only the members that the
// project calls. The host sets Time.time; AudioSource records what played where; InputDevices.Connect
// plugs in a controller, which records its impulses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Gives only the name in this stub, unlike Unity, which also appends the type in
        /// parentheses.
        /// </summary>
        public override string ToString() => name;

        /// <summary>
        /// True for any non-null reference in this stub, unlike Unity, which also gives false for a
        /// destroyed object.
        /// </summary>
        public static implicit operator bool(Object obj) => obj is not null;
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Component : Object
    {
        public GameObject gameObject;

        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private readonly HashSet<Component> awoken = new HashSet<Component>();
        private bool active = true;

        public GameObject(string name) => this.name = name;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (active)
            {
                Enable(component);
            }
            return component;
        }

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Sends OnEnable and OnDisable to every component regardless of enabled, unlike Unity,
        /// which skips disabled behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value != active)
            {
                active = value;
                foreach (var component in components.ToArray())
                {
                    if (value)
                    {
                        Enable(component);
                    }
                    else
                    {
                        Send(component, "OnDisable");
                    }
                }
            }
        }

        private void Enable(Component component)
        {
            if (awoken.Add(component))
            {
                Send(component, "Awake");
            }
            Send(component, "OnEnable");
        }

        private static void Send(Component component, string message) =>
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }

    /// <summary>
    /// A writable field that the host advances by hand, unlike Unity, where Time.time is read-only
    /// and kept by the engine.
    /// </summary>
    public static class Time { public static float time; }

    public record struct Vector3(float x, float y, float z);

    public class AudioSource : Behaviour
    {
        public static readonly List<(AudioClip clip, Vector3 position)> played = new List<(AudioClip, Vector3)>();

        /// <summary>
        /// Only records the clip and position, where Unity plays the sound.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => played.Add((clip, position));
    }

    public class RequireComponent(Type type) : Attribute { }
    public class DisallowMultipleComponent : Attribute { }
    public class AddComponentMenu(string menuName) : Attribute { }
    public class SerializeField : Attribute { }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute(string oldName) : Attribute { }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private Action calls;

        public void AddListener(Action call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour { public Sprite sprite; }

    public class Button : MonoBehaviour { public Events.UnityEvent onClick = new Events.UnityEvent(); }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour { public string text; }
}

namespace UnityEngine.XR
{
    public enum XRNode { LeftHand, RightHand }

    public struct HapticCapabilities { public uint numChannels; public bool supportsImpulse; }

    public class InputDevice
    {
        public bool isValid;
        public HapticCapabilities capabilities;
        public readonly List<(uint channel, float amplitude, float duration)> impulses = new List<(uint, float, float)>();

        public bool TryGetHapticCapabilities(out HapticCapabilities capabilities)
        {
            capabilities = this.capabilities;
            return isValid;
        }

        public void SendHapticImpulse(uint channel, float amplitude, float duration) => impulses.Add((channel, amplitude, duration));
    }

    public static class InputDevices
    {
        private static readonly Dictionary<XRNode, InputDevice> connected = new Dictionary<XRNode, InputDevice>();

        public static InputDevice Connect(XRNode node, HapticCapabilities capabilities) =>
            connected[node] = new InputDevice { isValid = true, capabilities = capabilities };

        public static InputDevice GetDeviceAtXRNode(XRNode node) =>
            connected.TryGetValue(node, out var device) ? device : new InputDevice();
    }
}

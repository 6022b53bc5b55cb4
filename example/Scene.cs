/*
 * Builds a small scene by hand and drives it without an engine loop. The constructor wires up
 * three things: a feedback listener, a cube that pointers hover and click, and a menu button.
 * CubeSteps lists named actions that take the cube through hover, click, hover exit and loss of
 * interactability. Main runs those steps in order and prints the cube's sprite after each one. It
 * then prints the recorded impulses and sounds and clicks the menu button.
 */
using Meldator.InteractableFeedback;
using Meldator.Interactables.States;
using Meldator.Interaction;
using Meldator.Menus;
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.XR;
using StateInfo = Meldator.InteractableFeedback.InteractableFeedbackDefinition.StateInfo;

/// <summary>
/// Does Unity's part for a small scene: builds it as a scene loads and sends the pointer's events.
/// </summary>
public class Scene
{
    /// <summary>
    /// Connect replaces any device already at the left hand, so each new Scene starts with a
    /// controller whose impulse list is empty.
    /// </summary>
    public InputDevice leftController = InputDevices.Connect(XRNode.LeftHand, new HapticCapabilities { numChannels = 1, supportsImpulse = true });
    public GameObject feedbackListener = new GameObject("Feedback");
    public Selectable3D selectable;
    public Image cubeImage;
    public MeldatorInteractionInteractableFeedbackData feedback;
    public PointerData pointer = new PointerData { pointerId = 1, currentState = { hitWorldPosition = new Vector3(0.5f, 1f, 2f) } };
    public InteractionMenuSectionButtonData button;

    public Scene()
    {
        // The GameObject is active, so adding the listener runs its OnEnable at once. That fills
        // ActiveFeedbackListener's static resolver and listeners before the cube is activated.
        feedbackListener.AddComponent<ActiveFeedbackListener>();

        var cube = new GameObject("Cube");
        // The cube stays inactive while its components are added. Selectable3D's OnEnable looks up
        // the other components on its GameObject, and if it ran during AddComponent none of them
        // would exist yet.
        cube.SetActive(false);
        selectable = cube.AddComponent<Selectable3D>();
        var states = cube.AddComponent<SelectableStates>();
        states.target = cubeImage = cube.AddComponent<Image>();
        // Adds one Default-state entry per substate, each sprite named after its substate, so the
        // printed sprite name shows the current substate.
        foreach (var substate in Enum.GetValues<InteractableSubstate>())
        {
            states.entries.Add(new SelectableStates.Entry { state = "Default", substate = substate, sprite = Named<Sprite>(substate.ToString()) });
        }
        var listener = cube.AddComponent<InteractableStateListener>();
        listener.interactableData = selectable;
        listener.selectableStates = states;
        feedback = cube.AddComponent<MeldatorInteractionInteractableFeedbackData>();
        feedback.feedbackDefinition = new InteractableFeedbackDefinition
        {
            hover = new StateInfo { amplitude = 0.2f, duration = 0.05f, soundTrigger = Named<AudioClip>("hover") },
            click = new StateInfo { amplitude = 0.8f, duration = 0.1f, soundTrigger = Named<AudioClip>("click") }
        };
        // The field is not public, so it is set through reflection. If the field is renamed,
        // GetField returns null and the constructor throws.
        typeof(MeldatorInteractionInteractableFeedbackData).GetField("interactableData", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(feedback, selectable);
        // Enables the components in the order they were added, so Selectable3D sets up the
        // listener and feedback components after all their fields are filled.
        cube.SetActive(true);

        var menuButton = new GameObject("Settings button");
        button = menuButton.AddComponent<InteractionMenuSectionButtonData>();
        button.label = menuButton.AddComponent<TextMeshProUGUI>();
        button.icon = new GameObject("Icon").AddComponent<Image>();
        button.button = menuButton.AddComponent<Button>();
        button.buttonStateData = menuButton.AddComponent<SelectableStates>();
        button.buttonStateData.target = menuButton.AddComponent<Image>();
        // These entries leave substate at Default, which is also SelectableStates' starting
        // substate, so changing the state name alone finds them.
        foreach (var state in new[] { "Selected", "Default" })
        {
            button.buttonStateData.entries.Add(new SelectableStates.Entry { state = state, sprite = Named<Sprite>(state) });
        }
        button.Setup(new MenuSectionInfo { text = "Settings", icon = Named<Sprite>("Settings icon") });
        button.SetSelected(false);
        // Plays the menu's part: the clicked button is marked selected.
        button.Clicked += chosen => chosen.SetSelected(true);
    }

    private static T Named<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    /// <summary>
    /// The steps run in this order. The first does nothing, so the look right after construction is
    /// read. The fourth moves the static Time.time forward one second before the exit.
    /// </summary>
    public (string name, Action step)[] CubeSteps() => new (string, Action)[]
    {
        ("Activated", () => { }),
        ("Hover", () => selectable.HoverEnter(pointer)),
        ("Click", () => selectable.Click(pointer)),
        ("1 s later, hover exit", () => { Time.time += 1f; selectable.HoverExit(pointer); }),
        ("Not interactable", () => selectable.IsInteractable = false)
    };

    public static void Main()
    {
        var scene = new Scene();
        foreach (var (name, step) in scene.CubeSteps())
        {
            step();
            Console.WriteLine($"{name}: cube look {scene.cubeImage.sprite}");
        }
        Console.WriteLine($"Left controller impulses: {string.Join(", ", scene.leftController.impulses)}");
        Console.WriteLine($"Sounds played: {string.Join(", ", AudioSource.played)}");

        var button = scene.button;
        Console.WriteLine($"Menu button '{button.label.text}', icon shown: {button.icon.enabled}, look {button.buttonStateData.target.sprite}");
        button.button.onClick.Invoke();
        Console.WriteLine($"Clicked: section '{button.Info.LocalizedText}' chosen, look {button.buttonStateData.target.sprite}");
    }
}

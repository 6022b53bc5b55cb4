/*
 * Checks the example scene with xUnit. It covers the cube's look through hover, click, exit and
 * disabling, and the impulse and sound that one click gives. It also covers clicks that must give
 * neither, and the menu button's text, icon and selection. Each test gets a new Scene and
 * controller, but AudioSource.played and Time.time are static and persist, so sounds are counted
 * relative to their starting count.
 */
using Meldator.InteractableFeedback;
using Meldator.Interaction;
using Meldator.Menus;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.XR;
using Xunit;

// One class, so that the tests, which share the engine's clock and devices, run one at a time.
public class SceneTests
{
    private readonly Scene scene = new Scene();

    [Fact]
    public void LookFollowsHoverClickAndDisabled()
    {
        var looks = new List<string>();
        foreach (var (_, step) in scene.CubeSteps())
        {
            step();
            looks.Add(scene.cubeImage.sprite.name);
        }
        // A hover after the cube stops being interactable is expected to keep the Disabled look,
        // which gives the sixth entry.
        scene.selectable.HoverEnter(scene.pointer);
        looks.Add(scene.cubeImage.sprite.name);
        Assert.Equal(new[] { "Default", "Hover", "Active", "Default", "Disabled", "Disabled" }, looks);
    }

    [Fact]
    public void ClickPlaysHapticsOnThePointersControllerAndSoundAtItsHitPoint()
    {
        scene.selectable.Click(scene.pointer);

        var click = scene.feedback.feedbackDefinition.click;
        // One click on a fresh scene is expected to give exactly one impulse: channel 0, amplitude
        // 0.8, duration 0.1.
        Assert.Equal((0u, click.amplitude, click.duration), Assert.Single(scene.leftController.impulses));
        Assert.Equal((click.soundTrigger, new Vector3(0.5f, 1f, 2f)), AudioSource.played[^1]);
    }

    [Fact]
    public void FeedbackErrorPaths()
    {
        var sounds = AudioSource.played.Count;
        // Assert.Throws requires exactly System.Exception, not a subclass.
        Assert.Throws<Exception>(() => scene.selectable.Click(new PointerData { pointerId = 3 }));
        scene.selectable.IsInteractable = false;
        scene.selectable.Click(scene.pointer);
        scene.selectable.IsInteractable = true;
        var definition = scene.feedback.feedbackDefinition;
        scene.feedback.feedbackDefinition = null;
        scene.selectable.Click(scene.pointer);
        // The failing click, the non-interactable click and the click without a definition are all
        // expected to add no sound and no impulse.
        Assert.Equal(sounds, AudioSource.played.Count);
        Assert.Empty(scene.leftController.impulses);

        scene.feedback.feedbackDefinition = definition;
        scene.feedbackListener.SetActive(false);
        scene.selectable.Click(scene.pointer);
        Assert.Empty(scene.leftController.impulses);
        // Replaces the left-hand device with one that lacks impulse support. Reactivating the
        // listener then builds new listeners. Sounds rise by two in total: one from the click with
        // the listener off and one from the next click.
        var noImpulse = InputDevices.Connect(XRNode.LeftHand, new HapticCapabilities { numChannels = 1 });
        scene.feedbackListener.SetActive(true);
        scene.selectable.Click(scene.pointer);
        Assert.Empty(noImpulse.impulses);
        Assert.Equal(sounds + 2, AudioSource.played.Count);
    }

    [Fact]
    public void MenuButtonShowsSectionAndSelection()
    {
        var button = scene.button;
        MenuSectionButtonData chosen = null;
        button.Clicked += clicked => chosen = clicked;
        Assert.Equal(("Settings", true), (button.label.text, button.icon.enabled));

        button.button.onClick.Invoke();
        Assert.Same(button, chosen);
        Assert.Equal("Selected", button.buttonStateData.target.sprite.name);
        button.SetSelected(false);
        Assert.Equal("Default", button.buttonStateData.target.sprite.name);

        // Without an icon, HasIconSprite is false, and the icon is expected to be hidden.
        button.Setup(new MenuSectionInfo { text = "Audio" });
        Assert.False(button.icon.enabled);
    }
}

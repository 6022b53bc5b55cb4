/*
 * Turns hover-enter and click events from a Selectable3D into haptic and sound feedback, using the
 * hover or click settings of the inherited feedback definition. Both events go through
 * ProcessEventData. It maps the pointer id to a haptics device and passes the amplitude, duration
 * and sound trigger to the active listeners.
 */
using Meldator.Interaction;
using InspectorToolkit;
using UnityEngine;

namespace Meldator.InteractableFeedback
{
    [AddComponentMenu("Meldator/Selectables/Selectable Feedback (Meldator)")]
    [DisallowMultipleComponent]
    public class MeldatorInteractionInteractableFeedbackData : InteractableFeedbackData
    {
        [SerializeField]
        [Required]
        [AutoFind]
        private Selectable3D interactableData;

        /// <summary>
        /// The handlers are attached only once, on Awake, so interactableData must already be
        /// assigned when the component wakes.
        /// </summary>
        private void Awake()
        {
            interactableData.OnHoverEnter += OnHoverEnter;
            interactableData.OnClicked += OnClick;
        }

        private void OnHoverEnter(HoverEnterEventArgs args)
        {
            // When no definition is assigned, the event is ignored and nothing plays.
            if (feedbackDefinition)
            {
                ProcessEventData(args.pointer, feedbackDefinition.hover);
            }
        }

        private void OnClick(ClickEventArgs args)
        {
            if (feedbackDefinition)
            {
                ProcessEventData(args.pointer, feedbackDefinition.click);
            }
        }

        private void ProcessEventData(PointerData pointerData, InteractableFeedbackDefinition.StateInfo info)
        {
            var hapticsDevice = ActiveFeedbackListener.HapticsDeviceResolver.GetDevice(pointerData.pointerId);
            ActiveFeedbackListener.HapticsListener.PlayHaptics(hapticsDevice, info.amplitude, info.duration);
            // The sound is placed at the world position where the pointer's current state recorded
            // its hit.
            ActiveFeedbackListener.SoundListener.PlaySound(info.soundTrigger, pointerData.currentState.hitWorldPosition);
        }
    }
}

/*
 * Drives a SelectableStates component from a Selectable3D's hover, click and interactable-state
 * events. These are reduced to one substate, which is applied only when it changes.
 * SetupInteractable and ClearInteractable attach and detach the handlers, and each handler calls
 * UpdateState. Enabling, disabling and OnInteractionStateChanged force the state to be applied
 * again. A click holds the Active substate for a 0.3 s window measured against Time.time.
 */
using Meldator.Interaction;
using System;
using UnityEngine;

namespace Meldator.Interactables.States
{

    [RequireComponent(typeof(SelectableStates))]
    [Obsolete("Use Selectable3D directly.")]
    public class InteractableStateListener : MonoBehaviour, IInteractionStateChangeListener, IInteractableComponent
    {
        [InspectorToolkit.Info("This class is deprecated, just use the Selectable3D class directly.")]
        public Selectable3D interactableData;
        [UnityEngine.Serialization.FormerlySerializedAs("interactableStateData")]
        public SelectableStates selectableStates;

        /// <summary>
        /// Holds the last substate applied, which UpdateState compares against to skip applying the
        /// same state twice.
        /// </summary>
        private InteractableSubstate state;

        private const float CLICK_DURATION = 0.3f;
        /// <summary>
        /// Holds the Time.time at which the Active window set by the last click ends.
        /// </summary>
        private float clickUntilTime;

        /// <summary>
        /// Priority order is Disabled, then Active, then Hover, then Default. For example, a click
        /// at Time.time 10.0 sets clickUntilTime to 10.3. A highlighted, interactable button then
        /// reports Active when queried before 10.3 and Hover afterwards.
        /// </summary>
        public InteractableSubstate GetInteractableSubstate()
        {
            if (!interactableData.IsInteractable)
            {
                return InteractableSubstate.Disabled;
            }
            else if (clickUntilTime > Time.time)
            {
                return InteractableSubstate.Active;
            }
            else if (interactableData.IsHighlighted)
            {
                return InteractableSubstate.Hover;
            }
            else
            {
                return InteractableSubstate.Default;
            }
        }

        private void OnEnable()
        {
            UpdateState(true);
        }

        private void OnDisable()
        {
            UpdateState(false);
        }

        /// <summary>
        /// forceChange skips the equality check and is also passed on to ApplyStateWithSubstate.
        /// </summary>
        private void UpdateState(bool forceChange = false)
        {
            var newState = GetInteractableSubstate();
            if (newState != state || forceChange)
            {
                state = newState;
                selectableStates.ApplyStateWithSubstate(newState, forceChange);
            }
        }

        public void OnInteractionStateChanged(bool initial)
        {
            UpdateState(true);
        }

        /// <summary>
        /// Handlers are attached to the instance passed in, not to the interactableData field.
        /// ClearInteractable must get that same instance to detach them.
        /// </summary>
        public void SetupInteractable(Selectable3D interactableData)
        {
            interactableData.OnHoverEnter += OnHoverEnter;
            interactableData.OnHoverExit += OnHoverExit;
            interactableData.OnClicked += OnClicked;
            interactableData.OnInteractableStateChanged += OnInteractableStateChanged;
        }

        public void ClearInteractable(Selectable3D interactableData)
        {
            interactableData.OnHoverEnter -= OnHoverEnter;
            interactableData.OnHoverExit -= OnHoverExit;
            interactableData.OnClicked -= OnClicked;
            interactableData.OnInteractableStateChanged -= OnInteractableStateChanged;
        }

        private void OnHoverEnter(HoverEnterEventArgs args)
        {
            UpdateState();
        }


        private void OnHoverExit(HoverExitEventArgs args)
        {
            UpdateState();
        }

        private void OnClicked(ClickEventArgs args)
        {
            clickUntilTime = Time.time + CLICK_DURATION;
            UpdateState();
        }

        private void OnInteractableStateChanged(InteractableStateChangedEventArgs args)
        {
            UpdateState();
        }
    }
}

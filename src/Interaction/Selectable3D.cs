/*
 * Tracks which pointers hover an object and whether it accepts clicks. Raises an event for hover
 * enter, hover exit, click and each change of interactability. On enable it passes itself to every
 * IInteractableComponent on its GameObject. It then tells every IInteractionStateChangeListener
 * there to update, with initial set to true. On disable it only asks the components to clear.
 * Components added while it is enabled get no setup until it is enabled again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Meldator.Interaction
{
    /// <summary>
    /// An object that pointers hover and click; the components on its GameObject follow it through
    /// its events.
    /// </summary>
    public class Selectable3D : MonoBehaviour
    {
        public event Action<HoverEnterEventArgs> OnHoverEnter;
        public event Action<HoverExitEventArgs> OnHoverExit;
        public event Action<ClickEventArgs> OnClicked;
        public event Action<InteractableStateChangedEventArgs> OnInteractableStateChanged;

        [SerializeField]
        private bool isInteractable = true;
        /// <summary>
        /// A set, so a second HoverEnter from the same pointer counts once, and one HoverExit ends
        /// that pointer's hover.
        /// </summary>
        private readonly HashSet<int> hoveringPointerIds = new HashSet<int>();

        public bool IsInteractable
        {
            get { return isInteractable; }
            set
            {
                // Assigning the current value raises nothing.
                if (value != isInteractable)
                {
                    isInteractable = value;
                    OnInteractableStateChanged?.Invoke(new InteractableStateChangedEventArgs());
                }
            }
        }

        public bool IsHighlighted => hoveringPointerIds.Count > 0;

        private void OnEnable()
        {
            foreach (var component in GetComponents<IInteractableComponent>())
            {
                component.SetupInteractable(this);
            }
            foreach (var listener in GetComponents<IInteractionStateChangeListener>())
            {
                listener.OnInteractionStateChanged(true);
            }
        }

        private void OnDisable()
        {
            foreach (var component in GetComponents<IInteractableComponent>())
            {
                component.ClearInteractable(this);
            }
        }

        public void HoverEnter(PointerData pointer)
        {
            hoveringPointerIds.Add(pointer.pointerId);
            OnHoverEnter?.Invoke(new HoverEnterEventArgs { pointer = pointer });
        }

        public void HoverExit(PointerData pointer)
        {
            hoveringPointerIds.Remove(pointer.pointerId);
            OnHoverExit?.Invoke(new HoverExitEventArgs { pointer = pointer });
        }

        public void Click(PointerData pointer)
        {
            // Hover events fire either way, but a click on a non-interactable object raises
            // nothing.
            if (isInteractable)
            {
                OnClicked?.Invoke(new ClickEventArgs { pointer = pointer });
            }
        }
    }
}

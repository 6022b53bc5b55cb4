/*
 * Carries a pointer's id and current hit position into hover and click events. Declares the
 * interfaces through which Selectable3D hands itself to, and notifies, components on its
 * GameObject.
 */
using UnityEngine;

namespace Meldator.Interaction
{
    public class PointerData
    {
        public int pointerId;
        public PointerState currentState;
    }

    public struct PointerState
    {
        public Vector3 hitWorldPosition;
    }

    public class PointerEventArgs
    {
        public PointerData pointer;
    }

    public class HoverEnterEventArgs : PointerEventArgs { }
    public class HoverExitEventArgs : PointerEventArgs { }
    public class ClickEventArgs : PointerEventArgs { }

    public class InteractableStateChangedEventArgs { }

    public interface IInteractableComponent
    {
        void SetupInteractable(Selectable3D interactableData);
        void ClearInteractable(Selectable3D interactableData);
    }

    public interface IInteractionStateChangeListener
    {
        /// <summary>
        /// initial is true when the call comes as the Selectable3D is enabled.
        /// </summary>
        void OnInteractionStateChanged(bool initial);
    }
}

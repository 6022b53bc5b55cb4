/*
 * Sets an Image's sprite from a list of entries keyed by a state name and a substate. SetState
 * always reapplies. ApplyStateWithSubstate reapplies only when the substate changes or when
 * forced.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Image = UnityEngine.UI.Image;

namespace Meldator.Interactables.States
{
    public enum InteractableSubstate
    {
        Default,
        Hover,
        Active,
        Disabled
    }

    /// <summary>
    /// Gives the target the sprite of the entry that matches both the state name and the substate.
    /// </summary>
    public class SelectableStates : MonoBehaviour
    {
        [Serializable]
        public class Entry
        {
            public string state;
            public InteractableSubstate substate;
            public Sprite sprite;
        }

        public Image target;
        public List<Entry> entries = new List<Entry>();

        private string state = "Default";
        private InteractableSubstate substate;

        public void SetState(string state)
        {
            this.state = state;
            Apply();
        }

        public void ApplyStateWithSubstate(InteractableSubstate substate, bool forceChange)
        {
            if (substate != this.substate || forceChange)
            {
                this.substate = substate;
                Apply();
            }
        }

        private void Apply()
        {
            // The first entry that matches both keys wins, with names compared case-sensitively.
            // With no match the current sprite stays: for example, state "Selected" with substate
            // Hover keeps whatever was shown.
            var entry = entries.Find(e => e.state == state && e.substate == substate);
            if (entry != null)
            {
                target.sprite = entry.sprite;
            }
        }
    }
}

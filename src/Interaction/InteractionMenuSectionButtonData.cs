/*
 * Fills a menu section button with its localized label and optional icon, sends its click to the
 * base class handler, and switches its visual state when its selection changes.
 */
using Meldator.Menus;
using TMPro;
using UnityEngine;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;

namespace Meldator.Interaction
{
    public class InteractionMenuSectionButtonData : MenuSectionButtonData
    {
        public TextMeshProUGUI label;
        public Button button;
        public Interactables.States.SelectableStates buttonStateData;
        public Image icon;

        public override void Setup(IMenuSectionInfo info)
        {
            base.Setup(info);

            label.text = info.LocalizedText;

            // The icon is optional. When present, it is shown only if the section supplies a
            // sprite, and hidden otherwise.
            if (icon)
            {
                if (info.HasIconSprite)
                {
                    icon.sprite = info.IconSprite;
                    icon.enabled = true;
                }
                else
                {
                    icon.enabled = false;
                }
            }

            // Each Setup call adds one more listener to onClick.
            button.onClick.AddListener(base.OnClicked);
        }

        public override void SetSelected(bool isSelected)
        {
            // A selected button gets the "Selected" state and any other the "Default" state.
            buttonStateData.SetState(isSelected ? "Selected" : "Default");
        }
    }
}

/*
 * Describes a menu section by its text and an optional icon. Gives section buttons a base that
 * stores that description and raises Clicked with the button itself from OnClicked. The selected
 * look is left to subclasses.
 */
using System;
using UnityEngine;

namespace Meldator.Menus
{
    public interface IMenuSectionInfo
    {
        string LocalizedText { get; }
        bool HasIconSprite { get; }
        Sprite IconSprite { get; }
    }

    [Serializable]
    public class MenuSectionInfo : IMenuSectionInfo
    {
        public string text;
        public Sprite icon;

        public string LocalizedText => text;
        public bool HasIconSprite => icon;
        public Sprite IconSprite => icon;
    }

    /// <summary>
    /// A menu's button for one section; the menu hears Clicked and selects the button.
    /// </summary>
    public abstract class MenuSectionButtonData : MonoBehaviour
    {
        public event Action<MenuSectionButtonData> Clicked;

        public IMenuSectionInfo Info { get; private set; }

        /// <summary>
        /// Info's setter is private, so an override must call this method to keep Info current.
        /// </summary>
        public virtual void Setup(IMenuSectionInfo info) => Info = info;

        public void OnClicked() => Clicked?.Invoke(this);

        public abstract void SetSelected(bool isSelected);
    }
}

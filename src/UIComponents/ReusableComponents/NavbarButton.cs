/*
 * Runs one navigation-bar button: a click tells the parent panel which panel to show and then
 * raises a static event, hover fades a highlight to half alpha, and UpdateSelectedDisplay
 * recolours text and icon and holds the highlight at full alpha. A static filter shared by all
 * buttons can block clicks and hover.
 */
using DG.Tweening;
using UIComponents.MenuPanels;
using UnityEngine;
using UnityEngine.UI;

namespace UIComponents.ReusableComponents
{
    public class NavbarButton : MonoBehaviour
    {
        public UIPanel RelatedPanel;
        public UIPanel ParentPanel;
        public Graphic Text;
        public Image Icon;
        public Image Highlight;
        public Color BaseColor;
        public Color HighlightColor;

        public delegate void OnClickDelegate();

        public static OnClickDelegate OnClickEvent;

        /// <summary>
        /// Shared by every NavbarButton, and each instance's Awake resets it to AllowAll, so a
        /// custom filter has to be assigned after the buttons have awoken.
        /// </summary>
        public static System.Func<GameObject, bool> ClickCheck { get; set; } //delegate isn't serializable in the inspector, so it'll be set dynamically

        private bool _selected;

        void Awake()
        {
            ClickCheck = AllowAll;
        }

        private bool AllowAll(GameObject obj)
        {
            return true;
        }

        public void OnClick()
        {
            if (!ClickCheck(gameObject) || ParentPanel == null)
                return;
            ParentPanel.OnNavButtonClicked(RelatedPanel);
            OnClickEvent?.Invoke();
        }

        public void OnHover()
        {
            // While selected, the highlight stays at the full alpha set by UpdateSelectedDisplay
            // instead of moving to the 0.5 hover level.
            if (_selected || !ClickCheck(gameObject))
                return;
            Highlight.DOKill();
            Highlight.DOFade(0.5f, 0.1f);
        }

        public void OnUnHover()
        {
            if (_selected || !ClickCheck(gameObject))
                return;
            Highlight.DOKill();
            Highlight.DOFade(0, 0.1f);
        }

        public void UpdateSelectedDisplay(bool selected)
        {
            _selected = selected;
            // The icon is optional, so it is recoloured only when assigned.
            if (Icon)
            {
                Icon.DOKill();
                Icon.DOColor(_selected ? HighlightColor : BaseColor, 0.2f);
            }
            Text.DOKill();
            Text.DOColor(_selected ? HighlightColor : BaseColor, 0.2f);
            Highlight.DOKill();
            Highlight.DOFade(_selected ? 1 : 0, 0.1f);
        }
    }
}

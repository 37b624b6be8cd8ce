/*
 * Marks only the buttons whose RelatedPanel is the chosen panel as selected and closes every other
 * related panel that is open. It then opens the chosen panel unless it is already open.
 */
using UIComponents.ReusableComponents;

namespace UIComponents.MenuPanels
{
    /// <summary>
    /// Menu panel whose navbar buttons switch between its sub-panels.
    /// </summary>
    public class UIPanel : Popup
    {
        public NavbarButton[] NavbarButtons;

        public void OnNavButtonClicked(UIPanel panel)
        {
            foreach (NavbarButton button in NavbarButtons)
            {
                button.UpdateSelectedDisplay(button.RelatedPanel == panel);
                if (button.RelatedPanel != panel && button.RelatedPanel._opened)
                    button.RelatedPanel.Close();
            }
            if (!panel._opened)
                panel.Open();
        }
    }
}

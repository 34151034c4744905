using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Represents the "Panels" MenuItem.
    /// This menu item is enabled when it has no items or when any of its 
    /// items is not a panel that is either floating or anonymous.
    /// </summary>
    internal class PanelsMenuItem : MenuItem
    {
        /// <summary>
        /// The enabled state is recomputed each time the item becomes visible, so it reflects the
        /// panels listed at that moment rather than when the item was built.
        /// </summary>
        public PanelsMenuItem()
        {
            IsVisibleChanged += new DependencyPropertyChangedEventHandler(PanelsMenuItem_IsVisibleChanged);
        }

        private void PanelsMenuItem_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                bool isEnabled = true;

                // With no items isEnabled stays true, so an empty menu item is enabled.
                if (this.Items.Count > 0)
                {
                    isEnabled = false;
                    foreach (object item in this.Items)
                    {
                        RibbonPanel ribbonPanel = item as RibbonPanel;
                        // Any item that is not a panel, or a panel that is neither floating nor
                        // anonymous, enables the menu item; only a list made entirely of floating
                        // or anonymous panels disables it.
                        if (ribbonPanel == null || !ribbonPanel.IsFloating && !ribbonPanel.IsAnonymous)
                        {
                            isEnabled = true;
                            break;
                        }
                    }
                }
                // Hiding the item leaves IsEnabled unchanged; it is only updated on becoming
                // visible.
                this.IsEnabled = isEnabled;
            }
        }                
    }
}

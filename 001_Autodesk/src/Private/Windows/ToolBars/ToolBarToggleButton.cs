/*
 * Passes this toggle's check and uncheck to the IRibbonPopup in its DataContext, opening the popup
 * on check and closing it on uncheck; the base handler always runs first.
 */
using System.Windows;
using Autodesk.Windows;

namespace Autodesk.Private.Windows.ToolBars
{
    internal class ToolBarToggleButton : KeyboardActivatableToggleButton
    {
        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);

            IRibbonPopup popup = DataContext as IRibbonPopup;
            if (popup == null) return;

            // IsChecked is a nullable bool, so only an explicit true opens the popup.
            if (IsChecked == true)
                popup.OnOpened(e);
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);

            IRibbonPopup popup = DataContext as IRibbonPopup;
            if (popup == null) return;

            popup.OnClosed(e);
        }
    }
}

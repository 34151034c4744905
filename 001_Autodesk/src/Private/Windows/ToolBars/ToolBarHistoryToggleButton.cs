using System.Windows;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Private.Windows.ToolBars
{
    // We need this to get at the opened/closed events that IRibbonPopup defines
    // The proper destination for these would of course be
    // the real List button popup, but as the closed event
    // we need is fired as part of the real List button popup's
    // closed event, but before the actual closing happens, we can't
    // easily relocate those to ToolBarHistoryButtonList. Thus, this
    // workaround
    internal class ToolBarHistoryToggleButton : MenuToggleButton
    {
        /// <summary>
        /// Whenever the toggle is checked, we need to raise the dropdown opening
        /// event on our associated tool bar history button.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnChecked(RoutedEventArgs e)
        {
            // Opening is reported before the base checked handling runs, so listeners hear of it
            // before the drop-down actually opens.
            ToolBarHistoryButton button = DataContext as ToolBarHistoryButton;
            // A data context that is not a history button means no opening event is raised, but
            // the toggle still checks normally.
            if (button != null)
            {
                button.RaiseDropDownOpening();
            }

            // call base class
            base.OnChecked(e);
        }
    }
}

using System;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Private.Windows.ToolBars
{
    // We need this to get at the opened/closed events
    // The proper destination for these would of course be
    // the real List button popup, but as the closed event
    // we need is fired as part of the real List button popup's
    // closed event, but before the actual closing happens, we can't
    // easily relocate those to ToolBarHistoryButtonList. Thus, this workaround
    internal class ToolBarHistoryButtonPopup : RibbonListButtonPopup
    {
        /// <summary>
        /// This method is invoked whenever the <see cref="Autodesk.Windows.IRibbonPopup"/> is closed.
        /// </summary>
        /// <param name="e">EventArgs for this event</param>
        protected override void OnClosed(EventArgs e)
        {
            // base class call at beginning
            base.OnClosed(e);

            // Closing is reported after the base close has run; when the data context is not a
            // history button, no event is raised.
            ToolBarHistoryButton button = DataContext as ToolBarHistoryButton;
            if (button != null)
            {
                button.RaiseDropDownClosed();
            }
        }
    }
}

using System;

namespace Autodesk.Windows.ToolBars
{
    /// <summary>
    /// A toolbar list button whose drop-down lists a history, such as the commands to undo; it
    /// tells the host when the drop-down opens, so the list can be filled, and when it closed.
    /// </summary>
    [PublicApi]
    public class ToolBarHistoryButton : RibbonListButton
    {
        /// <summary>
        /// Raised before the drop-down opens.
        /// </summary>
        [PublicApi]
        public event EventHandler DropDownOpening;

        /// <summary>
        /// Raised after the drop-down closed.
        /// </summary>
        [PublicApi]
        public event EventHandler DropDownClosed;

        internal void RaiseDropDownOpening()
        {
            EventHandler handler = DropDownOpening;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        internal void RaiseDropDownClosed()
        {
            EventHandler handler = DropDownClosed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}

using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// This is a dummy ribbon item that will be used to terminate a row in a sub panel.
    /// </summary>
    internal class RibbonSubPanelEnd : RibbonItem
    {
        /// <summary>
        /// Carries no state of its own; its presence in the item list is what ends the row.
        /// </summary>
        public RibbonSubPanelEnd()
            : base()
        {
        }
    }
}

using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// This is a dummy ribbon item that starts the items of a sub panel; a
    /// <see cref="RibbonSubPanelEnd"/> ends them.
    /// </summary>
    internal class RibbonSubPanelStart : RibbonItem
    {
        /// <summary>
        /// The sub panel whose items follow.
        /// </summary>
        public RibbonRowPanel RowPanel { get; set; }
    }
}

using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Which part of the ribbon is hidden to save room.
    /// </summary>
    [PublicApi]
    public enum RibbonAutoHideMode
    {
        /// <summary>
        /// Nothing is hidden.
        /// </summary>
        None,

        /// <summary>
        /// The panels are hidden; only the tab bar shows.
        /// </summary>
        HidePanelBar
    }
}

using Autodesk.Windows;

namespace Autodesk.Internal.Windows.ToolBars
{
    /// <summary>
    /// Where a toolbar opens its pop-ups (the overflow and the customize menu): below or above
    /// the bar.
    /// </summary>
    [PublicApi]
    public enum ToolBarPopupPlacementMode
    {
        /// <summary>
        /// Below the bar, the default of a toolbar.
        /// </summary>
        Bottom,

        /// <summary>
        /// Above the bar, as a status bar at the foot of a window needs.
        /// </summary>
        Top
    }
}

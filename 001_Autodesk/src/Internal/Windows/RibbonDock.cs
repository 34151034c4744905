using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Where the ribbon is docked in the host window.
    /// </summary>
    [PublicApi]
    public enum RibbonDock
    {
        /// <summary>
        /// Along the top edge; the tabs run above the panels.
        /// </summary>
        Top,

        /// <summary>
        /// Along the left edge.
        /// </summary>
        Left,

        /// <summary>
        /// Along the right edge.
        /// </summary>
        Right,

        /// <summary>
        /// In a window of its own.
        /// </summary>
        Floating
    }
}

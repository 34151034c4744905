using Autodesk.Windows;

namespace Autodesk.Internal.Windows.ToolBars
{
    /// <summary>
    /// The toolbar themes the library offers.
    /// </summary>
    [InternalUseOnly]
    public static class ToolBarThemes
    {
        private static readonly ToolBarTheme mDarkQuickAccessToolBar = new ToolBarTheme();

        /// <summary>
        /// The theme of the quick access toolbar over a dark ribbon.
        /// </summary>
        [InternalUseOnly]
        public static ToolBarTheme DarkQuickAccessToolBar
        {
            get { return mDarkQuickAccessToolBar; }
        }
    }
}

/*
 * Extends the toolbar action button with one collapsed flag, kept in a plain field.
 */
namespace Autodesk.Internal.InfoCenter
{
    // Action button with bool flag for collapsed state.

    class InfoCenterActionButton : Autodesk.Windows.ToolBars.ToolBarActionButton
    {
        /// <summary>
        /// The argument defaults to false, so calling with no argument gives an ordinary,
        /// non-collapsed button.
        /// </summary>
        public InfoCenterActionButton(bool isCollapsed = false)
        {
            IsCollapsedButton = isCollapsed;
        }

        public bool IsCollapsedButton
        {
            get { return mIsCollapsedButton; }
            set { mIsCollapsedButton = value; }
        }

        bool mIsCollapsedButton;
    }
}

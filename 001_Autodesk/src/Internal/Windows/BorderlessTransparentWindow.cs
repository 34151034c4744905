using System.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// A borderless, transparent top-level window that shows one element and follows the mouse
    /// without taking the focus, such as the image of an item being dragged.
    /// </summary>
    internal class BorderlessTransparentWindow : Window
    {
        #region Constructor
        public BorderlessTransparentWindow(UIElement content)
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = null;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            ShowActivated = false;
            Topmost = true;
            SizeToContent = SizeToContent.WidthAndHeight;
            Content = content;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the point of the content that stays under the mouse.
        /// </summary>
        public Point Offset { get; set; }
        #endregion

        #region Public interface
        /// <summary>
        /// Moves the window so that <see cref="Offset"/> lies at the given screen point, in
        /// device-independent units.
        /// </summary>
        public void UpdatePosition(double x, double y)
        {
            Left = x - Offset.X;
            Top = y - Offset.Y;
        }
        #endregion
    }
}

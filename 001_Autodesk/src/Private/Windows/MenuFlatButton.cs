using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// A flat button that opens its context menu below itself when the left button is released
    /// on it.
    /// </summary>
    [PrivateUseOnly]
    public class MenuFlatButton : Button
    {
        /// <summary>
        /// Opens the context menu below the button.
        /// </summary>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);
            if (ContextMenu == null || e.ChangedButton != MouseButton.Left)
                return;

            ContextMenu.PlacementTarget = this;
            ContextMenu.Placement = PlacementMode.Bottom;
            ContextMenu.IsOpen = true;
            e.Handled = true;
        }
    }
}

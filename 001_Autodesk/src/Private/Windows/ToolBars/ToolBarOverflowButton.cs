/*
 * A presenter for the toolbar overflow button that closes the overflow when Escape is pressed,
 * provided its templated parent is a ToolBarControl.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Windows;

namespace Autodesk.Private.Windows.ToolBars
{
    [PrivateUseOnly]
    public class ToolBarOverflowButton : ContentPresenter
    {
        #region Event Handlers

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Key == Key.Escape)
            {
                ToolBarControl toolBarControl = TemplatedParent as ToolBarControl;
                if (toolBarControl != null)
                    toolBarControl.IsOverflowOpen = false;
            }
        }

        #endregion
    }
}

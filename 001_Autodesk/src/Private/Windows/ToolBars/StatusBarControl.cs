/*
 * A toolbar control that applies the RibbonItemStyle named StatusBarItemStyle to itself when it is
 * constructed.
 */
using System.Windows;
using Autodesk.Internal.Windows;
using Autodesk.Windows;

namespace Autodesk.Private.Windows.ToolBars
{
    [PrivateUseOnly]
    public class StatusBarControl : ToolBarControl
    {
        public StatusBarControl()
        {
            RibbonItemStyle.Apply(this, "StatusBarItemStyle");
        }
    }
}

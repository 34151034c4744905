using System;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The drop-down of a list button. A toggle button that has it as its DataContext opens and
    /// closes it through IRibbonPopup.
    /// </summary>
    internal class RibbonListButtonPopup : MenuPopup, IRibbonPopup
    {
        void IRibbonPopup.OnOpened(EventArgs e)
        {
            RibbonUtil.UnreferencedParameter(e);
            IsOpen = true;
        }

        void IRibbonPopup.OnClosed(EventArgs e)
        {
            RibbonUtil.UnreferencedParameter(e);
            IsOpen = false;
        }
    }
}

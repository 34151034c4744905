/*
 * Wraps WPF content in a Win32 window source and installs a static message hook at construction.
 * The hook answers one message itself and lets every other message pass to default processing.
 */
using System;
using System.Windows.Interop;
using Autodesk.Windows;

namespace Autodesk.Private.Windows.ToolBars
{
    /// <summary>
    /// HwndSource that answers WM_GETDLGCODE with DLGC_WANTALLKEYS so the
    /// hosted toolbar receives all keyboard input.
    /// </summary>
    [PrivateUseOnly]
    public class ToolBarHwndSource : HwndSource
    {
        private const int WM_GETDLGCODE = 0x0087;
        private const int DLGC_WANTALLKEYS = 0x0004;

        #region Constructor

        public ToolBarHwndSource(HwndSourceParameters srcParams) : base(srcParams)
        {
            AddHook(HwndHook);
        }

        #endregion  

        #region Private Methods

        /// <summary>
        /// Setting handled stops later hooks and default handling for this message. For any other
        /// message, handled is left as it came in and the IntPtr.Zero return is ignored.
        /// </summary>
        static IntPtr HwndHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // The parameters are required by the HwndSourceHook signature but are not used here.
            RibbonUtil.UnreferencedParameter(hwnd);
            RibbonUtil.UnreferencedParameter(wParam);
            RibbonUtil.UnreferencedParameter(lParam);
            
            if (WM_GETDLGCODE == msg)
            {
                handled = true;
                return new IntPtr(DLGC_WANTALLKEYS);
            }

            return IntPtr.Zero;
        }
        #endregion  
    }
}

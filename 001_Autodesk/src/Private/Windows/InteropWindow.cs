/*
 * A WPF window that, once loaded, hooks its native window procedure to claim all keys on
 * WM_GETDLGCODE, and turns on keyboard interop so it works modelessly beside Windows Forms.
 */
using System;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Interop;

using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    [PrivateUseOnly]
    public class InteropWindow : Window
    {
        const int WM_GETDLGCODE = 0x0087;
        const int DLGC_WANTALLKEYS = 0x0004;

        public InteropWindow()
        {
            Loaded += InteropWindow_Loaded;
        }

        void InteropWindow_Loaded(object sender, RoutedEventArgs e)
        {
            WindowInteropHelper helper = new WindowInteropHelper(this);

            // The native handle exists only after the window is created, which is why the hook is
            // added on Loaded and not in the constructor.
            if (helper != null && helper.Handle != IntPtr.Zero)
            {
                HwndSource source = HwndSource.FromHwnd(helper.Handle);
                if (source != null)
                {
                    source.AddHook(InteropWindowProcHook);
                }
            }

            ElementHost.EnableModelessKeyboardInterop(this);
        }

        IntPtr InteropWindowProcHook(System.IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            // Ask to receive all keyboard input
            if (msg == WM_GETDLGCODE)
            {
                handled = true;
                return new IntPtr(DLGC_WANTALLKEYS);
            }
            // For other messages, handled stays false, so default processing goes on.
            return IntPtr.Zero;
        }
    }
}

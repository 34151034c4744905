using System;
using System.Runtime.InteropServices;

namespace Autodesk.Windows
{
    /// <summary>
    /// The Win32 hooks, messages, cursor and DPI calls that the ribbon uses.
    /// </summary>
    internal static class NativeMethods
    {
        #region Delegates
        /// <summary>
        /// A hook procedure as SetWindowsHookEx calls it.
        /// </summary>
        internal delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);
        #endregion

        #region Enums
        internal enum HookType
        {
            WH_MOUSE_LL = 14,
        }

        internal enum MouseMessages
        {
            WM_MOUSEMOVE = 0x0200,
            WM_LBUTTONDOWN = 0x0201,
            WM_LBUTTONUP = 0x0202,
        }

        internal enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117,
        }
        #endregion

        #region Structs
        [StructLayout(LayoutKind.Sequential)]
        internal struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// A message as a WH_CALLWNDPROC hook receives it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct CWPSTRUCT
        {
            public IntPtr lParam;
            public IntPtr wParam;
            public uint message;
            public IntPtr hwnd;
        }

        /// <summary>
        /// A mouse event as a WH_MOUSE hook receives it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct MOUSEHOOKSTRUCT
        {
            public POINT pt;
            public IntPtr hwnd;
            public uint wHitTestCode;
            public IntPtr dwExtraInfo;
        }

        /// <summary>
        /// A mouse event as a WH_MOUSE_LL hook receives it; pt is in physical screen pixels.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct MSLLHOOKSTRUCT
        {
            public POINT pt;
            public uint mouseData;
            public uint flags;
            public uint time;
            public IntPtr dwExtraInfo;
        }
        #endregion

        #region Methods
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern IntPtr SetWindowsHookEx(HookType idHook, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        internal static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr GetModuleHandle(string lpModuleName);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetCursorPos(out POINT lpPoint);

        [DllImport("gdi32.dll")]
        internal static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// The system DPI over 96: 1.0 at 100 %, 1.5 at 150 %.
        /// </summary>
        internal static double GetDpiScale()
        {
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiY / 96.0;
            }
        }
        #endregion
    }
}

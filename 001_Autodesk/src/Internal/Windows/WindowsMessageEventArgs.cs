/*
 * Carries one window message's handle, code and two parameters to event handlers, along with a
 * success flag that handlers can raise but never clear.
 */
using System;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    [InternalUseOnly]
    /// <summary>
    /// Event object for handling the windows 
    /// </summary>
    internal class WindowsMessageEventArgs : EventArgs
    {
        public NativeMethods.CWPSTRUCT Parameters { get; set; }

        private bool mbIsSuccess;
        public bool IsSuccess
        {
            get
            {
                return mbIsSuccess;
            }
            set
            {
                // The OR-assignment makes the flag sticky: once any handler sets true, a later
                // false leaves it true.
                mbIsSuccess |= value;
            }
        }

        public WindowsMessageEventArgs(uint message, IntPtr wParam, IntPtr lParam, IntPtr hwnd)
            : base()
        {
            Parameters = new NativeMethods.CWPSTRUCT()
            {
                lParam = lParam,
                wParam = wParam,
                message = message,
                hwnd = hwnd
            };
        }
    }
}

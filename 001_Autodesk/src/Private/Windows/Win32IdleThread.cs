using System;
using System.Security.Permissions;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Base event data for a hook callback; it keeps the hook code and wParam exactly as passed to
    /// the constructor and exposes them read-only.
    /// </summary>
    internal class HookEventArgs : EventArgs
    {
        private Int32 mHookCode;
        private IntPtr mwParam;
        public int HookCode
        {
            get { return this.mHookCode; }
        }
        public IntPtr wParam
        {
            get { return this.mwParam; }
        }

        public HookEventArgs(int hookCode, IntPtr wParam)
        {
            this.mHookCode = hookCode;
            this.mwParam = wParam;
        }
    }


    /// <summary>
    /// Adds the CWPSTRUCT to the base data; because the struct is a value type, the constructor
    /// stores a copy, so later changes to the caller's variable are not seen here.
    /// </summary>
    internal class CallWindowProcHookEventArgs : HookEventArgs
    {
        private Autodesk.Windows.NativeMethods.CWPSTRUCT mcwpStruct;

        public Autodesk.Windows.NativeMethods.CWPSTRUCT CwpStruct
        {
            get { return this.mcwpStruct; }
        }

        public CallWindowProcHookEventArgs(int hookCode, IntPtr wParam, Autodesk.Windows.NativeMethods.CWPSTRUCT cwpStruct)
            : base(hookCode, wParam)
        {
            this.mcwpStruct = cwpStruct;
        }
    }

    /// <summary>
    /// The mouse counterpart of the class above, storing a copy of the MOUSEHOOKSTRUCT alongside
    /// the hook code and wParam.
    /// </summary>
    internal class MouseProcHookEventArgs : HookEventArgs
    {
        private Autodesk.Windows.NativeMethods.MOUSEHOOKSTRUCT mMouseStruct;

        public Autodesk.Windows.NativeMethods.MOUSEHOOKSTRUCT MouseStruct
        {
            get { return this.mMouseStruct; }
        }

        public MouseProcHookEventArgs(int hookCode, IntPtr wParam, Autodesk.Windows.NativeMethods.MOUSEHOOKSTRUCT mouseStruct)
            : base(hookCode, wParam)
        {
            this.mMouseStruct = mouseStruct;
        }
    }

    /// <summary>
    /// Installs a Win32 hook that calls the given procedure, and removes it again. The delegate is
    /// kept here while the hook is installed, so the collector does not free it under Windows.
    /// </summary>
    internal class MouseProcHook
    {
        private Autodesk.Windows.NativeMethods.HookProc mCallback;
        private Autodesk.Windows.NativeMethods.HookType mHookType;
        /// <summary>
        /// Zero means no hook is installed; Install and Uninstall both test this handle, so either
        /// can be called repeatedly without effect.
        /// </summary>
        private IntPtr mhHook = IntPtr.Zero;

        public MouseProcHook(Autodesk.Windows.NativeMethods.HookProc callback, Autodesk.Windows.NativeMethods.HookType hookType)
        {
            this.mCallback = callback;
            this.mHookType = hookType;
        }

        /// <summary>
        /// Installs the hook for all threads of the desktop; a second call does nothing.
        /// </summary>
        public void Install()
        {
            if (this.mhHook == IntPtr.Zero)
            {
                // GetModuleHandle(null) yields the handle of this process's executable module. If
                // SetWindowsHookEx fails it returns a null handle, so mhHook stays zero and a
                // later Install call tries again.
                this.mhHook = Autodesk.Windows.NativeMethods.SetWindowsHookEx(this.mHookType, this.mCallback, Autodesk.Windows.NativeMethods.GetModuleHandle(null), 0);
            }
        }

        public void Uninstall()
        {
            if (this.mhHook != IntPtr.Zero)
            {
                Autodesk.Windows.NativeMethods.UnhookWindowsHookEx(this.mhHook);
                // Clearing the handle lets Install hook again later, and makes a second Uninstall
                // skip the native call.
                this.mhHook = IntPtr.Zero;
            }
        }
    }
}

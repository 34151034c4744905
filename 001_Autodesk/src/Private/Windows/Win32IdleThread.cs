using System;
using System.Security.Permissions;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Base event data for hook notifications. Both values are set only in the constructor and have
    /// no setters, so one handler cannot change what later handlers read.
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


    internal class CallWindowProcHookEventArgs : HookEventArgs
    {
        private Autodesk.Windows.NativeMethods.CWPSTRUCT mcwpStruct;

        public Autodesk.Windows.NativeMethods.CWPSTRUCT CwpStruct
        {
            get { return this.mcwpStruct; }
        }

        /// <summary>
        /// The hook code and wParam go unchanged to the base record, and only the message details
        /// are kept here.
        /// </summary>
        public CallWindowProcHookEventArgs(int hookCode, IntPtr wParam, Autodesk.Windows.NativeMethods.CWPSTRUCT cwpStruct)
            : base(hookCode, wParam)
        {
            this.mcwpStruct = cwpStruct;
        }
    }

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
}

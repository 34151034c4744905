/*
 * Declares the COM event contract the viewer calls late-bound through IDispatch::Invoke, so each
 * event is matched by its DispId rather than by name or vtable order. All four events pass the
 * plot instance as an IDispatch object and a page descriptor marshaled from a BSTR.
 */
namespace DwfComApi
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A dispatch interface: the viewer raises these events through IDispatch::Invoke by DispId.
    /// </summary>
    [ComImport, Guid("B719F3CC-3718-422D-9D5E-C6579ED318E5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IMarkupEvents
    {
        /// <summary>
        /// The viewer raises events by these ids 1 to 4, so renumbering one sends that event to a
        /// different method.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnMarkupCreated([In, MarshalAs(UnmanagedType.IDispatch)] object pEPlotInstance, [In, MarshalAs(UnmanagedType.BStr)] string bstrPageDescriptor);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnDeletingMarkup([In, MarshalAs(UnmanagedType.IDispatch)] object pEPlotInstance, [In, MarshalAs(UnmanagedType.BStr)] string bstrPageDescriptor);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnMarkupModified([In, MarshalAs(UnmanagedType.IDispatch)] object pEPlotInstance, [In, MarshalAs(UnmanagedType.BStr)] string bstrPageDescriptor);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnMarkupSelected([In, MarshalAs(UnmanagedType.IDispatch)] object pEPlotInstance, [In, MarshalAs(UnmanagedType.BStr)] string bstrPageDescriptor);
    }
}

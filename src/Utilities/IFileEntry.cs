/*
 * Declares a COM dual interface for one file entry. It reports path, name, properties, dates, size
 * and status. Through it callers also reach sub-items, child collections and the parent links, and
 * can write text at a set position.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [DefaultMember("Path")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("9C86F320-DEE3-4DD1-B972-A303F26B061E")]
    internal interface IFileEntry
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string Path();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name();
        /// <summary>
        /// The PropertyBag result has no MarshalAs attribute, so its default interop marshaling
        /// applies.
        /// </summary>
        PropertyBag Properties();
        bool IsEnabled();
        void IsEnabled(bool p0);
        [return: MarshalAs(UnmanagedType.Interface)]
        IItemInfo GetSubItem([In][MarshalAs(UnmanagedType.Struct)] object p0);
        /// <summary>
        /// CreateItem takes a VARIANT key, two integers and a BSTR string, and returns the new item
        /// as an IItemInfo interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IItemInfo CreateItem([In][MarshalAs(UnmanagedType.Struct)] object p0, [In] int p1, [In] int p2, [In][MarshalAs(UnmanagedType.BStr)] string p3);
        [return: MarshalAs(UnmanagedType.Interface)]
        IFileCollection GetChild([In] int p0);
        /// <summary>
        /// The created and modified dates cross as COM DATE values, which the runtime converts to
        /// DateTime.
        /// </summary>
        DateTime CreatedDate();
        int Size();
        int Status();
        DateTime ModifiedDate();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRecordLinks Parent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Description();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescriptionAt([In] int p0);
        /// <summary>
        /// Write and SetPosition are separate calls, so any position they share lives in the
        /// unmanaged object between them.
        /// </summary>
        void Write([In][MarshalAs(UnmanagedType.BStr)] string p0, [In] int p1);
        void SetPosition([In] int p0);
        /// <summary>
        /// This method is declared InternalCall and carries an explicit DispId and type-library
        /// function flags. p2 and p3 are passed by reference both in and out, so the callee can
        /// change them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743825)]
        [TypeLibFunc(65)]
        void GetRunTimes([In] ref RunTimeValue p0, [In] ref RunTimeValue p1, [Out][In] ref uint p2, [Out][In] ref IntPtr p3);
    }
}

/*
 * Declares a COM dual interface for an item. It reads the item's name, comment, location,
 * attributes, tag and revision, and has Close and Flush calls.
 */
using System.Reflection;
using System.Runtime.InteropServices;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [DefaultMember("InstanceGuid")]
    [Guid("653758FB-7B9A-4F1E-A471-BEEB8E9B834E")]
    internal interface IItemInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DisplayName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Comment();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Location();
        PropertyBag Attributes();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Tag();
        /// <summary>
        /// Close and Flush take and return nothing, so any failure reaches the caller only as the
        /// COM error that the runtime turns into an exception.
        /// </summary>
        void Close();
        void Flush();
        uint Revision();
    }
}

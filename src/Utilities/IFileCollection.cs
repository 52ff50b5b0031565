/*
 * Declares a COM collection of IItemInfo objects. Its Count, Item and GetEnumerator slots follow
 * the same pattern as the entry collection.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [DefaultMember("Item")]
    [Guid("6A67614B-6828-4FEC-AA54-6D52E8F1F2DB")]
    internal interface IFileCollection : IEnumerable
    {
        int Count();
        [return: MarshalAs(UnmanagedType.Interface)] IItemInfo Item([MarshalAs(UnmanagedType.Struct)] object p0);
        /// <summary>
        /// GetEnumerator is redeclared with new so that it takes its own slot after Item. A foreach
        /// over the collection goes through that slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] new IEnumerator GetEnumerator();
    }
}

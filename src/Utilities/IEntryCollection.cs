/*
 * Declares a COM collection of IFileEntry objects, with a count, a lookup and an enumerator. Item
 * is the default member, so late-bound callers can index the collection directly.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [DefaultMember("Item")]
    [Guid("86627EB4-42A7-41E4-A4D9-AC33A72F2D52")]
    internal interface IEntryCollection : IEnumerable
    {
        int Count();
        /// <summary>
        /// The key crosses as a VARIANT, so any value that fits one can be passed to the unmanaged
        /// lookup.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IFileEntry Item([MarshalAs(UnmanagedType.Struct)] object p0);
        [return: MarshalAs(UnmanagedType.Interface)] new IEnumerator GetEnumerator();
    }
}

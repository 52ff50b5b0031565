/*
 * Declares a COM list of strings with a reference value, a count, an indexed getter that is the
 * default member, and Add for appending.
 */
using System.Reflection;
using System.Runtime.InteropServices;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [DefaultMember("Item")]
    [Guid("248919AE-E345-4A6D-8AEB-E0D3165C904E")]
    internal interface IIndexedStrings
    {
        ItemReference Reference();
        void Reference([In] ItemReference p0);
        int Count();
        /// <summary>
        /// The integer index goes straight to the unmanaged getter, which decides the valid range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Item([In] int p0);
        void Add([In][MarshalAs(UnmanagedType.BStr)] string p0);
    }
}

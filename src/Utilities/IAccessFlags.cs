/*
 * Declares a COM dual interface whose getter and setter pairs read and write a caption, a hint,
 * and locked and read-only flags on an unmanaged object found by its Guid.
 */
using System.Runtime.InteropServices;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("84594461-0053-4342-A8FD-088FABF11F32")]
    internal interface IAccessFlags
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string Caption();
        void Caption([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Hint();
        void Hint([In][MarshalAs(UnmanagedType.BStr)] string p0);
        /// <summary>
        /// A bool in a COM interop signature crosses as VARIANT_BOOL by default.
        /// </summary>
        bool IsLocked();
        void IsLocked([In] bool p0);
        bool IsReadOnly();
        void IsReadOnly([In] bool p0);
    }
}

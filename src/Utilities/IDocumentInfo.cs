/*
 * Declares a COM dual interface for a document's descriptive text: Title, Subject, Author and
 * Category, each as a getter and setter pair. Format is read-only and returns the NodeKind type
 * through the DocumentFormat alias.
 */
using System.Runtime.InteropServices;
using DocumentFormat = Utilities.NodeKind;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("4C3D624D-FD6B-49A3-B9B7-09CB3CD3F047")]
    internal interface IDocumentInfo : IPropertyBase
    {
        /// <summary>
        /// The runtime binds these methods to vtable slots in declaration order, so inserting or
        /// moving one shifts every later slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Title();
        void Title([In][MarshalAs(UnmanagedType.BStr)] string p0);
        /// <summary>
        /// Format has no setter in this interface, so callers can only read it.
        /// </summary>
        DocumentFormat Format();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Subject();
        void Subject([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Author();
        void Author([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Category();
        void Category([In][MarshalAs(UnmanagedType.BStr)] string p0);
    }
}

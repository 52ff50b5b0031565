/*
 * Declares a COM dual interface for document metadata. Its leading members, Options through
 * IsDraft, match the layout interface in name, type and order. After them come Version and Owner
 * as string pairs, in place of the layout's grid, zoom, hidden and watermark members.
 */
using System.Runtime.InteropServices;
using ConfigDefaults = Utilities.Defaults;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("72DADE38-FAE4-4B3E-BAF4-5D009AF02B1C")]
    internal interface IDocumentMetadata : IItemBase
    {
        /// <summary>
        /// Options has no setter here, so callers can only read the aliased Defaults value.
        /// </summary>
        ConfigDefaults Options();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Title();
        void Title([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISettingsBlock Settings();
        void Settings([In][MarshalAs(UnmanagedType.Interface)] ISettingsBlock p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Note();
        void Note([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Subtitle();
        void Subtitle([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Footer();
        void Footer([In] [MarshalAs(UnmanagedType.BStr)] string p0);
        bool IsPrinted();
        void IsDraft([In] bool p0);
        /// <summary>
        /// Version crosses as a BSTR like the other text fields, so callers get no numeric form of
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Version();
        void Version([In] [MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Owner();
        void Owner([In][MarshalAs(UnmanagedType.BStr)] string p0);
    }
}

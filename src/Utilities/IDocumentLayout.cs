/*
 * Declares a COM dual interface over a document's layout: options of the aliased Defaults type,
 * several text fields, a nested ISettingsBlock, and grid and zoom numbers. Each property is a pair
 * of overloads with the same name, a getter that returns the value and a void setter that takes
 * it. The pairs fill consecutive vtable slots in the order written.
 */
using System.Runtime.InteropServices;
using ConfigDefaults = Utilities.Defaults;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("77D025A3-90FA-43AA-B52E-CDA5499B946A")]
    internal interface IDocumentLayout : IItemBase
    {
        ConfigDefaults Options();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Title();
        void Title([In][MarshalAs(UnmanagedType.BStr)] string p0);
        /// <summary>
        /// The settings block crosses as a COM interface pointer, so callers receive a
        /// runtime-callable wrapper around the unmanaged object.
        /// </summary>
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
        void Footer([In][MarshalAs(UnmanagedType.BStr)] string p0);
        /// <summary>
        /// IsPrinted is only read and IsDraft only written here. They are two separate slots, not
        /// one property.
        /// </summary>
        bool IsPrinted();
        void IsDraft([In] bool p0);
        /// <summary>
        /// Columns, Rows and Zoom are 16-bit values, so they must fit in -32768 to 32767.
        /// </summary>
        short Columns();
        void Columns([In] short p0);
        short Rows();
        void Rows([In] short p0);
        short Zoom();
        void Zoom([In] short p0);
        bool IsHidden();
        void IsHidden([In] bool p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Watermark();
        void Watermark([In][MarshalAs(UnmanagedType.BStr)] string p0);
    }
}

/*
 * Declares a COM dual interface for a document view. It repeats the same leading members as the
 * layout and metadata interfaces, Options through IsDraft, in the same order. It then adds Caption
 * and Keywords string pairs and a Stream pair that passes an ItemStream value.
 */
using System.Runtime.InteropServices;
using ConfigDefaults = Utilities.Defaults;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("754DA71B-4385-4475-9DD9-598294FA3641")]
    internal interface IDocumentView : IItemBase
    {
        ConfigDefaults Options();
        [return: MarshalAs(UnmanagedType.BStr)]
        string Title();
        void Title([In][MarshalAs(UnmanagedType.BStr)] string p0);
        /// <summary>
        /// The view's settings are exchanged as an ISettingsBlock interface pointer, not as
        /// separate label or theme strings.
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
        void Footer([In] [MarshalAs(UnmanagedType.BStr)] string p0);
        bool IsPrinted();
        void IsDraft([In] bool p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Caption();
        void Caption([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Keywords();
        void Keywords([In][MarshalAs(UnmanagedType.BStr)] string p0);
        /// <summary>
        /// ItemStream has no MarshalAs attribute, so the interop marshaler's default rule for that
        /// type applies in both directions.
        /// </summary>
        ItemStream Stream();
        void Stream([In] ItemStream p0);
    }
}

/*
 * Declares a COM dual interface for a settings block. Label and Theme are string pairs and
 * IsVisible is a flag pair; the layout, metadata and view interfaces pass this block as their
 * Settings value.
 */
using System.Runtime.InteropServices;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("7FB9ACF1-26BE-400E-85B5-294B9C75DFD6")]
    internal interface ISettingsBlock
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string Label();
        void Label([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Theme();
        void Theme([In][MarshalAs(UnmanagedType.BStr)] string p0);
        bool IsVisible();
        void IsVisible([In] bool p0);
    }
}

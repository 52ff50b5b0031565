/*
 * Declares a COM dual interface for project details. Name, Summary, Tags and Remarks are string
 * getter and setter pairs, and Handle and Section are pairs that pass their own types.
 */
using System.Runtime.InteropServices;
namespace Utilities
{
    [ComImport]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("D98D51E5-C9B4-496A-A9C1-18980261CF0F")]
    internal interface IProjectInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string Name();
        void Name([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Summary();
        void Summary([In][MarshalAs(UnmanagedType.BStr)] string p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Tags();
        void Tags([In][MarshalAs(UnmanagedType.BStr)] string p0);
        /// <summary>
        /// ProjectHandle and ProjectSection have no MarshalAs attribute, so default interop
        /// marshaling applies to them.
        /// </summary>
        ProjectHandle Handle();
        void Handle([In] ProjectHandle p0);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Remarks();
        /// <summary>
        /// Every setter here returns void and takes its value with In, so the value flows only into
        /// the unmanaged object.
        /// </summary>
        void Remarks([In][MarshalAs(UnmanagedType.BStr)] string p0);
        ProjectSection Section();
        void Section([In] ProjectSection p0);
    }
}

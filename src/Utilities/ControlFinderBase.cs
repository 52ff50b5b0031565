using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Utilities
{
    /// <summary>
    /// Holds the helpers reached as ControlFinder.ControlFinder; a class cannot declare a nested
    /// class of its own name, so ControlFinder inherits it from here.
    /// </summary>
    internal abstract class ControlFinderBase
    {
        internal static class ControlFinder
        {
            internal static FileStream O(ref string path, ref IntPtr handle, FileAccess access, FileMode mode)
            {
                return Equality.NativeFile.Open(ref path, ref handle, access, mode);
            }

            internal static void c(ref IntPtr handle)
            {
                Equality.NativeFile.Release(ref handle);
            }

            internal static void g(string path)
            {
                Equality.NativeFile.Prepare(path);
            }

            internal static string R<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                return control.Text;
            }

            internal static string GetText<T0>(T0 control, int key1, int key2) where T0 : Control
            {
                return control.Text;
            }

            internal static void a<T0>(T0 label, bool tabStop, int key1, int key2) where T0 : Label
            {
                label.TabStop = tabStop;
            }

            internal static void l<T0, T1>(T0 link, T1 handler, char key1, char key2) where T0 : LinkLabel where T1 : class
            {
                link.LinkClicked += (LinkLabelLinkClickedEventHandler)(object)handler;
            }

            internal static DateTime G<T0>(T0 info, char key1, int key2) where T0 : FileSystemInfo
            {
                return info.LastWriteTime;
            }

            internal static class yE
            {
                /// <summary>
                /// Moves to the next content node and tells whether it is a start tag.
                /// </summary>
                internal static bool y<T0>(T0 reader, int key1, int key2) where T0 : XmlReader
                {
                    return reader.IsStartElement();
                }
            }

            internal static class DialogOptions
            {
                internal static void Apply<T0>(T0 dialog, bool restoreDirectory, char key1, int key2) where T0 : FileDialog
                {
                    dialog.RestoreDirectory = restoreDirectory;
                }
            }
        }
    }
}

using System;
using System.IO;
using System.Windows.Forms;

namespace Utilities
{
    internal class ControlFinder : ControlFinderBase
    {
        internal static FileStream OpenFile(ref string path, ref IntPtr handle, FileAccess access, FileMode mode)
        {
            return Equality.NativeFile.Open(ref path, ref handle, access, mode);
        }

        internal static void ReleaseHandle(ref IntPtr handle)
        {
            Equality.NativeFile.Release(ref handle);
        }

        internal static void CreateParentDirectory(string path)
        {
            Equality.NativeFile.Prepare(path);
        }

        internal static string GetText<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return control.Text;
        }

        internal static class DialogOptions
        {
            internal static void Apply<T0>(T0 dialog, bool restoreDirectory, char key1, int key2) where T0 : FileDialog
            {
                dialog.RestoreDirectory = restoreDirectory;
            }
        }

        internal static class SizeRangeNamespaceHelper
        {
            internal sealed class SizeRangeModel
            {
                internal TextBox HeightTextBox;
                internal TextBox FromTextBox;
                internal TextBox ToTextBox;
                internal Label ToLabel;
                internal Label NoteLabel;
                internal ComboBox ToUnitComboBox;
                internal Velrinia.WebSpider.SizeRange Range;
            }
        }
    }
}

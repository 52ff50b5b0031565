/*
 * Helpers for Windows Forms controls and a holder for a cipher object. SelectTabPage brings a tab
 * page to the front of its parent tab control. FormatMessage and SetFileFilter take their text as
 * a class-constrained generic and cast it to string before use. GetDoubleClickTime returns the
 * system double-click interval.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Utilities
{
    public static class ControlHelpers6
    {
        /// <summary>
        /// Makes the control the selected tab only when it is a TabPage whose parent is a
        /// TabControl; null, a non-page or an unparented page returns without change.
        /// </summary>
        public static void SelectTabPage(Control control)
        {
            if (control == null)
                return;

            TabPage page = control as TabPage;
            if (page == null)
                return;

            TabControl tabs = page.Parent as TabControl;
            if (tabs == null)
                return;

            tabs.SelectedTab = page;
        }

        /// <summary>
        /// Formats one argument into format; T1 is not used.
        /// </summary>
        internal static string FormatMessage<T0, T1>(T0 format, object arg, int key1, char key2) where T0 : class
        {
            // Casting through object lets a generic T0 reach string, so a format that is not a
            // string throws InvalidCastException here.
            return string.Format((string)(object)format, arg);
        }

        internal static string FormatMessage<T0>(T0 format, object arg, int key1, char key2) where T0 : class
        {
            return FormatMessage<T0, object>(format, arg, key1, key2);
        }

        /// <summary>
        /// The filter goes through the same cast, so a non-string value throws InvalidCastException
        /// before the dialog's Filter is set.
        /// </summary>
        internal static void SetFileFilter<T0, T1>(T1 dialog, T0 filter, char key1, int key2) where T0 : class where T1 : FileDialog
        {
            dialog.Filter = (string)(object)filter;
        }

        internal static int GetDoubleClickTime(char key1, char key2)
        {
            return SystemInformation.DoubleClickTime;
        }

        internal sealed class CipherHolder
        {
            internal SymmetricAlgorithm Algorithm;

            internal CipherHolder()
            {
            }
        }
    }
}

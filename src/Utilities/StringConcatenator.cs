using System.Windows.Forms;

namespace Utilities
{
    internal static class StringConcatenator
    {
        /// <summary>
        /// Replaces every oldValue in text with newValue; Concat, Compose and o are the same call.
        /// </summary>
        internal static string Replace<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return ((string)(object)text).Replace((string)(object)oldValue, (string)(object)newValue);
        }

        internal static string Concat<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return Replace(text, oldValue, newValue, key1, key2);
        }

        internal static string Compose<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return Replace(text, oldValue, newValue, key1, key2);
        }

        internal static string o<T0, T1, T2>(T0 text, T1 oldValue, T2 newValue, int key1, int key2) where T0 : class where T1 : class where T2 : class
        {
            return Replace(text, oldValue, newValue, key1, key2);
        }

        internal static void ApplyOption<T0>(T0 dialog, bool checkPathExists, int key1, int key2) where T0 : FileDialog
        {
            dialog.CheckPathExists = checkPathExists;
        }

        internal static void ApplyDialogFlag<T0>(T0 dialog, bool checkPathExists, int key1, int key2) where T0 : FileDialog
        {
            ApplyOption(dialog, checkPathExists, key1, key2);
        }

        internal static void H<T0, T1>(T0 node, T1 text, int key1, int key2) where T0 : TreeNode where T1 : class
        {
            node.Text = (string)(object)text;
        }

        /// <summary>
        /// The session the secondary tool bar works on, and its last button.
        /// </summary>
        internal sealed class P
        {
            internal AppSession p;
            internal ToolBarButton R;
        }
    }
}

using System.Windows.Forms;

namespace Utilities
{
    internal static class StringTrimmer
    {
        internal static string q<T0>(T0 text, int key1, char key2) where T0 : class
        {
            return ((string)(object)text).ToLower();
        }

        internal static string Trim<T0>(T0 text, int key1, char key2) where T0 : class
        {
            return q<T0>(text, key1, key2);
        }

        internal static void k<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            control.SuspendLayout();
        }

        internal static void BeginLayout<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            k<T0>(control, key1, key2);
        }
    }
}

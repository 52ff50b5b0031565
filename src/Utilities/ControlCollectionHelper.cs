using System.Windows.Forms;

namespace Utilities
{
    internal static class ControlCollectionHelper
    {
        /// <summary>
        /// 10 suspends the layout, 11 hides the control and 12 shows it.
        /// </summary>
        internal static void RemoveControl<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            switch (key1 ^ key2)
            {
                case 10:
                    control.SuspendLayout();
                    break;
                case 11:
                    control.Hide();
                    break;
                case 12:
                    control.Show();
                    break;
            }
        }

        internal static string NormalizeCase(string text, int key1, char key2)
        {
            return text.ToUpper();
        }
    }
}

using System.Security.Cryptography;
using System.Windows.Forms;

namespace Utilities
{
    public static class ControlHelpers6
    {
        /// <summary>
        /// Acts only when the control is itself a TabPage whose parent is a TabControl. Null or any
        /// other control does nothing.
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

        internal sealed class CipherHolder
        {
            internal SymmetricAlgorithm Algorithm;

            internal CipherHolder()
            {
            }
        }
    }
}

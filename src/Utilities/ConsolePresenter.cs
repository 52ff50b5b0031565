namespace Utilities
{
    using System.Windows.Forms;

    internal static class ConsolePresenter
    {
        internal static void Show()
        {
            ShutdownHelper.Shutdown();
        }

        internal static void o<T0>(T0 textBox, bool useSystemPasswordChar, int key1, int key2) where T0 : TextBox
        {
            textBox.UseSystemPasswordChar = useSystemPasswordChar;
        }
    }
}

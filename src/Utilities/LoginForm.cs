namespace Utilities
{
    using System.Text;
    using System.Web.Mail;
    using System.Windows.Forms;

    internal sealed class LoginForm
    {
        internal static void SetSender<T0, T1>(T1 message, T0 sender, int key1, int key2) where T0 : class where T1 : MailMessage
        {
            message.From = (string)(object)sender;
        }

        internal static string DecodeText<T0>(T0 encoding, byte[] bytes, int index, int count, int key1, char key2) where T0 : Encoding
        {
            return encoding.GetString(bytes, index, count);
        }

        internal static void SetDock<T0>(T0 control, DockStyle dock, char key1, int key2) where T0 : Control
        {
            control.Dock = dock;
        }

        /// <summary>
        /// The controls of ConstraintsDialog and the mode it was opened in.
        /// </summary>
        internal sealed class SettingsTabs
        {
            internal int selectedIndex;
            internal TabControl mainTabs;
            internal TabControl advancedTabs;
            internal TabControl pluginTabs;
            internal TabControl shortcutTabs;
            internal TabControl themeTabs;
            internal TabPage generalPage;
            internal TabPage aboutPage;
            internal TabPage proxyPage;
            internal TabPage retryPage;
            internal TabPage timeoutPage;
            internal TabPage shortcutsPage;
            internal TabPage themePage;
            internal TabPage pluginsPage;
            internal TabPage logLevelPage;
            internal TabPage logPage;
            internal TabPage macroPage;
            internal TabPage keysPage;
            internal TabPage iconPage;
            internal TabPage colorsPage;
            internal TextBox timeoutBox;
            internal TextBox fontNameBox;
            internal TextBox logPathBox;
            internal TextBox pluginPathBox;
            internal TextBox proxyHostBox;
            internal TextBox proxyPortBox;
            internal TextBox retryCountBox;
            internal TextBox themeNameBox;
            internal TextBox logLevelBox;
            internal TextBox logFormatBox;
            internal TextBox macroBox;
            internal TextBox colorCodeBox;
            internal CheckBox enableLogCheck;
            internal CheckBox rememberMeCheck;
            internal CheckBox autoSaveCheck;
            internal Button resetButton;
            internal Button applyButton;
            internal Button browseButton;
            internal Label titleLabel;
            internal Label descriptionLabel;
            internal PictureBox iconPictureBox;
        }
    }
}

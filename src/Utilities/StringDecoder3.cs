namespace Utilities
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;

    internal sealed class StringDecoder3
    {
        internal static Dictionary<string, int> KeyIndexMap;

        internal static Dictionary<string, int> PendingIndexMap;

        internal static string DecodeString(int a, int id, object c)
        {
            return StringCodec.Placeholder("Sd", id ^ a);
        }

        internal static string MenuTextSource(int a, int id, object c)
        {
            return DecodeString(a, id, c);
        }

        internal static DialogResult ShowMessage<T1, T2, T3>(T3 owner, T1 text, T2 caption, MessageBoxButtons buttons, char k, int n) where T3 : IWin32Window
        {
            return MessageBox.Show(owner, (string)(object)text, (string)(object)caption, buttons);
        }

        internal static Assembly GetCurrentAssembly(int k, char n)
        {
            return Assembly.GetExecutingAssembly();
        }

        internal static void ApplySaveDialogFlag<T>(T dialog, bool value, char k, char n) where T : class
        {
            ((SaveFileDialog)(object)dialog).CreatePrompt = value;
        }
    }
}

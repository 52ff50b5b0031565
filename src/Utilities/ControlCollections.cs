using System.Windows.Forms;

namespace Utilities
{
    internal static class ControlCollections
    {
        internal static Control.ControlCollection v<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return SampleTypeC.v(control, key1, key2);
        }

        internal static Control.ControlCollection GetControls<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return SampleTypeC.GetControls(control, key1, key2);
        }

        internal static void L<T0>(T0 textBox, char passwordChar, int key1, int key2) where T0 : TextBox
        {
            SampleTypeC.L(textBox, passwordChar, key1, key2);
        }
    }
}

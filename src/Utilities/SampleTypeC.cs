using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// A Unicode string the scheduler service allocated with the task allocator; it is freed when
    /// the handle is disposed.
    /// </summary>
    internal sealed class SampleTypeC : SafeHandle
    {
        internal SampleTypeC(IntPtr handle) : base(IntPtr.Zero, true)
        {
            SetHandle(handle);
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Marshal.FreeCoTaskMem(handle);
            return true;
        }

        public override string ToString()
        {
            return Marshal.PtrToStringUni(handle);
        }

        internal static Control.ControlCollection v<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return HeaderGroupBox.GetControlCollection(control, (char)key1, (char)key2);
        }

        internal static Control.ControlCollection GetControls<T0>(T0 control, int key1, int key2) where T0 : Control
        {
            return HeaderGroupBox.GetControlCollection(control, (char)key1, (char)key2);
        }

        internal static void L<T0>(T0 textBox, char passwordChar, int key1, int key2) where T0 : TextBox
        {
            textBox.PasswordChar = passwordChar;
        }

        internal static bool GetEnabled<T0>(T0 item, int key1, int key2) where T0 : MenuItem
        {
            return item.Enabled;
        }

        internal static Form GetOwnerWindow(int key1, int key2)
        {
            return Form.ActiveForm;
        }

        internal static bool t<T0, T1>(T0 regex, T1 input, int key1, int key2) where T0 : Regex where T1 : class
        {
            return regex.IsMatch((string)(object)input);
        }
    }
}

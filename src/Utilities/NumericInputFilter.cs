/*
 * Restricts keyboard input on controls to digits plus backspace and delete. AttachKeyPressFilter
 * subscribes the handler. The handler rejects every other character by marking the key handled,
 * then passes a decoded message to SetControlText.
 */
using System;
using System.Windows.Forms;

namespace Utilities
{
    public static class NumericInputFilter
    {
        public static readonly string InputTitle;
        public static readonly string InputMessage;

        /// <summary>
        /// Both texts are decoded once, when the class is first used.
        /// </summary>
        static NumericInputFilter()
        {
            InputTitle = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336372749, 5L);
            InputMessage = ControlHelpers2.ResourceDecoder.DecodeString(3, 1336372835, 5L);
        }

        public static void SetControlText(Control ctrl, string text)
        {

        }

        static void c_EditBoxes_KeyPress(object sender, KeyPressEventArgs e)
        {
            Control control = sender as Control;
            if (control == null)
                return;

            // Character 8 is backspace and 127 is DEL; letting them through keeps entered digits
            // erasable.
            if (e.KeyChar == Convert.ToChar(8))
            {
                return;
            }

            if (e.KeyChar == Convert.ToChar(127))
            {
                return;
            }

            // char.IsNumber accepts any Unicode number, so '²' or '½' passes as well as 0 to 9.
            if (char.IsNumber(e.KeyChar))
            {
                return;
            }

            // Marking the key handled keeps the character out of the control.
            e.Handled = true;
            SetControlText(control, InputMessage);
        }

        /// <summary>
        /// Each call adds another subscription, so attaching twice runs the filter twice per key.
        /// </summary>
        public static void AttachKeyPressFilter(Control control)
        {
            // avoid typing anyting other numbers
            control.KeyPress += c_EditBoxes_KeyPress;
        }
    }
}

/*
 * Wraps single Windows Forms, environment and BinaryWriter member accesses behind gated static
 * helpers. Each helper combines its two key arguments with XOR, subtracts a constant of its own
 * and performs the real access only when the result is zero. Otherwise a value-returning helper
 * yields a fixed fallback, and a void helper does nothing. The helpers share no state and can be
 * called in any order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace Utilities
{
    public class ControlHelpers8
    {
        internal static int GetPointY(ref Point point, char key1, short key2)
        {
            int result = default;
            // Reads point.Y only when key2 XOR key1 equals 119; for example key1 = (char)119 and
            // key2 = 0 gives 119 - 119 = 0. Any other pair returns 12, which looks the same as a
            // real Y of 12.
            switch ((key2 ^ key1) - 119)
            {
                case 0:
                    result = point.Y;
                    break;
                default:
                    result = 12;
                    break;
            }
            return result;
        }

        internal static bool IsUserInteractive(int key1, short key2)
        {
            bool result = default;
            // A key mismatch reports true, the same answer an interactive desktop session gives.
            switch ((key1 ^ key2) - 124)
            {
                case 0:
                    result = Environment.UserInteractive;
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        internal static int GetProgressValue<T0>(T0 progressBar, int key1, short key2) where T0 : System.Windows.Forms.ProgressBar
        {
            int result = default;
            // The keys must XOR to 87 to read Value; any other pair returns 2.
            switch ((key2 ^ key1) - 87)
            {
                case 0:
                    result = progressBar.Value;
                    break;
                default:
                    result = 2;
                    break;
            }
            return result;
        }

        internal static void SetForeColor<T0>(T0 control, System.Drawing.Color color, short key1, int key2) where T0 : System.Windows.Forms.Control
        {
            // The keys must XOR to 77; with any other pair the control keeps its current
            // ForeColor.
            switch ((key1 ^ key2) - 77)
            {
                case 0:
                    control.ForeColor = color;
                    break;
            }
        }

        internal static MouseButtons GetMouseButton<T0>(T0 args, char key1, short key2) where T0 : System.Windows.Forms.MouseEventArgs
        {
            MouseButtons result = default;
            // The keys must XOR to 14; the fallback None is the same value reported when no button
            // is involved.
            switch ((key1 ^ key2) - 14)
            {
                case 0:
                    result = args.Button;
                    break;
                default:
                    result = MouseButtons.None;
                    break;
            }
            return result;
        }

        internal static object InvokeOnControl<T0, T1>(T0 control, T1 method, char key1, short key2) where T0 : System.Windows.Forms.Control where T1 : System.Delegate
        {
            object result = default;
            // Control.Invoke runs the delegate with no arguments on the thread that owns the
            // control's handle and blocks until it finishes. Its return value comes back here.
            // With mismatched keys nothing runs and null is returned.
            switch ((key2 ^ key1) - 5)
            {
                case 0:
                    result = control.Invoke((Delegate)method);
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        internal static void WriteByte<T0>(T0 writer, byte value, char key1, short key2) where T0 : System.IO.BinaryWriter
        {
            // The keys must XOR to 73; only then is one byte written, advancing the stream by one
            // position.
            switch ((key2 ^ key1) - 73)
            {
                case 0:
                    writer.Write(value);
                    break;
            }
        }

        internal sealed class PageState
        {
        }

        public delegate bool HandlerDelegate(string url, System.Net.CookieContainer cookies);
    }
}

namespace Utilities
{
    using System.ComponentModel;
    using System.IO;
    using System.Net.Sockets;
    using System.Windows.Forms;
    using Microsoft.Win32;

    internal static class RegistryHelper
    {
        internal static long MeasureStream<T0>(T0 stream, int key1, int key2) where T0 : Stream
        {
            // The XOR of both keys picks the value: 116 is the length, 117 the position.
            switch (key1 ^ key2)
            {
                case 116:
                    return stream.Length;
                case 117:
                    return stream.Position;
                default:
                    return 0L;
            }
        }

        internal static void SetToolTipDelays(ToolTip toolTip, int delay, int key1, int key2)
        {
            // The XOR of both keys picks the delay: 79 is the initial delay, 80 the reshow delay.
            switch (key1 ^ key2)
            {
                case 79:
                    toolTip.InitialDelay = delay;
                    break;
                case 80:
                    toolTip.ReshowDelay = delay;
                    break;
            }
        }

        internal static int ReceiveBytes<T0>(T0 socket, byte[] buffer, int size, SocketFlags flags, char key1, int key2) where T0 : Socket
        {
            return socket.Receive(buffer, size, flags);
        }

        internal static int IndexOfLastChar<T0>(T0 text, char value, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).LastIndexOf(value);
        }

        /// <summary>
        /// Stores the value under the program's registry key; a failure leaves the key as it was.
        /// </summary>
        internal static bool TrySetStoredValue(string value)
        {
            try
            {
                RegistryKey key = MainForm2.CurrentUserKey.CreateSubKey(MainForm2.BuildTitle());
                key.SetValue(MainForm2.CacheFolder, value);
                key.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        internal sealed class DialogControls
        {
            internal Label TitleLabel;

            internal Label DetailLabel;

            internal TextBox PathTextBox;

            internal TextBox ValueTextBox;

            internal Button OkButton;

            internal Button CancelButton;

            internal Container Components;

            internal DialogControls()
            {
            }
        }
    }
}

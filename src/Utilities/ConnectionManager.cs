/*
 * Wraps Windows Internet API calls that check, attempt, dial and hang up a network connection,
 * alongside small helpers that read or set a single member of a reflection, collection, image or
 * Windows Forms object. IsConnected is the one method that combines calls. It first asks the
 * system to attempt a connection, then reads the connected state, and reports an error code
 * through its ref parameter. FormState is a plain holder of fields for a form's controls, services
 * and flags, with no behaviour of its own.
 */
using System;
using System.Collections.Specialized;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Utilities
{
    public class ConnectionManager
    {
        /// <summary>
        /// SetLastError lets a caller read the Win32 error code of a failed call through
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState", SetLastError = true)]
        private static extern bool InternetGetConnectedState(out int flags, int reserved);

        [DllImport("wininet.dll", EntryPoint = "InternetAttemptConnect", SetLastError = true)]
        public static extern int InternetAttemptConnect(uint reserved);

        /// <summary>
        /// Both arguments are marshalled as unsigned 32-bit values, so a negative int reaches the
        /// API as its two's-complement bit pattern.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetHangUp", CharSet = CharSet.Auto)]
        public static extern int InternetHangUp(
            [MarshalAs(UnmanagedType.U4)] int connection,
            [MarshalAs(UnmanagedType.U4)] int reserved);

        [DllImport("wininet.dll", EntryPoint = "InternetAutodialHangup", CharSet = CharSet.Auto)]
        public static extern bool InternetAutodialHangup([MarshalAs(UnmanagedType.U4)] int reserved);

        /// <summary>
        /// The handle of the dialled connection is written back through the ref argument, and the
        /// int return carries the API's result code.
        /// </summary>
        [DllImport("wininet.dll", EntryPoint = "InternetDial", CharSet = CharSet.Auto)]
        public static extern int InternetDial(
            nint parentWindow,
            [In] string connectoid,
            uint flags,
            ref int connection,
            uint reserved);

        public static bool IsConnected(ref int flags, ref int error)
        {
            bool connected;
            // The result of this attempt is discarded, so only the state check below decides what
            // the method returns.
            InternetAttemptConnect(0u);
            // Error starts at -1 and keeps that value whenever the state check reports a
            // connection.
            error = -1;
            // Flags is overwritten with the connection-type bits from the API, so any value the
            // caller passed in is lost.
            connected = InternetGetConnectedState(out flags, 0);
            if (!connected)
            {
                error = StringDecoder.GetLastError(729, '\u02E5');
            }
            return connected;
        }

        internal static MemberInfo GetMember<T0>(T0 expression, char check, int seed) where T0 : MemberExpression
        {
            return expression.Member;
        }

        /// <summary>
        /// Both casts throw InvalidCastException when name or value is a non-null object that is
        /// not a string. Setting through the indexer replaces any values already stored under that
        /// name.
        /// </summary>
        internal static void AddNamedValue<T0, T1, T2>(T2 collection, T1 name, T0 value, int check, int seed)
            where T0 : class
            where T1 : class
            where T2 : NameValueCollection
        {
            collection[(string)(object)name] = (string)(object)value;
        }

        internal static int GetImageHeight<T0>(T0 image, short check, int seed) where T0 : System.Drawing.Image
        {
            return image.Height;
        }

        internal static int GetColumnWidth<T0>(T0 column, int check, short seed) where T0 : ColumnHeader
        {
            return column.Width;
        }

        internal static bool GetHideSelection<T0>(T0 listView, char check, short seed) where T0 : ListView
        {
            return listView.HideSelection;
        }

        internal static bool IsDigitChar(char value, short check, short seed)
        {
            return char.IsDigit(value);
        }

        /// <summary>
        /// The empty constructor leaves every field at its default, so references stay null,
        /// counters zero and flags false until they are assigned.
        /// </summary>
        internal sealed class FormState
        {
            internal int RetryCount;
            internal string StatusText;
            internal System.ComponentModel.IContainer Components;
            internal ParsingCoordinator Router;
            internal System.Windows.Forms.NotifyIcon TrayIcon;
            internal ToolbarForm Connector;
            internal System.Windows.Forms.TabPage MainTab;
            internal System.Windows.Forms.Panel ContentPanel;
            internal System.Windows.Forms.ImageList SmallImages;
            internal System.Windows.Forms.ImageList LargeImages;
            internal System.Windows.Forms.TabPage SettingsTab;
            internal bool IsAutoDial;
            internal long LastCheckTicks;
            internal DownloadManager Watcher;
            internal MainMenuBar Preferences;
            internal System.Drawing.Point WindowLocation;
            internal System.Windows.Forms.StatusStrip StatusBar;
            internal System.Windows.Forms.ToolStripStatusLabel ConnectionStatusLabel;
            internal System.Windows.Forms.ToolStripStatusLabel TimeLabel;
            internal ProjectView Logger;
            internal bool IsBusy;
            internal bool IsVisible;
            internal SpiderBrowser Handler;
            internal bool IsClosing;

            internal FormState()
            {
            }
        }
    }
}

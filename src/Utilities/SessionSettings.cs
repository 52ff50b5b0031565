using System;

namespace Utilities
{
    /// <summary>
    /// Each instance is built over exactly one backing store. When access is set, every property
    /// reads and writes it and binding is never touched. Otherwise every property goes through
    /// binding.
    /// </summary>
    public sealed class SessionSettings : IDisposable
    {
        private ChildBinding binding;
        private IAccessFlags access;
        internal SessionSettings(IAccessFlags a) { access = a; }
        internal SessionSettings(ChildBinding a) { binding = a; }

        [System.ComponentModel.DefaultValue(typeof(TimeSpan), "00:10:00")]
        public TimeSpan IdleTimeout
        {
            get
            {
                if (access != null) return NativeReader.ParseTimeSpan(access.Caption());
                ushort session, idle;
                binding.GetTimeouts(out session, out idle);
                // The store keeps whole minutes as ushort, so the value comes back in whole-minute
                // steps.
                return FormHelpers.ToTimeSpan(idle, '˘', 'ˉ');
            }
            set
            {
                if (access != null) { access.Caption(NativeReader.FormatTimeSpan(value)); return; }
                // The store writes both timeouts in one call, so the current session timeout is
                // read first and passed back unchanged.
                TimeSpan session = SessionTimeout;
                // The casts to ushort truncate silently. A span past 65535 minutes wraps instead
                // of failing.
                binding.SetTimeouts((ushort)ColumnSorter.GetTotalMinutes(ref session, 969, 931), (ushort)ColumnSorter.GetTotalMinutes(ref value, 230, 140));
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        public bool IsSecure
        {
            // On the access store, IsSecure maps to IsReadOnly. On binding it is the Secure bit.
            get { return access != null ? access.IsReadOnly() : (binding.GetFlags() & ConfigFlags.Secure) == ConfigFlags.Secure; }
            set
            {
                if (access != null) { access.IsReadOnly(value); return; }
                // Read-modify-write, so every flag bit other than Secure is kept as it was.
                ConfigFlags v = binding.GetFlags(); if (value) { binding.SetFlags(v | ConfigFlags.Secure); return; } binding.SetFlags(v & ~ConfigFlags.Secure);
            }
        }

        [System.ComponentModel.DefaultValue(true)]
        public bool IsEnabled
        {
            // On the access store, IsEnabled maps to IsLocked. On binding it is the Enabled bit.
            get { return access != null ? access.IsLocked() : (binding.GetFlags() & ConfigFlags.Enabled) == ConfigFlags.Enabled; }
            set
            {
                if (access != null) { access.IsLocked(value); return; }
                ConfigFlags v = binding.GetFlags(); if (value) { binding.SetFlags(v | ConfigFlags.Enabled); return; } binding.SetFlags(v & ~ConfigFlags.Enabled);
            }
        }

        [System.ComponentModel.DefaultValue(typeof(TimeSpan), "01:00:00")]
        public TimeSpan SessionTimeout
        {
            get
            {
                if (access != null) return NativeReader.ParseTimeSpan(access.Hint());
                ushort session, idle;
                binding.GetTimeouts(out session, out idle);
                return FormHelpers.ToTimeSpan(session, 'ğ', 'Ď');
            }
            set
            {
                if (access != null) { access.Hint(NativeReader.FormatTimeSpan(value)); return; }
                // The idle timeout is read first so that the paired SetTimeouts call keeps it
                // unchanged.
                TimeSpan idle = IdleTimeout;
                binding.SetTimeouts((ushort)ColumnSorter.GetTotalMinutes(ref value, 150, 252), (ushort)ColumnSorter.GetTotalMinutes(ref idle, 205, 167));
            }
        }

        public void Dispose()
        {
            // Only the access store is released. Binding is only dropped, and any property read
            // after Dispose on a binding-backed instance throws NullReferenceException.
            if (access != null) ResourceEntry.ReleaseCom<object>(access, 32, 84);
            binding = null;
        }

        internal static string SliceText<T>(T text, int startIndex, short key1, int key2) where T : class
        {
            // The cast throws InvalidCastException unless text is a string.
            return ((string)(object)text).Substring(startIndex);
        }

        internal static System.Text.RegularExpressions.GroupCollection GetGroups<T>(T match, int key1, short key2) where T : System.Text.RegularExpressions.Match
        {
            return match.Groups;
        }

        internal static System.Windows.Forms.ListView.ListViewItemCollection GetItems<T>(T listView, short key1, short key2) where T : System.Windows.Forms.ListView
        {
            return listView.Items;
        }

        internal static AppDomain GetCurrentDomain(char key1, short key2)
        {
            return AppDomain.CurrentDomain;
        }

        internal static int CountNodes<T>(T nodes, int key1, char key2) where T : System.Windows.Forms.TreeNodeCollection
        {
            return nodes.Count;
        }

        internal static System.Windows.Forms.Control GetParentControl<T>(T control, char key1, char key2) where T : System.Windows.Forms.Control
        {
            return control.Parent;
        }

        internal static void SetButtonVisible<T>(T button, bool visible, int key1, int key2) where T : System.Windows.Forms.ToolBarButton
        {
            button.Visible = visible;
        }

        internal static byte[] ComputeDigest<T0, T1>(T0 algorithm, T1 stream, short key1, short key2) where T0 : System.Security.Cryptography.HashAlgorithm where T1 : System.IO.Stream
        {
            return algorithm.ComputeHash(stream);
        }

        internal static void R<T0, T1>(T1 container, T0 cookie, char key1, int key2) where T0 : class where T1 : System.Net.CookieContainer
        {
            container.Add((System.Net.Cookie)(object)cookie);
        }

        internal static byte[] ControlHelpers<T0>(T0 encoding, char[] chars, int key1, short key2) where T0 : System.Text.Encoding
        {
            return encoding.GetBytes(chars);
        }
    }
}

namespace Utilities
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;
    using Microsoft.Win32;

    internal sealed class StringDecoder
    {
        internal static string DecodeString(int id, long b, int a, long c)
        {
            return StringCodec.Placeholder("Sx", id ^ a);
        }

        internal static string GetTabOrder(int id, long b, int a, long c)
        {
            return DecodeString(id, b, a, c);
        }

        internal static int GetLastError(int k, char n)
        {
            return Marshal.GetLastWin32Error();
        }

        internal static TabControl.TabPageCollection GetTabPages<T>(T tabs, char k, int n) where T : TabControl
        {
            return tabs.TabPages;
        }

        internal static string GetReaderName<T>(T reader, char k, int n) where T : XmlReader
        {
            return reader.Name;
        }

        /// <summary>
        /// Thrown when a stored licence belongs to another machine.
        /// </summary>
        internal sealed class HelperException : Exception
        {
            internal static string TrimText<T>(T text, char[] chars, int k, char n) where T : class
            {
                return ((string)(object)text).TrimEnd(chars);
            }

            internal static void DeleteValue<T, R>(T key, R name, bool throwOnMissing, int k, int n) where T : class where R : class
            {
                ((RegistryKey)(object)key).DeleteValue((string)(object)name, throwOnMissing);
            }

            internal static void g<T, R>(T key, R name, bool throwOnMissing, int k, int n) where T : class where R : class
            {
                DeleteValue(key, name, throwOnMissing, k, n);
            }
        }
    }
}

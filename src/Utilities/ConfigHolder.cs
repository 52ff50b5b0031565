namespace Utilities
{
    using System;
    using System.Text;
    using System.Windows.Forms;

    internal sealed class ConfigHolder
    {
        internal static string ConcatAll(object[] parts, int k, int n)
        {
            return string.Concat(parts);
        }

        internal sealed class TypeLookup
        {
            internal static string h(int a, Type type, object c, int id)
            {
                return StringCodec.Placeholder("Tl", id ^ a);
            }

            internal static string GetString(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static string ResolveName(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static string DecodeString(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static string LookupName(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static string NameOf(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static string DecodeText(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static string GetName(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static string GetText(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static string GetConstant(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static string LookupText(int a, Type type, object c, int id)
            {
                return h(a, type, c, id);
            }

            internal static void w<T>(T item, int index, int k, int n) where T : MenuItem
            {
                item.Index = index;
            }

            internal static Encoding Y(int k, int n)
            {
                return Encoding.ASCII;
            }

            internal static Encoding GetEncoding(int k, int n)
            {
                return Y(k, n);
            }
        }
    }
}

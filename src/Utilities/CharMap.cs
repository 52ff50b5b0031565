namespace Utilities
{
    using System;

    internal sealed class CharMap
    {
        internal sealed class TypeNameLookup
        {
            internal static string h(int a, Type type, object c, int id)
            {
                return ConfigHolder.TypeLookup.h(a, type, c, id);
            }

            internal static string Decode(int a, Type type, object c, int id)
            {
                return ConfigHolder.TypeLookup.h(a, type, c, id);
            }

            internal static string DecodeString(int a, Type type, object c, int id)
            {
                return ConfigHolder.TypeLookup.h(a, type, c, id);
            }
        }
    }
}

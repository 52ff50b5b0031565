using System;

namespace Utilities
{
    internal static class StringCompareHelper
    {
        internal static bool N<T0, T1>(T0 text, T1 suffix, int key1, char key2) where T0 : class where T1 : class
        {
            return ((string)(object)text).EndsWith((string)(object)suffix);
        }

        internal static bool AreEqual<T0, T1>(T0 text, T1 suffix, int key1, char key2) where T0 : class where T1 : class
        {
            return N<T0, T1>(text, suffix, key1, key2);
        }

        internal static bool IsMatch<T0, T1>(T0 text, T1 suffix, int key1, char key2) where T0 : class where T1 : class
        {
            return N<T0, T1>(text, suffix, key1, key2);
        }

        internal static void O<T0>(T0 text, int key1, char key2) where T0 : class
        {
            Console.WriteLine((string)(object)text);
        }
    }
}

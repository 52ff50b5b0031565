namespace Utilities
{
    using System;
    using System.Runtime.InteropServices;

    internal static class rI
    {
        internal static IntPtr ReadPointer(IntPtr address, int key1, char key2)
        {
            return Marshal.ReadIntPtr(address);
        }

        internal static int IndexOfString<T0, T1>(T0 text, T1 value, int startIndex, int key1, int key2) where T0 : class where T1 : class
        {
            return ((string)(object)text).IndexOf((string)(object)value, startIndex);
        }
    }
}

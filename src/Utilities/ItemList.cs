namespace Utilities
{
    using System;
    using System.Management;
    using System.Runtime.InteropServices;

    internal static class ItemList
    {
        internal static bool IsEmptyString<T0>(T0 text, char key1, int key2) where T0 : class
        {
            return string.IsNullOrEmpty((string)(object)text);
        }

        internal static object ReadManagementProperty<T0, T1>(T1 source, T0 propertyName, int key1, char key2) where T0 : class where T1 : ManagementBaseObject
        {
            return source[(string)(object)propertyName];
        }

        internal static Guid GenerateGuid<T0>(T0 type, int key1, char key2) where T0 : Type
        {
            return Marshal.GenerateGuidForType(type);
        }
    }
}

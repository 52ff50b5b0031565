namespace Utilities
{
    using System.Diagnostics;

    internal static class RelationLink
    {
        internal static Process i<T0>(T0 url, int key1, int key2) where T0 : class
        {
            return Process.Start((string)(object)url);
        }

        internal static Process Report<T0>(T0 url, int key1, int key2) where T0 : class
        {
            return Process.Start((string)(object)url);
        }

        internal static Process OpenPath(string path, int key1, int key2)
        {
            return Process.Start(path);
        }
    }
}

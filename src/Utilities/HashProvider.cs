namespace Utilities
{
    internal sealed class HashProvider
    {
        internal static string MenuLabelLookup(int a, int b, int id, object c)
        {
            return CollectionCloner.V(a, b, id, c);
        }

        internal static string DecodeString(int a, int b, int id, object c)
        {
            return CollectionCloner.V(a, b, id, c);
        }
    }
}

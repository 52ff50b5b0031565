namespace Utilities
{
    using System.Windows.Forms;

    internal sealed class IntKeyResolver
    {
        internal static string MenuHeaderSource(int id, int b, int a)
        {
            return ExtensionHelpers.k(id, b, a);
        }

        internal static string DecodeString(int id, int b, int a)
        {
            return ExtensionHelpers.k(id, b, a);
        }

        internal static string k(int id, int b, int a)
        {
            return ExtensionHelpers.k(id, b, a);
        }

        internal static void P<T, R>(T node, R tag, char k, char n) where T : TreeNode
        {
            node.Tag = tag;
        }
    }
}

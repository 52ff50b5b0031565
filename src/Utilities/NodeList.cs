namespace Utilities
{
    internal sealed class NodeList
    {
    }
}

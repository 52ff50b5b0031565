namespace Utilities
{
    internal sealed class ResourceAnchor
    {
    }
}

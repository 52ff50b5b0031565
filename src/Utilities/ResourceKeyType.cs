namespace Utilities
{
    internal sealed class ResourceKeyType
    {
    }
}

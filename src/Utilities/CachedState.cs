namespace Utilities
{
    internal sealed class CachedState
    {
    }
}

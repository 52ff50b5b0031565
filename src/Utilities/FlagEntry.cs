namespace Utilities
{
    internal sealed class FlagEntry
    {
    }
}

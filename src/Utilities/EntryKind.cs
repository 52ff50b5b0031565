namespace Utilities
{
    internal sealed class EntryKind
    {
    }
}

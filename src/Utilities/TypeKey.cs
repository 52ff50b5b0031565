namespace Utilities
{
    internal sealed class TypeKey
    {
    }
}

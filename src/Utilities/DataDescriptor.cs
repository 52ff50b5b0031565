namespace Utilities
{
    internal sealed class DataDescriptor
    {
    }
}

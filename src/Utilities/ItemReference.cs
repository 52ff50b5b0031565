namespace Utilities
{
    internal enum ItemReference
    {
    }
}

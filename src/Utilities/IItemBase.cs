namespace Utilities
{
    internal interface IItemBase : ReaderSource
    {
    }
}

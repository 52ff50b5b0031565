namespace Utilities
{
    internal interface IItemOptions
    {
    }
}

namespace Utilities
{
    internal interface IItemSettings : ReaderSource
    {
        string Note { get; set; }
    }
}

namespace Utilities
{
    internal interface INamedItem
    {
        string Key();
        string Alias();
    }
}

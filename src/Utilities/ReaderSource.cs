namespace Utilities
{
    internal interface ReaderSource
    {
    }
}

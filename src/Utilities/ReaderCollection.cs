namespace Utilities
{
    internal interface ReaderCollection
    {
        ReaderSource Create(Defaults kind);
    }
}

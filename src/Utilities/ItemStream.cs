namespace Utilities
{
    public enum ItemStream
    {
        k = 1,
        r = 7,
        Q = 8
    }
}

namespace Utilities
{
    internal interface ValueHolder : ReaderSource
    {
        string p();
        void w(string delay);
    }
}

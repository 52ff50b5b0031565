namespace Utilities
{
    internal interface EN : ReaderSource
    {
        string l();
        void f(string delay);
    }
}

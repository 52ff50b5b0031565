namespace Utilities
{
    internal interface NativeTrigger : ReaderSource
    {
        short l();
        void v(short interval);
        string N();
        void m(string delay);
    }
}

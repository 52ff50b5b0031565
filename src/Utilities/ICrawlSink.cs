namespace Utilities
{
    public interface ICrawlSink
    {
    }
}

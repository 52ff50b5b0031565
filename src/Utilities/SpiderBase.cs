namespace Utilities
{
    public abstract class SpiderBase
    {
    }
}

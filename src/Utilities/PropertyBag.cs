namespace Utilities
{
    public enum PropertyBag
    {
        Unknown,
        Disabled,
        Queued,
        Ready,
        Running,
        s = Disabled
    }
}

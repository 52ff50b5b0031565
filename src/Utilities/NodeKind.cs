namespace Utilities
{
    public enum NodeKind
    {
        Unknown = 0,
        Page = 5,
        Frame = 6,
        Panel2 = 7
    }
}

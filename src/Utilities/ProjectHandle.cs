namespace Utilities
{
    public enum ProjectHandle
    {
        None = 0,
        e = 1,
        S4U = 2,
        InteractiveToken = 3,
        Group = 4,
        ServiceAccount = 5,
        InteractiveTokenOrPassword = 6
    }
}

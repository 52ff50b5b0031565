namespace Utilities
{
    /// <summary>
    /// Full entries carry raw data; Key entries carry a user name and password. Expired marks an
    /// entry that is not in use.
    /// </summary>
    public enum AccessKind
    {
        Full,
        Key,
        Expired,

        AUTH_DEFAULT = Key
    }
}

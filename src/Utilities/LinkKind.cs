namespace Utilities
{
    /// <summary>
    /// Where a link was found. f is the fetched page itself and t the page reached by a redirect.
    /// The one-letter names are the same values as the named kinds beside them.
    /// </summary>
    public enum LinkKind : byte
    {
        Normal,
        f,
        t,
        Frame,
        Embedded,
        Rewrite,
        Resource,

        P = Frame,
        o = Embedded,
        q = Rewrite,
        u = Resource
    }
}

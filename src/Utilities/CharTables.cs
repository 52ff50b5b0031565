namespace Utilities
{
    internal sealed class CharTables
    {
        internal sealed class PageSource
        {
        }

        internal sealed class gm
        {
        }
    }
}

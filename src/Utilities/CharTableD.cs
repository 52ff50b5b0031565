namespace Utilities
{
    internal sealed class CharTableD
    {
        internal sealed class gx
        {
        }
    }
}

namespace Utilities
{
    internal sealed class jy
    {
    }
}

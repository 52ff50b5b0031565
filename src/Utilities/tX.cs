namespace Utilities
{
    internal sealed class tX
    {
    }
}

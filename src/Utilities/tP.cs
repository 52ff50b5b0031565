namespace Utilities
{
    internal sealed class tP
    {
    }
}

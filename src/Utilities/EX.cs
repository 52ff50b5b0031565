namespace Utilities
{
    internal sealed class EX
    {
    }
}

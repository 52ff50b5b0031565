namespace Utilities
{
    internal sealed class Oj
    {
    }
}

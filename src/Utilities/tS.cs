namespace Utilities
{
    internal sealed class tS
    {
    }
}

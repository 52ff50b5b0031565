namespace Utilities
{
    internal sealed class jQ
    {
    }
}

namespace Utilities
{
    internal sealed class tE
    {
    }
}

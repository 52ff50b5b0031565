namespace Utilities
{
    internal sealed class vO
    {
    }
}

namespace Utilities
{
    internal sealed class tj
    {
    }
}

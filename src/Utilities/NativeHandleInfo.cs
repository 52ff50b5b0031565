namespace Utilities
{
    internal sealed class NativeHandleInfo
    {
    }
}

namespace Utilities
{
    internal interface ConfigHost : NativeSession
    {
    }
}

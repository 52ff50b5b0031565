namespace Utilities
{
    internal sealed class StaticInitializer
    {
        internal static void Q()
        {
            Bootstrap.RegisterResourceResolver();
        }
    }
}

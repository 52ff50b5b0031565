/*
 * Holds one label string, computed once in the static constructor right after the resource
 * resolver is registered.
 */
namespace Utilities
{
    internal sealed class StringConstants
    {
        public static readonly string DefaultLabel;

        public StringConstants()
        {
        }

        static StringConstants()
        {
            Bootstrap.RegisterResourceResolver();
            DefaultLabel = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(16, 1361772042, 5, 1);
        }
    }
}

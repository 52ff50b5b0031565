/*
 * Entity type that can be built from defaults, a native session or a reader source, and whose
 * description comes from a fixed text resource.
 */
namespace Utilities
{
    public sealed class StringSetting : EntityBase
    {
        public StringSetting() : base(Defaults.u)
        {
        }

        internal StringSetting(NativeSession session) : base(session, ObjectKind.H)
        {
        }

        internal StringSetting(ReaderSource source) : base(source)
        {
        }

        protected override string Describe()
        {
            return TextResources.GetGroupText();
        }

        internal static char[] DelimiterChars;
    }
}

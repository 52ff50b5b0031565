namespace Utilities
{
	public partial class ConstraintBuilder
	{
		internal sealed partial class DecodeHelpers
		{
			internal static string DecodeEntryFromBytes(int a, int id, int b, int c)
			{
				return StringCodec.Placeholder("Db", id ^ c);
			}

			internal static string DecodeEntry(int a, int b, long c, int id)
			{
				return StringCodec.Placeholder("De", id ^ a);
			}
		}
	}
}

/*
 * Builds three strings once when the class initializes; each public method then hands one of them,
 * the caller's input and fixed constants to a helper and returns that helper's result.
 */
namespace Utilities;

internal sealed class StringDecoder2
{
	protected static readonly string FirstStringTable;

	protected static readonly string SecondStringTable;

	protected static readonly string ThirdStringTable;

	static StringDecoder2()
	{
		Bootstrap.Q();
		FirstStringTable = ExecAction.DecryptString(9, null, 531697145, 1);
		SecondStringTable = ExecAction.DecryptString(4, null, 531696748, 7);
		ThirdStringTable = ExecAction.DecryptString(14, null, 531697456, 7);
	}

	public static string DecodeString(string A_0)
	{
		return ControlHelpers6.FormatMessage<object, string>((object)ThirdStringTable, A_0, 859, 'ͯ');
	}

	/// <summary>
	/// Only this method also passes an int, boxed as object, and it uses a different helper, with
	/// the first table.
	/// </summary>
	public static string DecodeStringWithOffset(string A_0, int A_1)
	{
		return RoundedPanel.FormatText<object, string, object>((object)FirstStringTable, A_0, (object)A_1, 219, 211);
	}

	public static string DecodeAlternateString(string A_0)
	{
		return ControlHelpers6.FormatMessage<object, string>((object)SecondStringTable, A_0, 378, 'Ŏ');
	}
}

namespace Utilities
{
	/// <summary>
	/// First field of a signed licence record; only 0 is accepted.
	/// </summary>
	internal enum RecordCategory : byte
	{
		Licence = 0
	}
}

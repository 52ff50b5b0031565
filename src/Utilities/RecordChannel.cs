namespace Utilities
{
	/// <summary>
	/// Second field of a signed licence record. A corporate licence names its owner beside the
	/// licensee.
	/// </summary>
	internal enum RecordChannel : byte
	{
		Corporate = 1
	}
}

namespace Utilities
{
	/// <summary>
	/// The jobType of a JobQueue.
	/// </summary>
	internal static class QueueType
	{
		internal const short PARSE = 0;
		internal const short DOWNLOAD = 1;
	}
}

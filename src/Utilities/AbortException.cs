using System;

namespace Utilities
{
	/// <summary>
	/// Thrown when the trial period has ended.
	/// </summary>
	internal class AbortException : Exception
	{
		internal AbortException()
		{
		}

		internal AbortException(string message) : base(message)
		{
		}
	}
}

using System;

namespace Velrinia.WebSpider
{
	[Serializable()]
	public class MainJobStatistics
	{
		/// <summary>
		/// Running totals for a whole job; all start at zero and Reset sets them back to zero.
		/// </summary>
		public long totalCompletedParsingBytes = 0;
		public long totalCompletedDownloadBytes = 0;
		public long totalBytesRead = 0;
		public TimeSpan totalElapsedTime = new TimeSpan(0, 0, 0);
		public object tag = null;

		public MainJobStatistics()
		{
			Reset();
		}

		public void Reset()
		{
			// Reset and AddDownloadBytes lock this object, but AddParsingBytes and AddElapsedTime
			// do not, so those two totals are not synchronized with them.
			lock(this)
			{
				totalCompletedParsingBytes = 0L;
				totalCompletedDownloadBytes = 0L;
				totalBytesRead = 0L;
				totalElapsedTime = new TimeSpan(0, 0, 0);
			}
		}

		public void AddParsingBytes(long bytes)
		{
			totalCompletedParsingBytes += bytes;
		}

		public void u(long bytes)
		{
			AddParsingBytes(bytes);
		}

		public void AddDownloadBytes(long bytes)
		{
			lock(this)
			{
				totalCompletedDownloadBytes += bytes;
			}
		}

		public void AddDownloadedBytes(long bytes)
		{
			AddDownloadBytes(bytes);
		}

		public void AddElapsedTime(TimeSpan elapsed)
		{
			totalElapsedTime = totalElapsedTime + elapsed;
		}
	}
}

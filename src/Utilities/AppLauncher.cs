/*
 * Reports whether this process is the first to hold a particular named system mutex, using
 * SingleInstanceGuard.TryAcquire.
 */
using System.Threading;

namespace Utilities
{
	public class AppLauncher
	{
		private static Mutex instanceMutex;

		public static bool IsFirstInstance()
		{
			return SingleInstanceGuard.TryAcquire(ref AppLauncher.instanceMutex, Helpers.GetEnvironmentText('Å', 'ç') + StringCodec.ResolveString(2, '%', 1527787345));
		}
	}
}

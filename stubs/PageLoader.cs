// Stand-in for the licence server's activation client, which is not part of this code: no
// request leaves the machine and every activation or re-check is refused, so the program stays
// in trial. The static members below are the code's own one-line helpers.
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;

namespace Utilities
{
	public sealed class PageLoader
	{
		private readonly SessionContext session;
		private readonly MachineProfile profile;
		private readonly MethodHandler onActivated;
		private readonly MethodHandler onRevoked;
		private readonly MethodHandler onFailed;
		private readonly MethodHandler onConfirmed;

		public PageLoader(SessionContext session, MachineProfile profile, MethodHandler onActivated, MethodHandler onRevoked, MethodHandler onFailed, MethodHandler onConfirmed)
		{
			this.session = session;
			this.profile = profile;
			this.onActivated = onActivated;
			this.onRevoked = onRevoked;
			this.onFailed = onFailed;
			this.onConfirmed = onConfirmed;
		}

		/// <summary>
		/// Activates the profile's key (recheck false) or re-checks the stored licence (recheck
		/// true). The server is never reached: the failure handler gets the answer and Load
		/// throws, so callers take their failure path.
		/// </summary>
		public void Load(bool recheck)
		{
			this.profile.CachedValue = "The licence server refused the request.";
			if (!recheck && this.onFailed != null)
			{
				this.onFailed(this.profile);
			}
			throw new WebException(this.profile.CachedValue);
		}

		internal sealed class WebFetcher
		{
		}

		internal sealed class PageStatus
		{
		}

		internal static bool D<T0>(T0 thread, char key1, char key2) where T0 : class
		{
			return ((Thread)(object)thread).IsAlive;
		}

		internal static bool IsThreadAlive<T0>(T0 thread, char key1, char key2) where T0 : class
		{
			return ((Thread)(object)thread).IsAlive;
		}

		internal static int GetExpiryPart(ref DateTime date, int key1, char key2)
		{
			return date.Month;
		}

		internal static Match MatchPattern<T0, T1>(T0 input, T1 pattern, RegexOptions options, int key1, char key2) where T0 : class where T1 : class
		{
			return Regex.Match((string)(object)input, (string)(object)pattern, options);
		}
	}
}

/*
 * Pulls quoted, path-like strings out of script text as link candidates and screens each one with
 * rule checks. It also manages the response streams and the shared static Cookies container.
 * ParseLinks finds quoted runs and passes each one to ValidateLink, keeping only the runs it does
 * not reject, together with their start offsets. LoadCookies fills Cookies from the job's URLs and
 * any custom cookies, and InvokeHandler passes that same container to the dispatcher's handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Velrinia.WebSpider;

namespace Utilities
{
	public partial class SiteCrawler : ControlHelpers3, ICrawlSink
	{
		/// <summary>
		/// Returns true to reject the string. It rejects a bad first or last character, a
		/// backslash, pipe, bracket or brace elsewhere, or an ExcludedHosts pattern found at any
		/// position. After the scan it applies four more rules. Characters at the last index are
		/// not recorded as dots, slashes, queries or hashes.
		/// </summary>
		public static bool ValidateLink(ref string c)
		{
			char first = '?';
			char last = '?';
			bool hasPlus = false;
			int dotIndex = -1;
			int hashIndex = -1;
			int queryIndex = -1;
			int slashIndex = -1;
			int dotCount = 0;
			for (int i = 0; i < JobClient.ParseLength<string>(c, 982, '\u03EC'); i++)
			{
				char ch = RoundedPanel.GetCharAt<string>(c, i, 187, 215);
				if (i == 0)
				{
					if (ch == ')' || ch == '}' || ch == ';' || ch == '#' || ch == ':' || ch == '.' ||
						ch == '+' || ch == '\\' || ch == '!' || ch == '>' || ch == '<')
					{
						return true;
					}
					first = ch;
				}
				if (i == JobClient.ParseLength<string>(c, 307, '\u0109') - 1)
				{
					if (ch == '(' || ch == '=' || ch == '.' || ch == '+' || ch == '\\' || ch == '!' ||
						ch == '>' || ch == '<')
					{
						return true;
					}
					last = ch;
				}
				else if (ch == '+')
				{
					hasPlus = true;
				}
				else if (ch == '.')
				{
					dotIndex = i;
					dotCount++;
				}
				else if (ch == '/')
				{
					slashIndex = i;
				}
				else if (ch == '?')
				{
					queryIndex = i;
				}
				else if (ch == '#')
				{
					hashIndex = i;
				}
				else if (ch == '\\' || ch == '|' || ch == '[' || ch == ']' || ch == '{' || ch == '}')
				{
					return true;
				}
				foreach (string pattern in ExcludedHosts)
				{
					// Skips a pattern when fewer characters remain from i than the pattern is
					// long, so the comparison below stays inside c.
					if (JobClient.ParseLength<string>(c, 413, '\u01A7') - i - JobClient.ParseLength<string>(pattern, 783, '\u0335') < 0)
					{
						continue;
					}
					bool matches = true;
					for (int j = 0; j < JobClient.ParseLength<string>(pattern, 378, '\u0140'); j++)
					{
						if (RoundedPanel.GetCharAt<string>(c, i + j, 898, 1006) != RoundedPanel.GetCharAt<string>(pattern, j, 449, 429))
						{
							matches = false;
							break;
						}
					}
					if (matches)
					{
						return true;
					}
				}
			}
			// A plus sign between matching outer quotes marks a string concatenation rather than a
			// link.
			if (hasPlus && first == last && (first == '\'' || first == '"'))
			{
				return true;
			}
			// A single dot that comes after every slash, query and hash is rejected; for example,
			// "img/a.png" has its dot at 5 and its slash at 3.
			if (dotCount == 1 && dotIndex > hashIndex && dotIndex > queryIndex && dotIndex > slashIndex)
			{
				return true;
			}
			// Rejects when the dot precedes the hash, there is no query, and more than five
			// characters run from the hash to the end. With no dot, dotIndex is -1, so any hash
			// satisfies the first test.
			if (dotIndex < hashIndex && queryIndex < 0 && JobClient.ParseLength<string>(c, 870, '\u035C') - hashIndex > 5)
			{
				return true;
			}
			int markerIndex = c.IndexOf(ControlHelpers2.ResourceDecoder.DecodeString(0, 1336376045, 13L));
			// The decoded marker is allowed only when the query character sits directly before it.
			if (markerIndex != -1 && (queryIndex < 0 || queryIndex != markerIndex - 1))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Returns null, not an empty list, when no candidate survives. For the text "a/b" in
		/// quotes, the opening quote sets start to 1, the closing quote at 4 yields "a/b" at offset
		/// 1. A run needs at least two characters and a path sign, and it is skipped when the last
		/// character seen outside quotes was '+'. An opposite quote inside a run restarts the run
		/// at that quote.
		/// </summary>
		public static List<HeaderToken> ParseLinks(string c)
		{
			char quote = '?';
			char previous = '?';
			int start = -1;
			bool inQuote = false;
			bool looksLikePath = false;
			List<HeaderToken> result = null;
			for (int i = 0; i < c.Length; i++)
			{
				char ch = RoundedPanel.GetCharAt<string>(c, i, 668, 752);
				if (inQuote && (ch == '.' || ch == '/'))
				{
					looksLikePath = true;
				}
				if (ch == '\'' || ch == '"')
				{
					if (!inQuote || ch != quote)
					{
						quote = ch;
						start = i + 1;
						inQuote = true;
					}
					else
					{
						if (looksLikePath && i - start > 1 && previous != '+')
						{
							string text = ParsingCoordinator.ExtractSubstring<string>(c, start, i - start, 228, 148);
							if (!ValidateLink(ref text))
							{
								if (result == null)
								{
									result = new List<HeaderToken>();
								}
								result.Add(new HeaderToken(text, start));
							}
						}
						looksLikePath = false;
						inQuote = false;
					}
				}
				if (!inQuote && !FrameNode.rq(ch, 209, 224))
				{
					previous = ch;
				}
			}
			return result;
		}
		/// <summary>
		/// Each close has its own try, so a failure on the response still lets the stream be
		/// closed. Both references are cleared either way.
		/// </summary>
		public void CloseStreams()
		{
			try
			{
				if (Response != null)
				{
					ChoiceDialog.CloseResponse<WebResponse>(Response, '\u025F', 602);
				}
			}
			catch
			{
			}
			try
			{
				if (ResponseStream != null)
				{
					ConstraintBuilder.ProcessStream<Stream>(ResponseStream, 59, 89);
				}
			}
			catch
			{
			}
			if (IsSecure && state.o)
			{
				state.D += 500;
			}
			ResponseStream = null;
			Response = null;
		}
		protected void IncrementCounter()
		{
			count++;
		}
		/// <summary>
		/// Does nothing for a null context or when cookies are not accepted. The container is
		/// created once and reused. Each custom cookie is added on its own, so one failure does not
		/// stop the rest.
		/// </summary>
		public static void LoadCookies(ProjectContext c)
		{
			if (c == null)
			{
				return;
			}
			CookiePreference preference = c.preferences.l();
			if (preference == null || !preference.shouldAcceptAndReturnCookies)
			{
				return;
			}
			if (Cookies == null)
			{
				Cookies = new CookieContainer();
			}
			if (preference.shouldImportInternetExplorerCookies)
			{
				SeedCookieContainer(c);
			}
			if (preference.shouldUseCustomCookies && preference.customCookies != null)
			{
				foreach (Cookie cookie in preference.customCookies)
				{
					try
					{
						SessionSettings.R<Cookie, CookieContainer>(Cookies, cookie, '\u0082', 181);
					}
					catch
					{
					}
				}
			}
		}
		/// <summary>
		/// A failure on any URL, or a result that is not a string array, silently ends the seeding.
		/// </summary>
		public static void SeedCookieContainer(ProjectContext c)
		{
			try
			{
				string[] urls = c.mainJobAdapter.H() as string[];
				foreach (string url in urls)
				{
					ControlSizer.C(new Uri(url), Cookies);
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Runs Dispatcher.h through host.Invoke with the string and the shared Cookies, and casts
		/// the result to bool.
		/// </summary>
		protected bool InvokeHandler(string c)
		{
			HostBase host = Dispatcher;
			ControlHelpers8.HandlerDelegate handler = new ControlHelpers8.HandlerDelegate(Dispatcher.h);
			return (bool)host.Invoke(handler, new object[] { c, Cookies });
		}
		private void ResetState2()
		{
			ReadIndex = 0;
			state.U = 0;
		}
	}
}

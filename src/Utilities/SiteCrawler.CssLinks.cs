/*
 * Finds url(...) references and @import targets in CSS-style text, records each as a token holding
 * its text and starting offset, and passes the list to ResolveLinks. ResolveLinks makes each path
 * absolute, runs it through the normalizer, and, when Cancelled and IsSameHost are both set, hands
 * it to ProcessLink. ProcessLink's return values build up a running offset shift that is added to
 * each later token's offset.
 */
namespace Utilities
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	public partial class SiteCrawler : ControlHelpers3, ICrawlSink
	{
		protected void ParseDocument(string c, SiteCrawler.FetchMode d)
		{
			if (c == null)
			{
				return;
			}
			// Input under six characters is skipped, which matches the length of the shortest
			// reference with content, "url(x)".
			if (c.Length < 6)
			{
				return;
			}
			// Holds the closing delimiter the open capture waits for: ')' after url( and '"' after
			// a quoted @import.
			char value = ')';
			bool flag = false;
			List<SiteCrawler.HeaderToken> list = null;
			int start = 0;
			StringBuilder stringBuilder = this.ResetNameBuffer();
			int index = 0;
			while (index < c.Length)
			{
				char c2 = c[index];
				if (flag)
				{
					// A delimiter preceded by a backslash is escaped, so it stays part of the
					// captured text.
					if (c2 == value && c[index - 1] != '\\')
					{
						SiteCrawler.HeaderToken token = new SiteCrawler.HeaderToken(stringBuilder.ToString(), start);
						SiteCrawler.HeaderToken.Normalize(ref token);
						// Tokens that normalize to empty are dropped, and the list is created only
						// for the first kept token.
						if (token.Value.Length > 0)
						{
							if (list == null)
							{
								list = new List<SiteCrawler.HeaderToken>();
							}
							list.Add(token);
						}
						flag = false;
						stringBuilder = this.ResetNameBuffer();
					}
					else
					{
						stringBuilder.Append(c2);
					}
				}
				else if (c2 == '(')
				{
					// For "a:url(b.png)", '(' sits at index 5, the three characters before it
					// spell "url", capture starts at 6 and yields "b.png".
					if (index >= 3 && c[index - 3] == 'u' && c[index - 2] == 'r' && c[index - 1] == 'l')
					{
						flag = true;
						start = index + 1;
						value = ')';
					}
				}
				else if (c2 == '@')
				{
					if (index + 10 < c.Length && c[index + 1] == 'i' && c[index + 2] == 'm' && c[index + 3] == 'p' && c[index + 4] == 'o' && c[index + 5] == 'r' && c[index + 6] == 't')
					{
						index += 7;
						// The post-increment leaves index one past the first non-space character,
						// so c[index - 1] is that character.
						while (index < c.Length && char.IsWhiteSpace(c[index++]))
						{
						}
						if (c[index - 1] == '"')
						{
							flag = true;
							start = index;
							value = '"';
							// Steps back so the loop's increment lands just after the opening
							// quote.
							index--;
						}
						else if (c[index - 1] == 'u' && index + 2 < c.Length && c[index] == 'r' && c[index + 1] == 'l' && c[index + 2] == '(')
						{
							// Moves onto 'l' so the loop's increment reaches '(' and the url
							// branch picks it up.
							index++;
						}
					}
				}
				index++;
			}
			if (list != null && list.Count > 0)
			{
				this.ResolveLinks(list, c.Length, d, true);
			}
		}

		protected void FetchStart()
		{
			this.ParseDocument(this.ReadTextUntil("@import start.htm"), SiteCrawler.FetchMode.Idle);
		}

		protected void CheckUrl()
		{
			if (this.Cancelled)
			{
				string value = base.Job.url.Trim();
				if (value.IndexOf(".asp?") != -1 || value.IndexOf(".phtml?") != -1 || value.IndexOf(".php") != -1)
				{
					if (this.ReadStreamLoop() == -1)
					{
						this.WriteBufferToFile();
					}
				}
				else
				{
					this.ReadDecodedValue("<base href=\"");
				}
			}
		}

		protected void ResolveLinks(List<SiteCrawler.HeaderToken> c, int d, SiteCrawler.FetchMode aa, bool ac)
		{
			if (c == null)
			{
				return;
			}
			// The shift starts at Buffer.Count minus the document length minus the mode's numeric
			// value, and stays 0 unless Cancelled and IsSameHost are set.
			int num = (this.Cancelled && this.IsSameHost) ? (this.Buffer.Count - d - (int)aa) : 0;
			bool flag = false;
			bool flag2 = false;
			using (List<SiteCrawler.HeaderToken>.Enumerator enumerator = c.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SiteCrawler.HeaderToken qy = enumerator.Current;
					string value = qy.Value;
					// Relative paths are combined with Host and UserAgent.
					if (!PathHelper.IsValidDrivePath(qy.Value))
					{
						value = PathHelper.CombinePaths(base.Host, base.UserAgent, qy.Value);
					}
					ConfigEntry q = new ConfigEntry(value, (string)null, (ac && this.IsSameHost) ? LinkKind.Rewrite : LinkKind.Normal);
					flag2 = this.Normalizer.ProcessJob(ref q, this.FoundPages, this.ExcludedRequests, ref flag);
					if (!flag2 && this.Cancelled && this.IsSameHost)
					{
						num += this.ProcessLink(qy.Value, qy.Length, flag, flag2, num + qy.Offset, LinkKind.Resource);
					}
				}
			}
		}

		protected void ProcessContent(string c, SiteCrawler.FetchMode d)
		{
			if (c == null)
			{
				return;
			}
			// Passing false means these links are never marked LinkKind.Rewrite.
			this.ResolveLinks(ParseLinks(c), c.Length, d, false);
		}
	}
}

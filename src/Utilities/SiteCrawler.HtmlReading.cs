/*
 * Reads HTML one character at a time from ReadStreamLoop, which returns -1 at end of stream, and
 * splits it into tag names, attribute names, attribute values and element text. Tag and attribute
 * reads share the reused NameBuffer, so each result must be turned into a string before the next
 * read resets it. ReadDecodedValue and ReadTextUntil read up to a named closing tag: the first
 * hands nested tags to ParseLinks, the second keeps them as text. ProcessPage drives one job: it
 * resets per-page state, processes the URL, repeats while ProcessNextJob asks, then records the
 * job as completed or failed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Utilities
{
	public partial class SiteCrawler : ControlHelpers3, ICrawlSink
	{
		private StringBuilder ResetNameBuffer()
		{
			this.NameBuffer.Length = 0;
			return this.NameBuffer;
		}

		private StringBuilder ResetValueBuffer()
		{
			this.Builder.Length = 0;
			return this.Builder;
		}

		/// <summary>
		/// Consumes the delimiter. The flag is true when the name ended on '&gt;' or '&lt;' or at
		/// end of stream, and false when whitespace or a quote stopped it. For example, "br&gt;"
		/// gives ("br", true) and "a href" gives ("a", false).
		/// </summary>
		protected SiteCrawler.LinkScanState ReadTag()
		{
			StringBuilder text = this.ResetNameBuffer();
			int value;
			while ((value = this.ReadStreamLoop()) != -1)
			{
				char c = (char)value;
				if (c == '>' || c == '<')
				{
					return new SiteCrawler.LinkScanState(text.ToString(), true);
				}
				if (c == ' ' || c == '"' || c == '\'' || c == '\r' || c == '\n' || c == '\t')
				{
					return new SiteCrawler.LinkScanState(text.ToString(), false);
				}
				text.Append(c);
			}
			return new SiteCrawler.LinkScanState(text.ToString(), true);
		}

		protected string ReadAttributeName()
		{
			// At end of stream this returns a space, so an exhausted stream also yields null.
			char c = this.NextNormalizedChar();
			if (c == ' ' || c == '>')
			{
				return null;
			}
			StringBuilder name = this.ResetNameBuffer();
			name.Append(c);
			bool afterSpace = false;
			int value;
			while ((value = this.ReadStreamLoop()) != -1)
			{
				c = (char)value;
				// After a space, a character that passes this test clears the buffer and starts a
				// new name, so only the last name before '=' is kept. Other characters are
				// appended to the current name.
				if (afterSpace && ControlHelpers2.CheckLetter(c, '\u0084', 247))
				{
					name = this.ResetNameBuffer();
					afterSpace = false;
				}
				else if (c == ' ')
				{
					afterSpace = true;
					continue;
				}
				else if (c == '=')
				{
					return NetworkUtilities.NormalizePathText(name.ToString(), 669, 'ˏ');
				}
				else if (c == '>')
				{
					return null;
				}
				name.Append(c);
			}
			return null;
		}

		protected SiteCrawler.LinkScanState ReadQuotedValue()
		{
			// An unquoted value is read like a tag name, with this first character put back in
			// front.
			char quote = this.NextNormalizedChar();
			if (quote != '\'' && quote != '"')
			{
				SiteCrawler.LinkScanState tag = this.ReadTag();
				tag.Text = quote + tag.Text;
				return tag;
			}
			StringBuilder text = this.ResetNameBuffer();
			int value;
			while ((value = this.ReadStreamLoop()) != -1)
			{
				char c = (char)value;
				if (c == quote)
				{
					// Reading stops only at the same quote kind, so the other kind may appear
					// inside. The flag is true only if the stream ended first.
					return new SiteCrawler.LinkScanState(text.ToString(), false);
				}
				text.Append(c);
			}
			return new SiteCrawler.LinkScanState(text.ToString(), true);
		}

		/// <summary>
		/// Returns null when the content is empty. Nested tags other than the closing one go to
		/// ParseLinks and are left out of the text.
		/// </summary>
		protected string ReadDecodedValue(string tagName)
		{
			int previous = 0;
			List<byte> bytes = new List<byte>();
			bool afterOpen = false;
			int value;
			while ((value = this.ReadStreamLoop()) != -1)
			{
				char c = (char)value;
				if (afterOpen)
				{
					afterOpen = false;
					// A '<' followed by whitespace is not a tag, so both characters are kept as
					// text.
					if (c == ' ' || c == '\n' || c == '\t' || c == '\r')
					{
						bytes.Add(60);
						bytes.Add((byte)value);
						continue;
					}
					SiteCrawler.LinkScanState tag = this.ReadTag();
					if (c == '/' && OptionsPanel.MatchesText(tagName, tag.Text.Trim().ToLower(), 990, 1000))
					{
						break;
					}
					tag.Text = c + tag.Text;
					this.ParseLinks(ref tag);
					continue;
				}
				if (c == '<')
				{
					afterOpen = true;
					previous = value;
					continue;
				}
				// Whitespace runs collapse: tab, CR and LF become a space, and whitespace after a
				// space is dropped, so "a \n\tb" becomes "a b".
				if (previous == 32)
				{
					if (value == 32 || value == 9 || value == 13 || value == 10)
					{
						continue;
					}
				}
				else if (value == 9 || value == 13 || value == 10)
				{
					value = 32;
				}
				bytes.Add((byte)value);
				previous = value;
			}
			if (bytes.Count == 0)
			{
				return null;
			}
			// Resolved once per page, at the first non-empty value. ProcessPage clears encoding,
			// state.F and CharsetName before each page.
			if (this.encoding == null)
			{
				this.encoding = EncodingResolver.ResolveEncoding(this.state.F, this.CharsetName);
			}
			string text = this.encoding.GetString(bytes.ToArray());
			if (text.IndexOf('&') != -1)
			{
				text = HttpUtility.HtmlDecode(text);
			}
			return text;
		}

		/// <summary>
		/// Nested tags are written back as '&lt;', the first character and the name, then '&gt;' or
		/// a space per the flag. Attributes after that space pass through as plain characters.
		/// </summary>
		protected string ReadTextUntil(string tagName)
		{
			StringBuilder text = new StringBuilder();
			bool afterOpen = false;
			int value;
			while ((value = this.ReadStreamLoop()) != -1)
			{
				char c = (char)value;
				if (!afterOpen)
				{
					text.Append(c);
					if (c == '<')
					{
						afterOpen = true;
					}
					continue;
				}
				afterOpen = false;
				if (c == ' ' || c == '\r' || c == '\n' || c == '\t')
				{
					text.Append(c);
					continue;
				}
				SiteCrawler.LinkScanState tag = this.ReadTag();
				if (c == '/' && OptionsPanel.MatchesText(tagName, tag.Text.Trim().ToLower(), 252, 202))
				{
					// Removes the '<' that opened the closing tag, so the result ends just before
					// it.
					for (int index = text.Length - 1; index > -1; index--)
					{
						if (text[index] == '<')
						{
							text.Remove(index, 1);
							break;
						}
					}
					return text.ToString();
				}
				text.Append(c);
				text.Append(tag.Text);
				text.Append(tag.IsQuoted ? '>' : ' ');
			}
			return text.ToString();
		}

		protected char NextNormalizedChar()
		{
			int value;
			while ((value = this.ReadStreamLoop()) != -1)
			{
				if (value != 32 && value != 9 && value != 13 && value != 10)
				{
					return (char)value;
				}
			}
			return ' ';
		}

		/// <summary>
		/// Returns false only when there is no job or its level is deeper than the limit, where -1
		/// means no limit. Once work starts it returns true, even if the page fails.
		/// </summary>
		public bool ProcessPage()
		{
			PageResults.ResultEnumerator.ResetEvent(this.Scheduler.resumeSignal, 336, 341);
			if (base.Job == null)
			{
				return false;
			}
			if (base.ParsingConstraints.depth != -1 && base.Job.level > base.ParsingConstraints.depth)
			{
				return false;
			}
			bool handled = false;
			this.Scheduler.activeCount++;
			try
			{
				while (true)
				{
					try
					{
						// When cancelled, buffered data and pending text are dropped before the
						// per-page reset below.
						if (this.Cancelled)
						{
							this.Buffer.Clear();
							this.state.L = -1;
							this.PendingText = null;
						}
						this.state.F = null;
						this.CharsetName = null;
						this.encoding = null;
						this.ClearPages();
						this.ResetState2();
						this.ProcessUrl(base.Job.url);
						// A true result runs the whole reset and fetch again.
						if (this.ProcessNextJob(ref handled))
						{
							continue;
						}
						// Links found on this page are handed on one level deeper than the job.
						this.NotifyPages((short)(base.Job.level + 1));
						this.Context.AddCompletedParsingJob(base.Job);
						this.Context.GetStatistics().u(base.BytesReceived);
						if (this.Cancelled)
						{
							this.WriteBufferToFile();
						}
						break;
					}
					catch (Exception)
					{
						// Streams are closed before ProcessNextJob may start another pass.
						this.CloseStreams();
						if (base.Job != null && !this.Cancelled2)
						{
							if (this.ProcessNextJob(ref handled))
							{
								continue;
							}
							// The links found before the failure are forgotten, so another page or
							// a retry finds them again.
							this.EnqueueAllPages();
							this.Context.AddFailedParsingJob(base.Job);
						}
						else if (this.Cancelled2)
						{
							// A page cut short by a pause is fetched again at resume. The links it
							// found that the window has not queued are forgotten, so they are found
							// again then; a call to the window cut short hands over an empty list.
							this.EnqueueAllPages();
							this.ClearPages();
						}
						break;
					}
				}
			}
			finally
			{
				this.Scheduler.activeCount--;
			}
			return true;
		}
	}
}

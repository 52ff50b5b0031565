/*
 * Part of the crawler class, holding its page-notification step, a finished flag, static setup and
 * small helper types. NotifyPages passes found pages, then excluded requests, to Callback through
 * Dispatcher, and wakes the scheduler when work remains. The static constructor fills the shared
 * static fields before any instance or static member is used, including the separator set that
 * HeaderToken.Normalize reads. Normalize updates a token in place, so its Offset keeps pointing
 * into the text the token came from.
 */
namespace Utilities
{
    using System;
    using System.Text;
    using Velrinia.WebSpider;
    using Velrinia.Application.WebSpiderFamily.UserInterface.Model;

    public partial class SiteCrawler : ControlHelpers3, ICrawlSink
    {
        protected void NotifyPages(short depth)
        {
            // A limit of -1 means no depth limit; with a limit of 3, depths 0 to 3 report their
            // found pages and depth 4 skips that call.
            if ((this.ParsingConstraints.depth == -1) || (depth <= this.ParsingConstraints.depth))
            {
                // The argument array carries the depth, found pages, job queue and job, so
                // Callback's parameters must accept that shape.
                this.Dispatcher.Invoke(this.Callback, new object[] { depth, this.FoundPages, this.jobQueue, base.Job });
            }

            // The scheduler is resumed while anything is left to parse. The excluded-requests
            // report always runs, even past the depth limit.
            if ((this.FoundPages.Count > 0) || (this.Context.pendingParsingJobQueue.GetCount() > 0))
            {
                this.Scheduler.resumeSignal.Set();
            }
            this.Dispatcher.Invoke(this.Callback, new object[] { depth, this.ExcludedRequests, base.Queue, base.Job });
        }

        /// <summary>
        /// Finished is only ever set to true here, through MarkFinished; no member shown clears it
        /// again.
        /// </summary>
        public bool IsFinished()
        {
            return this.Finished;
        }

        internal void MarkFinished()
        {
            this.Finished = true;
        }

        static SiteCrawler()
        {
            // Stores the index of the last '.' in a looked-up string, or -1 if the string has
            // none.
            ConnectionLimit = ExtensionHelpers.Lookup(387213260, 3, 2).LastIndexOf('.');
            InitialCapacity = 100;
            MaxPendingJobs = 100;
            HeaderBytes = ConfigHolder.TypeLookup.GetEncoding(977, 1020).GetBytes(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(8, 1361765526, 2, 1));
            FooterBytes = ConfigHolder.TypeLookup.GetEncoding(793, 820).GetBytes(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(19, 1361765476, 3, 7));
            ByteType = typeof(byte);
            SeparatorChars = new char[] { '~' };

            // The sixteen entries alternate between the two lookup helpers, and the whole array is
            // then published as ExcludedHosts.
            string[] invarStrings = new string[16];
            invarStrings[0] = ExtensionHelpers.Lookup(387219342, 12, 6);
            invarStrings[1] = ConfigHolder.TypeLookup.NameOf(8, typeof(Velrinia.WebSpider.Preferences.PreferenceKey), null, 2095208509);
            invarStrings[2] = CollectionCloner.Resolve(4, 12, 425934866, null);
            invarStrings[3] = ConfigHolder.TypeLookup.NameOf(4, typeof(HardwareFingerprint.BitWidth), null, 2095208500);
            invarStrings[4] = CollectionCloner.Resolve(0, 10, 425934867, null);
            invarStrings[5] = ConfigHolder.TypeLookup.NameOf(0, typeof(ApplicationContext.AppConstants), null, 2095208507);
            invarStrings[6] = CollectionCloner.Resolve(1, 22, 425934893, null);
            invarStrings[7] = ConfigHolder.TypeLookup.NameOf(3, typeof(UrlFetcher), null, 2095208453);
            invarStrings[8] = CollectionCloner.Resolve(5, 2, 425934892, null);
            invarStrings[9] = ConfigHolder.TypeLookup.NameOf(6, typeof(HashHelper), null, 2095208454);
            invarStrings[10] = CollectionCloner.Resolve(2, 16, 425934880, null);
            invarStrings[11] = ConfigHolder.TypeLookup.NameOf(5, typeof(EventHelper), null, 2095208462);
            invarStrings[12] = CollectionCloner.Resolve(2, 2, 425934909, null);
            invarStrings[13] = ConfigHolder.TypeLookup.NameOf(7, typeof(IItemCollection), null, 2095208465);
            invarStrings[14] = CollectionCloner.Resolve(3, 14, 425934907, null);
            invarStrings[15] = ConfigHolder.TypeLookup.NameOf(4, typeof(ApplicationContext.AppConstants), null, 2095208469);
            ExcludedHosts = invarStrings;
        }

        /// <summary>
        /// Fixed numeric caps shared by every crawler instance, read as static readonly fields
        /// rather than constants.
        /// </summary>
        internal sealed class CrawlLimits
        {
            public static readonly int MaxBodyBytes = 2000000;
            public static readonly int MaxHeaderBytes = 150000;
            public static readonly int MaxTotalBytes = 4000000;
            public static readonly int MaxLinkBytes = 250000;
            public static readonly int MaxFileBytes = 2000000;
            public static readonly int MaxTextBytes = 300000;
        }

        public struct HeaderToken
        {
            public string Value;
            public int Offset;
            public int Length;

            /// <summary>
            /// Length is taken from the raw value, and a null value throws here. Normalize later
            /// resets Length to match the cleaned value.
            /// </summary>
            public HeaderToken(string value, int offset)
            {
                this.Length = value.Length;
                this.Value = value;
                this.Offset = offset;
            }

            public static void Normalize(ref SiteCrawler.HeaderToken token)
            {
                // Whitespace and leading '~' characters are removed before checking for a quote. A
                // result that is empty returns early, leaving the token unchanged.
                string text = token.Value.Trim();
                text = text.TrimStart(SiteCrawler.SeparatorChars).Trim();
                if (text.Length < 1)
                {
                    return;
                }

                char quote = text[0];
                if ((quote == '\'') || (quote == '"'))
                {
                    // Trim strips every copy of the quote character from both ends. For example,
                    // Value " 'abc'" at Offset 10 gives "abc", and Offset becomes 10 + 1 + 1 = 12,
                    // the position of 'a' in the source.
                    text = text.Trim(new char[] { quote });
                    token.Offset = token.Offset + (token.Value.IndexOf(quote) + 1);
                    token.Value = text;
                }
                else if (text.StartsWith(ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 6, 0L, 296616238))
                    && text.EndsWith(ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 8, 1L, 296616239)))
                {
                    // Removes six characters from each end, so the text between the two markers is
                    // kept.
                    text = text.Substring(6, text.Length - 12);
                    token.Offset = token.Offset + (token.Value.IndexOf(ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 4, 10L, 296616232)) + 6);
                    token.Value = text;
                }

                // When neither case matches, Value keeps its original untrimmed text, so Length is
                // unchanged.
                token.Length = token.Value.Length;
            }
        }

        /// <summary>
        /// Pairs scanned text with a flag telling whether it was found inside quotes.
        /// </summary>
        protected struct LinkScanState
        {
            public string Text;
            public bool IsQuoted;

            public LinkScanState(string text, bool isQuoted)
            {
                this.Text = text;
                this.IsQuoted = isQuoted;
            }
        }

        protected internal enum FetchMode : int
        {
            Queued = 1,
            Failed = 9,
            Idle = 0,
            Stopped = 8,
            Listed = 0,
            Junk = 1,
        }

        /// <summary>
        /// Byte-backed, so each value fits in a single byte.
        /// </summary>
        protected enum ContentKind : byte
        {
            None = 0,
            Anchor = 1,
            Image = 2,
            Script = 3,
        }
    }
}

/*
 * Decides, for each link found during a crawl, whether it is queued for parsing, queued for
 * download, or dropped. Configure copies settings from a ProjectContext into fields, seeds the two
 * job counters from the context's queue sizes, and compiles pattern rules into two ScopeRuleSet
 * instances; the constructor calls it, and ProcessJob relies on those fields. ProcessJob then
 * checks host scope, the IsAllowed rule chain, optional size limits via a network request,
 * de-duplication against the adapter's link sets, and the parse or download caps. Accepted URLs
 * are added to the adapter's current link set through AddToSetLocked. The static helpers split
 * URLs and derive the host and root domain used along the way.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Velrinia.WebSpider;

namespace Utilities
{
    public class CrawlController
    {
        /// <summary>
        /// Lowercase host used by IsInScope when only the main server is allowed; set in Configure
        /// from GetRootDomain with DNS resolution enabled, and null until then.
        /// </summary>
        protected string baseHost;
        protected ProjectContext projectContext;
        protected PageInfo pageInfo;
        protected ParsingConstrains parsingConstraints;
        protected DownloadConstrains downloadConstraints;
        protected MainJobAdapter mainJobAdapter;
        /// <summary>
        /// Set obtained from mainJobAdapter.GetCurrentLinkSet in Configure; accepted URLs are added
        /// to it only through AddToSetLocked.
        /// </summary>
        protected HashSet<string> visitedUrls;
        /// <summary>
        /// True when the download constraints have the default category file type; then a link with
        /// no size range of its own falls back to sizeRange and is still considered for download.
        /// </summary>
        protected bool isFiltered;
        /// <summary>
        /// Set from the LookupKeyF file type; decides whether links of kind o are forced into the
        /// download path, which skips the size check.
        /// </summary>
        protected bool isFileDownload;
        protected SizeRange sizeRange;
        /// <summary>
        /// Cap on parse jobs; -1 until Configure reads it, and a value equal to
        /// CacheLimits.MinCacheBytes is replaced with CacheLimits.MaxCacheBytes.
        /// </summary>
        private int parsingLimit;
        // metric
        internal volatile int parsingJobCount;
        /// <summary>
        /// Running totals of jobs already known to the context plus ones accepted here. They are
        /// compared against the caps after a post-increment, so each link that gets past the rules
        /// and de-duplication raises the count even when the cap then refuses it.
        /// </summary>
        internal volatile int downloadJobCount;
        /// <summary>
        /// Compiled Include and Exclude regex lists, loaded from parsingConstraints and
        /// downloadConstraints respectively at the end of Configure.
        /// </summary>
        private CrawlController.ScopeRuleSet parsingRules;
        private CrawlController.ScopeRuleSet downloadRules;
        /// <summary>
        /// Download cap kept in Total; -1 until Configure, where Limits.NoLimit is replaced with
        /// Limits.MaxBytes.
        /// </summary>
        private ColumnSorter.Counter downloadLimit;

        static CrawlController()
        {
            Bootstrap.Q();
        }

        /// <summary>
        /// Sets both limits to -1 and creates empty rule sets before Configure, so a null context
        /// leaves the object with those defaults and no other fields set.
        /// </summary>
        public CrawlController(ProjectContext context)
        {
            parsingLimit = -1;
            downloadLimit.Total = -1;
            parsingRules = new CrawlController.ScopeRuleSet();
            downloadRules = new CrawlController.ScopeRuleSet();
            Configure(context);
        }

        /// <summary>
        /// Drops the references to the context and its settings objects; the other fields are left
        /// as they are.
        /// </summary>
        ~CrawlController()
        {
            projectContext = null;
            pageInfo = null;
            parsingConstraints = null;
            downloadConstraints = null;
        }

        /// <summary>
        /// A null context is ignored and the previous state stays. projectContext must be stored
        /// before NeedsRootDomain runs, since it reads the current job from it. The counters are
        /// seeded from the pending, completed, failed and suspended queues, plus the adapter's job
        /// count for parsing, so counting continues from where the project's queues stand.
        /// </summary>
        public void Configure(ProjectContext context)
        {
            if (context == null) return;
            projectContext = context;
            pageInfo = context.preferences.parsingPreference.pageInfo;
            parsingConstraints = context.parsingConstrains;
            downloadConstraints = context.downloadConstrains;
            isFiltered = downloadConstraints.HasFileType(DownloadConstrains.ConstraintKeys.DefaultCategoryKey);
            isFileDownload = downloadConstraints.HasFileType(DownloadConstrains.ConstraintKeys.LookupKeyF);
            sizeRange = downloadConstraints.GetDefaultSizeRange();
            // baseHost is recomputed only when the current job's host is not already covered by
            // it, so a later Configure call on the same host keeps the earlier value.
            if (NeedsRootDomain())
            {
                baseHost = GetRootDomain(context.GetCurrentJob().url, true);
            }

            mainJobAdapter = context.mainJobAdapter;
            visitedUrls = context.mainJobAdapter.GetCurrentLinkSet();
            parsingLimit = projectContext.preferences.parsingPreference.H();
            downloadLimit.Total = projectContext.preferences.downloadPreference.E();

            parsingJobCount = projectContext.pendingParsingJobQueue.H()
                + projectContext.completedParsingJobs.H()
                + projectContext.failedParsingJobs.H()
                + projectContext.suspendedParsingJobs.H()
                + projectContext.mainJobAdapter.GetJobCount();
            if (parsingLimit == CacheLimits.MinCacheBytes)
            {
                parsingLimit = CacheLimits.MaxCacheBytes;
            }

            downloadJobCount = projectContext.pendingDownloadJobQueue.H()
                + projectContext.completedDownloadJobs.H()
                + projectContext.failedDownloadJobs.H()
                + projectContext.suspendedDownloadJobs.H();
            if (downloadLimit.Total == Limits.NoLimit)
            {
                downloadLimit.Total = Limits.MaxBytes;
            }

            // Rule lists are rebuilt each time Configure runs; SetPatterns reuses or clears the
            // existing lists.
            parsingRules.LoadRules(parsingConstraints);
            downloadRules.LoadRules(downloadConstraints);
        }

        /// <summary>
        /// Returns false when there is no context or current job and true when baseHost is unset.
        /// It also returns false when the current host equals baseHost by MatchesText, or ends with
        /// a decoded prefix followed by baseHost, so a host already covered by baseHost keeps it.
        /// </summary>
        private bool NeedsRootDomain()
        {
            if (projectContext == null)
            {
                return false;
            }
            if (projectContext.GetCurrentJob() == null)
            {
                return false;
            }
            string host = ExtractHost(projectContext.GetCurrentJob().url);
            if (baseHost == null)
            {
                return true;
            }
            if (OptionsPanel.MatchesText<string, string>(host, baseHost, 310, 256))
            {
                return false;
            }
            if (host.EndsWith(ErrorBase.ConcatStrings<string, string>(ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371498, 13L), baseHost, 'ƞ', 'ƿ')))
            {
                return false;
            }
            return true;
        }

        public bool ProcessJob(ref ConfigEntry entry, IList<ConfigEntry> toParse, IList<ConfigEntry> toDownload, ref bool isPage)
        {
            string url = NormalizeUrl(entry.Name);
            bool isNew = !mainJobAdapter.ContainsLinkInAnySet(ref url);

            // Page path: link kinds f and P, or a name whose extension pageInfo lists, go to the
            // parse queue.
            if (entry.Kind == LinkKind.f || entry.Kind == LinkKind.P || pageInfo.HasExtension(entry.EncodedName))
            {
                isPage = true;
                // Kinds P and o skip the main-server check; other kinds must pass IsInScope.
                if (entry.Kind != LinkKind.P && entry.Kind != LinkKind.o && !IsInScope(entry.Name))
                {
                    return true;
                }
                if (!IsAllowed(parsingConstraints, entry, parsingRules))
                {
                    return true;
                }
                // Checked after the rules, so rejected links report true even when already known.
                if (!isNew)
                {
                    return false;
                }
                // Post-increment: with parsingLimit 10 and the counter at 10, parsed is 10, the
                // link is refused, and the counter becomes 11.
                int parsed = parsingJobCount++;
                if (parsed >= parsingLimit)
                {
                    return false;
                }
                toParse.Add(entry);
                // Recorded as seen only after being queued, so a link refused by the cap is not
                // marked and can be considered again later.
                mainJobAdapter.AddToSetLocked(visitedUrls, ref url);
                return false;
            }

            isPage = false;
            // A per-name size range from the download constraints wins; when filtering is on and
            // none exists, the default range applies.
            SizeRange range = downloadConstraints.GetSizeRange(entry.EncodedName);
            if (isFiltered && range == null)
            {
                range = sizeRange;
            }

            // Kind q is always forced into download and kind o only when isFileDownload is set.
            // Forced links skip the size check but still go through IsAllowed.
            bool forced;
            if (entry.Kind == LinkKind.q)
            {
                forced = true;
            }
            else if (entry.Kind == LinkKind.o)
            {
                forced = isFileDownload;
            }
            else
            {
                forced = false;
            }

            // Without forcing, filtering or a size range, the link is not a download candidate and
            // is rejected.
            if (!forced && !isFiltered && range == null)
            {
                return true;
            }
            if (!IsAllowed(downloadConstraints, entry, downloadRules))
            {
                return true;
            }
            // IsSizeInRange may make a network request, so it runs after the rule checks and
            // before the duplicate test.
            if (!forced && range != null && !IsSizeInRange(entry.Name, range))
            {
                return true;
            }
            if (!isNew)
            {
                return false;
            }
            // Same post-increment cap pattern as parsing, against downloadLimit.Total.
            int downloaded = downloadJobCount++;
            if (downloaded >= downloadLimit.Total)
            {
                return false;
            }
            toDownload.Add(entry);
            mainJobAdapter.AddToSetLocked(visitedUrls, ref url);
            return false;
        }

        /// <summary>
        /// Forwards to ProcessJob with the same arguments, result and side effects.
        /// </summary>
        public bool Evaluate(ref ConfigEntry entry, IList<ConfigEntry> toParse, IList<ConfigEntry> toDownload, ref bool isPage)
        {
            return ProcessJob(ref entry, toParse, toDownload, ref isPage);
        }

        public static string NormalizeUrl(string url)
        {
            if (url == null)
            {
                return null;
            }
            int pound_char_index = RegistryHelper.IndexOfLastChar<string>(url, '#', 367, 350);
            if (pound_char_index != -1)
            {
                url = ParsingCoordinator.ExtractSubstring<string>(url, 0, pound_char_index, 212, 164);
            }
            return url.TrimEnd(new char[] { '/', '\\', '?' });
        }

        /// <summary>
        /// Marks a URL as seen without any rule or cap checks and without changing the job
        /// counters. Returns true only when the normalized URL was new and has now been added to
        /// visitedUrls.
        /// </summary>
        public bool TryEnqueue(string url)
        {
            url = NormalizeUrl(url);
            if (url == null)
            {
                return false;
            }
            if (mainJobAdapter.ContainsLinkInAnySet(ref url))
            {
                return false;
            }

            mainJobAdapter.AddToSetLocked(visitedUrls, ref url);

            return true;
        }

        /// <summary>
        /// Takes DownloadWorker.ExtractPath's result, drops everything from the ':' found by
        /// FindCharIndex, and lowercases the rest; a result of 'Example.com:8080' becomes
        /// 'example.com'.
        /// </summary>
        internal static string ExtractHost(string url)
        {
            string host;
            int colon_index;
            host = DownloadWorker.ExtractPath(url);
            colon_index = DownloadManager.FindCharIndex<string>(host, ':', 217, '®');
            if (colon_index != -1)
            {
                host = ParsingCoordinator.ExtractSubstring<string>(host, 0, colon_index, 947, 963);
            }
            return host.ToLower();
        }

        /// <summary>
        /// Derives the base host from the URL's host labels. Hosts with at most two labels go to
        /// TrimToDomain, as do those whose last label is empty, longer than two characters, or not
        /// starting with a letter per CheckLetter. A two-character last label preceded by one of
        /// eight decoded second-level values returns three labels joined with decoded separators.
        /// </summary>
        internal static string GetRootDomain(string url, bool resolve)
        {
            string[] parts = ConstraintBuilder.SplitFields<string>(ExtractHost(url), new char[]
            {
                '.'
            }, 'ņ', 'ĺ');
            if (parts.Length <= 2)
            {
                return TrimToDomain(url);
            }

            string topLevel = parts[parts.Length - 1];
            if (JobClient.ParseLength<string>(topLevel, 809, '̓') <= 0)
            {
                return TrimToDomain(url);
            }
            if (!ControlHelpers2.CheckLetter(RoundedPanel.GetCharAt<string>(topLevel, 0, 171, 199), '̑', 866))
            {
                return TrimToDomain(url);
            }
            if (JobClient.ParseLength<string>(topLevel, 558, 'Ȕ') > 2)
            {
                return TrimToDomain(url);
            }
            if (JobClient.ParseLength<string>(topLevel, 377, 'Ń') == 2)
            {
                string secondLevel = parts[parts.Length - 2];
                if (OptionsPanel.MatchesText<string, string>(secondLevel, ControlHelpers2.ResourceDecoder.DecodeString(5, 1336370942, 11L), 429, 411)
                    || OptionsPanel.MatchesText<string, string>(secondLevel, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(21, 1361771159, 0, 5), 478, 488)
                    || OptionsPanel.MatchesText<string, string>(secondLevel, ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 10, 15L, 296616844), 93, 107)
                    || OptionsPanel.MatchesText<string, string>(secondLevel, StringCodec.ResolveString(8, '}', 1527784031), 75, 125)
                    || OptionsPanel.MatchesText<string, string>(secondLevel, ExtensionHelpers.k(387214307, 12, 5), 673, 663)
                    || OptionsPanel.MatchesText<string, string>(secondLevel, ConfigHolder.TypeLookup.h(7, typeof(SocketWebRequest), url, 2095203838), 458, 508)
                    || OptionsPanel.MatchesText<string, string>(secondLevel, ExecAction.t(11, null, 531700297, 5), 931, 917)
                    || OptionsPanel.MatchesText<string, string>(secondLevel, ControlHelpers2.ResourceDecoder.DecodeString(2, 1336372336, 6L), 398, 440))
                {
                    return PreferencePage.JoinLines(new string[]
                    {
                        parts[parts.Length - 3],
                        ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371500, 0L),
                        secondLevel,
                        ControlHelpers2.ResourceDecoder.DecodeString(7, 1336371499, 0L),
                        topLevel
                    }, 465, 'Ƃ');
                }
            }

            // Without resolve, the remaining hosts also fall back to TrimToDomain.
            if (!resolve)
            {
                return TrimToDomain(url);
            }

            string top_domain = null;
            for (int i = parts.Length - 1; i > -1; i--)
            {
                if (top_domain != null)
                {
                    top_domain = parts[i] + "." + top_domain;
                }
                else
                {
                    top_domain = parts[i];
                }
                try
                {
                    IPHostEntry host_e = Dns.Resolve(top_domain);
                    if (host_e != null)
                    {
                        return top_domain;
                    }
                }
                catch
                {
                }
            }

            return TrimToDomain(url);
        }

        private static string TrimToDomain(string url)
        {
            bool dotSeen = false;
            int portIndex = -1;

            url = DownloadWorker.ExtractPath(url);
            int index = JobClient.ParseLength<string>(url, 721, '˫') - 1;
            for (; index > -1; index--)
            {
                if (RoundedPanel.GetCharAt<string>(url, index, 440, 468) == '.')
                {
                    if (dotSeen)
                    {
                        break;
                    }
                    dotSeen = true;
                }
                else if (url[index] == ':')
                {
                    portIndex = index;
                }
            }

            // No second dot was found, so the whole string is returned, cut at the port if any, in
            // lowercase.
            if (index <= -1)
            {
                return (portIndex == -1 ? url : url.Substring(0, portIndex)).ToLower();
            }
            if (portIndex == -1)
            {
                return StringTrimmer.q<string>(SessionSettings.SliceText<string>(url, index + 1, 590, 577), 38, 'N');
            }
            return StringTrimmer.q<string>(ParsingCoordinator.ExtractSubstring<string>(url, index + 1, portIndex - index - 1, 717, 701), 649, 'ˡ');
        }

        /// <summary>
        /// When parsingConstraints.isMainServerOnly is false, every URL is in scope. Otherwise the
        /// result is the outcome of StringCompareHelper.N on the URL's host and baseHost.
        /// </summary>
        public bool IsInScope(string url)
        {
            if (!parsingConstraints.isMainServerOnly)
            {
                return true;
            }
            if (StringCompareHelper.N<string, string>(ExtractHost(url), baseHost, 712, 'ʼ'))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Public single-argument form; it applies only the main-server check, not the rule chain
        /// of the protected overload.
        /// </summary>
        public bool IsAllowed(string url)
        {
            return IsInScope(url);
        }

        /// <summary>
        /// Runs up to six stages in a fixed order and returns false at the first failure. The f(),
        /// p() and K() stages reject unless the value contains an entry of the Read-mode list or
        /// matches the Include or Exclude patterns for that target. The i(), g() and t() stages
        /// reject when the value contains an entry or matches either pattern list. entry.Value
        /// feeds Scheme and Host, entry.Name feeds Extension and Domain, and the normalized name
        /// feeds Folder and FileName.
        /// </summary>
        protected bool IsAllowed(ConstraintBase constraints, ConfigEntry entry, CrawlController.ScopeRuleSet rules)
        {
            string value = entry.Value;

            if (constraints.f())
            {
                if (!ContainsAny(value, constraints.g(NetworkUtilities.AccessMode.Read))
                    && !rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Scheme, value)
                    && !rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Scheme, value))
                    return false;
            }
            if (constraints.i())
            {
                if (ContainsAny(value, constraints.R(NetworkUtilities.AccessMode.Read))
                    || rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Host, value)
                    || rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Host, value))
                    return false;
            }

            value = entry.Name;
            if (constraints.p())
            {
                if (!ContainsAny(value, constraints.K(NetworkUtilities.AccessMode.Read))
                    && !rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Extension, value)
                    && !rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Extension, value))
                    return false;
            }
            if (constraints.g())
            {
                if (ContainsAny(value, constraints.t(NetworkUtilities.AccessMode.Read))
                    || rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Domain, value)
                    || rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Domain, value))
                    return false;
            }

            // value is reset so that the normalized name is computed at most once, either in the
            // Folder stage or just before the FileName stage.
            value = null;
            if (constraints.K())
            {
                value = DownloadWorker.NormalizeUrl(ref entry.Name, true);
                if (!ContainsAny(value, constraints.B(NetworkUtilities.AccessMode.Read))
                    && !rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Folder, value)
                    && !rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Folder, value))
                    return false;
            }
            // With the t() stage off, the entry passes here.
            if (!constraints.t())
            {
                return true;
            }
            if (value == null)
            {
                value = DownloadWorker.NormalizeUrl(ref entry.Name, true);
            }
            if (ContainsAny(value, constraints.L(NetworkUtilities.AccessMode.Read))
                || rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.FileName, value)
                || rules.Matches(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.FileName, value))
                return false;
            return true;
        }

        /// <summary>
        /// Bounds of -1 mean no limit, and with both at -1 no request is made. Otherwise the
        /// content length from a response for the URL is compared to GetFromBytes and GetToBytes,
        /// skipping a side that is -1. Any exception, including a failed request, gives false,
        /// which ProcessJob treats as out of range.
        /// </summary>
        public static bool IsSizeInRange(string url, SizeRange rg)
        {
            bool minT;
            bool maxT;
            minT = -1d == rg.from;
            maxT = -1d == rg.to;
            if (minT && maxT)
                return true;

            try
            {
                WebResponse response = (WebResponse)SettingsForm.GetWebResponse<WebRequest>(ReaderState.Ha.Q<string>(url, 695, 'ʚ'), 834, 884);
                long jm = LinkSplitter.GetContentLength<WebResponse>(response, 821, 803);
                ChoiceDialog.CloseResponse<WebResponse>(response, '˷', 754);
                return (minT || jm >= rg.GetFromBytes()) && (maxT || jm <= rg.GetToBytes());
            }
            catch
            {
                return false;
            }
        }

        public static string ExtractPath(string url)
        {
            int pound_index = RegistryHelper.IndexOfLastChar<string>(url, '#', 303, 286);
            if (pound_index != -1)
            {
                url = ParsingCoordinator.ExtractSubstring<string>(url, 0, pound_index, 476, 428);
            }
            if (RoundedPanel.GetCharAt<string>(url, JobClient.ParseLength<string>(url, 745, '˓') - 1, 10, 102) == '/')
            {
                return null;
            }
            int slash_index = RegistryHelper.IndexOfLastChar<string>(url, '/', 318, 271);
            if (slash_index == -1)
            {
                return StringCodec.ResolveString(3, '@', 1527787342);
            }
            if (slash_index == DownloadManager.FindCharIndex<string>(url, ':', 873, '̞') + 2)
            {
                return null;
            }
            int dot_index = RegistryHelper.IndexOfLastChar<string>(url, '.', 793, 808);
            if (slash_index >= dot_index)
            {
                return null;
            }
            int query_start_index = RegistryHelper.IndexOfLastChar<string>(url, '?', 562, 515);
            if (query_start_index == -1)
            {
                return url.Substring(dot_index + 1).ToLower();
            }
            if (query_start_index < dot_index)
            {
                return null;
            }
            return url.Substring(dot_index + 1, query_start_index - dot_index - 1).ToLower();
        }

        /// <summary>
        /// Returns false for a null string, a null list, or an empty list. Otherwise the string is
        /// passed through StringTrimmer.q and the result is true at the first entry that
        /// IndexOfText finds in it.
        /// </summary>
        public static bool ContainsAny(string str, string[] strs)
        {
            if (str == null)
                return false;
            if (strs == null)
                return false;
            str = StringTrimmer.q<string>(str, 362, 'Ă');
            for (int i = 0; i < strs.Length; i++)
            {
                if (ControlUtilities.IndexOfText<string, string>(str, strs[i], 515, 'ɲ') != -1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns DateTime.Now only when key XOR seed equals 72; any other pair gives
        /// default(DateTime).
        /// </summary>
        internal static DateTime GetTimestamp(short seed, char key)
        {
            if ((key ^ seed) - 72 == 0)
            {
                return DateTime.Now;
            }
            return default(DateTime);
        }

        /// <summary>
        /// Reads the element content only when seed XOR key equals 1; otherwise returns null
        /// without touching the reader.
        /// </summary>
        internal static string ReadElementText<T0>(T0 reader, char key, char seed) where T0 : System.Xml.XmlReader
        {
            if ((seed ^ key) - 1 == 0)
            {
                return reader.ReadElementContentAsString();
            }
            return null;
        }

        /// <summary>
        /// Returns form.Icon when key XOR seed equals 83, else null.
        /// </summary>
        internal static System.Drawing.Icon GetFormIcon<T0>(T0 form, char key, short seed) where T0 : System.Windows.Forms.Form
        {
            if ((key ^ seed) - 83 == 0)
            {
                return form.Icon;
            }
            return null;
        }

        /// <summary>
        /// Lists the files for path and pattern, both cast to string, when seed XOR key equals 26;
        /// otherwise returns null.
        /// </summary>
        internal static string[] GetFiles<T0, T1>(T0 path, T1 pattern, short seed, short key) where T0 : class where T1 : class
        {
            if ((seed ^ key) - 26 == 0)
            {
                return System.IO.Directory.GetFiles((string)(object)path, (string)(object)pattern);
            }
            return null;
        }

        /// <summary>
        /// Sets form.Location only when key XOR seed equals 53; otherwise does nothing.
        /// </summary>
        internal static void SetFormLocation<T0>(T0 form, System.Drawing.Point location, char key, int seed) where T0 : System.Windows.Forms.Form
        {
            if ((key ^ seed) - 53 == 0)
            {
                form.Location = location;
            }
        }

        /// <summary>
        /// Returns table.Columns when seed XOR key equals 45, else null.
        /// </summary>
        internal static System.Data.DataColumnCollection GetColumns<T0>(T0 table, int seed, char key) where T0 : System.Data.DataTable
        {
            if ((seed ^ key) - 45 == 0)
            {
                return table.Columns;
            }
            return null;
        }

        /// <summary>
        /// Holds compiled patterns in a 2 by 6 grid of lists indexed by RuleScope and RuleTarget,
        /// sized to the two values of RuleScope and the six of RuleTarget. A null slot means no
        /// rule for that pair.
        /// </summary>
        protected class ScopeRuleSet
        {
            private ControlStyler.RegexCache cache = new ControlStyler.RegexCache();

            static ScopeRuleSet()
            {
                Bootstrap.Q();
            }

            public ScopeRuleSet()
            {
                cache.Patterns = new List<Regex>[2, 6];
            }

            /// <summary>
            /// Null or empty patterns clear the slot to null rather than leaving an empty list, and
            /// an existing list is cleared and refilled in place. Include patterns are built as
            /// FileHelpers.PatternMatcher and Exclude ones as Regex, both case-insensitive. An
            /// invalid Exclude pattern makes the Regex constructor throw ArgumentException,
            /// stopping the loop with the earlier patterns kept.
            /// </summary>
            private void SetPatterns(CrawlController.ScopeRuleSet.RuleScope scope, CrawlController.ScopeRuleSet.RuleTarget target, string[] patterns)
            {
                if (patterns == null || patterns.Length == 0)
                {
                    cache.Patterns[(int)scope, (int)target] = null;
                    return;
                }
                if (cache.Patterns[(int)scope, (int)target] != null)
                {
                    cache.Patterns[(int)scope, (int)target].Clear();
                }
                else
                {
                    cache.Patterns[(int)scope, (int)target] = new List<Regex>();
                }
                List<Regex> list = cache.Patterns[(int)scope, (int)target];
                for (int pos = 0; pos < patterns.Length; pos++)
                {
                    string pattern = patterns[pos];
                    if (scope == CrawlController.ScopeRuleSet.RuleScope.Include)
                    {
                        list.Add((Regex)new FileHelpers.PatternMatcher(pattern, RegexOptions.IgnoreCase));
                    }
                    else if (scope == CrawlController.ScopeRuleSet.RuleScope.Exclude)
                    {
                        list.Add(new Regex(pattern, RegexOptions.IgnoreCase));
                    }
                    else
                    {
                        throw new Exception(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361771201, 10, 3));
                    }
                }
            }

            /// <summary>
            /// Write-mode lists become the Include patterns and ReadWrite-mode lists the Exclude
            /// patterns for each of the six targets. The Read-mode lists are not compiled here;
            /// IsAllowed uses them as plain substrings through ContainsAny.
            /// </summary>
            public void LoadRules(ConstraintBase constraints)
            {
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Scheme, constraints.g(NetworkUtilities.AccessMode.Write));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Host, constraints.R(NetworkUtilities.AccessMode.Write));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Extension, constraints.K(NetworkUtilities.AccessMode.Write));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Domain, constraints.t(NetworkUtilities.AccessMode.Write));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.Folder, constraints.B(NetworkUtilities.AccessMode.Write));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Include, CrawlController.ScopeRuleSet.RuleTarget.FileName, constraints.L(NetworkUtilities.AccessMode.Write));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Scheme, constraints.g(NetworkUtilities.AccessMode.ReadWrite));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Host, constraints.R(NetworkUtilities.AccessMode.ReadWrite));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Extension, constraints.K(NetworkUtilities.AccessMode.ReadWrite));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Domain, constraints.t(NetworkUtilities.AccessMode.ReadWrite));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.Folder, constraints.B(NetworkUtilities.AccessMode.ReadWrite));
                SetPatterns(CrawlController.ScopeRuleSet.RuleScope.Exclude, CrawlController.ScopeRuleSet.RuleTarget.FileName, constraints.L(NetworkUtilities.AccessMode.ReadWrite));
            }

            /// <summary>
            /// Returns false for a null value or an empty slot; otherwise returns true at the first
            /// pattern for which SampleTypeC.t reports a hit.
            /// </summary>
            public bool Matches(CrawlController.ScopeRuleSet.RuleScope scope, CrawlController.ScopeRuleSet.RuleTarget target, string value)
            {
                if (value == null)
                {
                    return false;
                }
                List<Regex> list = cache.Patterns[(int)scope, (int)target];
                if (list == null)
                {
                    return false;
                }
                foreach (Regex regex in list)
                {
                    if (SampleTypeC.t<Regex, string>(regex, value, 464, 385))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Values 0 and 1 index the first dimension of the pattern grid, so adding a member
            /// needs a larger array in the constructor.
            /// </summary>
            public enum RuleScope
            {
                Include,
                Exclude
            }

            /// <summary>
            /// Values 0 to 5 index the second dimension; the order and count must stay in step with
            /// the grid size set in the constructor.
            /// </summary>
            public enum RuleTarget
            {
                Scheme,
                Host,
                Extension,
                Domain,
                Folder,
                FileName
            }
        }

        /// <summary>
        /// Holds a Label reference, and O reads and writes that same Label field.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct LabelHolder
        {
            internal System.Windows.Forms.Label Label;

            internal System.Windows.Forms.Label O
            {
                get { return Label; }
                set { Label = value; }
            }
        }
    }
}

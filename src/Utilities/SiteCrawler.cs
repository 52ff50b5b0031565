/*
 * SiteCrawler keeps the per-job state of a site-mirroring crawler and rebuilds its connection
 * settings from the project context held by its host. The constructor stores a coordinator and a
 * host, takes two callbacks from the host, clears the per-job state and loads the settings.
 * ProcessJob and Reset both run ResetState3 and then InitializeFromContext, so each job starts
 * with empty page lists and freshly read preferences. InitializeFromContext ends by copying the
 * derived proxy, pause, retry, timeout and cookie values into one shared RequestState. The two
 * static file checks run only on the first initialization of each instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Velrinia.WebSpider;

namespace Utilities
{
    public partial class SiteCrawler : ControlHelpers3, ICrawlSink
    {
        public const string HtmlExtension = ".htm";

        public const string IndexPageName = "index.htm";

        public const string StartPage = "start.htm";

        public const char UrlSeparator = '-';

        public const int BufferSize = 5120;

        internal static readonly int ConnectionLimit;

        public static readonly int InitialCapacity;

        public static readonly int MaxPendingJobs;

        public static readonly byte[] HeaderBytes;

        public static readonly byte[] FooterBytes;

        /// <summary>
        /// Static, so every instance shares it; UpdateRequestSettings hands this same container to
        /// each RequestState.
        /// </summary>
        public static CookieContainer Cookies;

        /// <summary>
        /// Created lazily by the first instance whose project enables script parsing; nothing here
        /// sets it back to null.
        /// </summary>
        public static ScriptTagAttributeCollection ScriptAttributes;

        public Thread Worker;

        protected IList<ConfigEntry> FoundPages;

        protected IList<ConfigEntry> ExcludedRequests;

        protected ProjectContext Context;

        private MainJobAdapter jobAdapter;

        private JobQueue jobQueue;

        protected WebProxy proxy;

        internal bool Cancelled2;

        private bool busy;

        private bool Finished;

        protected PageInfo CurrentPage;

        protected LinkTagCollection Links;

        protected Stream ResponseStream;

        protected WebResponse Response;

        protected WebRequest Request;

        protected HttpWorker.AsyncRequest Connection;

        protected HttpWorker.RequestState Context2;

        protected ParsingCoordinator Scheduler;

        protected CrawlController Normalizer;

        protected HostBase Dispatcher;

        protected ReflectionHelpers.ContentLoader Callback;

        protected ReflectionHelpers.ConfigModel completionCallback;

        protected bool Cancelled;

        protected List<byte> Buffer;

        protected bool acceptCookies;

        protected bool IsSkipped;

        protected string[] Links2;

        protected bool IsSameHost;

        protected MirroringPreference Mirroring;

        protected SavePreference SaveOptions;

        private StringBuilder NameBuffer;

        private StringBuilder Builder;

        private string CharsetName;

        private Encoding encoding;

        public static readonly Type ByteType;

        private string PendingText;

        /// <summary>
        /// Stays false until the first InitializeFromContext finishes, so the file checks feeding
        /// IsSecure and state.o run once per instance.
        /// </summary>
        private bool Reentrant;

        internal static readonly char[] SeparatorChars;

        private static string[] ExcludedHosts;

        private ContentKind cursor;

        private byte[] readBuffer;

        private UrlFetcher.ParserState state;

        public SiteCrawler(ParsingCoordinator c, HostBase d)
        {
            this.busy = true;
            this.acceptCookies = true;
            this.IsSkipped = true;
            this.IsSameHost = StaticDefaults.DefaultShouldLocalizeLinks;
            this.NameBuffer = new StringBuilder();
            this.Builder = new StringBuilder();
            this.state.L = -1;
            // Same length as BufferSize.
            this.readBuffer = new byte[5120];
            // Scheduler and Dispatcher must be set first: ResetState3 asks Scheduler for the
            // parser, and InitializeFromContext reads the context through Dispatcher and
            // configures that parser.
            this.Scheduler = c;
            this.Dispatcher = d;
            this.Callback = d.GetStatistics();
            this.completionCallback = d.GetConfiguration();
            this.ResetState3();
            this.InitializeFromContext();
        }

        private void ApplyTimeouts()
        {
            // Preferences hold seconds and these fields hold milliseconds, so 30 seconds becomes
            // 30000; the ushort cast wraps any retry count above 65535.
            base.Timeout = 1000 * this.Context.preferences.parsingPreference.connectionTimeoutSec;
            this.Retries = (ushort)this.Context.preferences.parsingPreference.connectionRetries;
            this.state.D = 1000 * this.Context.preferences.parsingPreference.connectionPauseSec;
        }

        private void ResetTimeouts()
        {
            base.Timeout = 0;
            this.Retries = 0;
            this.state.D = 0;
        }

        /// <summary>
        /// Clears the credentials when the project has no web authentication; otherwise it updates
        /// an existing credential object in place and allocates one only when none exists yet.
        /// </summary>
        protected void SetCredentials()
        {
            if (this.Context.webAuthentication == null)
            {
                base.Credentials = null;
                return;
            }
            if (base.Credentials != null)
            {
                base.Credentials.UserName = this.Context.webAuthentication.k();
                base.Credentials.Password = this.Context.webAuthentication.P();
                return;
            }
            base.Credentials = new NetworkCredential(this.Context.webAuthentication.k(), this.Context.webAuthentication.P());
        }

        /// <summary>
        /// Leaves proxy null when the application context's check fails; otherwise it builds a
        /// WebProxy from two context values and attaches credentials only when a credential source
        /// is present.
        /// </summary>
        protected void ApplyProxy()
        {
            if (!this.Dispatcher.GetApplicationContext().hR().w())
            {
                this.proxy = null;
                return;
            }
            this.proxy = new WebProxy(this.Dispatcher.GetApplicationContext().hR().a(), this.Dispatcher.GetApplicationContext().hR().h());
            if (this.Dispatcher.GetApplicationContext().hR().n() == null)
            {
                return;
            }
            this.proxy.Credentials = new NetworkCredential(this.Dispatcher.GetApplicationContext().hR().n().k(), this.Dispatcher.GetApplicationContext().hR().n().P());
        }

        /// <summary>
        /// Takes the lock on this instance so two callers of this method cannot reinitialize it at
        /// the same time; ProcessJob and Reset do not take this lock.
        /// </summary>
        public void RunSynchronized()
        {
            object obj = this;
            Monitor.Enter(obj);
            try
            {
                this.InitializeFromContext();
            }
            finally
            {
                Monitor.Exit(obj);
            }
        }

        /// <summary>
        /// Returns true only when a path is found, the helper comparison of the trimmed path
        /// succeeds, and the size reported for the file is under 1894400; any exception gives
        /// false.
        /// </summary>
        internal static bool HasCachedFile()
        {
            try
            {
                string path = PropertyStore.GetExecutablePath('º', 236);
                if (path == null)
                {
                    return false;
                }
                if (!StringCompareHelper.N<string, string>(StringTrimmer.q<string>(path, 88, '0'), ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 13, 4L, 296618140), 736, 'ʔ'))
                {
                    return false;
                }
                FileInfo fileInfo = new FileInfo(path);
                if (SessionSettings2.p<FileInfo>(fileInfo, 'Ę', 366) < 1894400L)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the file's timestamp plus 187 days is earlier than today: a
        /// timestamp 200 days old gives true, one 100 days old gives false; any exception gives
        /// false.
        /// </summary>
        internal static bool IsCacheFresh()
        {
            try
            {
                string path = PropertyStore.GetExecutablePath('n', 56);
                if (path == null)
                {
                    return false;
                }
                if (!StringCompareHelper.N<string, string>(StringTrimmer.q<string>(path, 350, 'Ķ'), ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 13, 9L, 296618133), 289, 'ŕ'))
                {
                    return false;
                }
                FileInfo fileInfo = new FileInfo(path);
                DateTime stamp = ControlFinder.ControlFinder.G<FileSystemInfo>(fileInfo, 'ú', 185);
                DateTime limit = stamp.AddDays(187d);
                if (limit < DateTime.Today)
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        protected void ResolveLinks()
        {
            // Keeps a reference to the scheduler's collection rather than a copy.
            this.Links = this.Scheduler.linkTags;
        }

        protected void InitializeFromContext()
        {
            this.Context = this.Dispatcher.GetProjectContext();
            this.jobAdapter = this.Context.mainJobAdapter;
            this.jobQueue = this.Context.GetPendingParsingQueue();
            base.Queue = this.Context.GetPendingDownloadQueue();
            base.ParsingConstraints = this.Context.GetParsingConstraints();
            // Saved before ApplyTimeouts overwrites state.D, so it can be restored below when
            // state.o is set.
            int pause = this.state.D;
            base.DownloadRules = this.Context.GetDownloadConstraints();
            this.ApplyTimeouts();
            PreferenceBase preference = this.Context.preferences.l();
            CookiePreference cookiePreference = preference as CookiePreference;
            // A preference of any other type leaves acceptCookies at its earlier value, which the
            // constructor sets to true.
            if (cookiePreference != null)
            {
                this.acceptCookies = cookiePreference.shouldAcceptAndReturnCookies;
            }
            if (this.Context.preferences.parsingPreference.shouldParseScripts && ScriptAttributes == null)
            {
                ScriptAttributes = new ScriptTagAttributeCollection();
            }
            this.IsSkipped = this.Context.preferences.parsingPreference.shouldParseScripts;
            this.Mirroring = this.Context.preferences.G();
            // Falls back to a default object so reading shouldLocalizeLinks below cannot hit null.
            if (this.Mirroring == null)
            {
                this.Mirroring = new MirroringPreference();
            }
            this.SaveOptions = this.Context.preferences.savePreference;
            this.IsSameHost = this.Mirroring.shouldLocalizeLinks;
            if (this.Worker != null && PageLoader.D<Thread>(this.Worker, 'ȹ', 'ȫ'))
            {
                ExecAction.r<Thread>(this.Worker, this.Context.preferences.parsingPreference.threadPriority, 836, 842);
            }
            this.CurrentPage = this.Context.preferences.parsingPreference.pageInfo;
            // Read before Reentrant is set at the end, so it is false only on this instance's
            // first pass.
            bool initialized = this.Reentrant;
            this.ResolveLinks();
            this.SetCredentials();
            if (!initialized)
            {
                base.IsSecure = HasCachedFile();
            }
            this.ApplyProxy();
            if (!initialized)
            {
                this.state.o = IsCacheFresh();
            }
            this.Normalizer.Configure(this.Context);
            // When state.o is true, the configured pause from ApplyTimeouts is dropped and state.D
            // keeps the value it had before this call.
            if (this.state.o)
            {
                this.state.D = pause;
            }
            this.Reentrant = true;
            // Passes true only when the download rules include the category file type and at least
            // one download connection is configured.
            if (base.DownloadRules.HasFileType(DownloadConstrains.ConstraintKeys.CategoryKey) && this.Context.preferences.downloadPreference.connectionNumber > 0)
            {
                this.SetComplete(true);
            }
            else
            {
                this.SetComplete(false);
            }
            // Must stay last, because it copies the proxy, pause, retries, timeout and cookie flag
            // finalized above.
            this.UpdateRequestSettings();
        }

        protected void UpdateRequestSettings()
        {
            // Created once and then reused; later calls only overwrite its fields.
            if (this.Context2 == null)
            {
                this.Context2 = new HttpWorker.RequestState();
            }
            this.Context2.CookieJar = Cookies;
            this.Context2.FormParts = this.Context.GetRecords();
            this.Context2.Proxy = this.proxy;
            this.Context2.Pause = this.state.D;
            this.Context2.Retries = this.Retries;
            this.Context2.Timeout = base.Timeout;
            this.Context2.KeepCookies = this.acceptCookies;
            this.Context2.ExtraInfo = this.Context.preferences.u();
            this.Context2.SetHeaders(this.Context.preferences.s());
        }

        /// <summary>
        /// Lists are allocated on the first call and cleared in place afterwards, so references to
        /// them stay valid across jobs; the parser is fetched from Scheduler only once.
        /// </summary>
        private void ResetState3()
        {
            if (this.FoundPages != null)
            {
                this.FoundPages.Clear();
                this.ExcludedRequests.Clear();
            }
            else
            {
                this.FoundPages = new List<ConfigEntry>(InitialCapacity);
                this.ExcludedRequests = new List<ConfigEntry>(MaxPendingJobs);
            }
            if (this.Normalizer == null)
            {
                this.Normalizer = this.Scheduler.GetParser();
            }
            this.Finished = false;
            this.ResponseStream = null;
            base.BytesReceived = 0L;
            // BytesReceived starts at 0 while ByteCount starts at -1.
            base.ByteCount = -1L;
            base.Job = null;
            base.count = 0;
        }

        public void ProcessJob(JobType c)
        {
            // A null job is ignored and the current state is left untouched.
            if (c == null)
            {
                return;
            }
            this.Context.mainJobAdapter.RefreshBatchSize();
            this.ResetState3();
            this.InitializeFromContext();
            // The callback runs through Dispatcher with the job as its only argument, after state
            // has been reset and reloaded.
            this.Dispatcher.Invoke((Delegate)this.completionCallback, new object[]
            {
                c
            });
            // Set only after ResetState3, which clears Job, so the new job is not wiped.
            base.Job = c;
            string path = (string)StringDecoder.HelperException.TrimText<string>(c.url, new char[]
            {
                '/'
            }, 402, 'Ƙ');
            // The job's URL goes to the parser with '/' characters trimmed by the helper.
            this.Normalizer.TryEnqueue(path);
        }

        internal void Reset(bool c)
        {
            // With c true, the reset is skipped while the coordinator reports a thread for this
            // crawler; with c false, the reset always runs.
            if (c && ParsingCoordinator.HasThread(this))
            {
                return;
            }
            this.ResetState3();
            this.InitializeFromContext();
        }
    }
}

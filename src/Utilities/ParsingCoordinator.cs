/*
 * Runs a pool of SiteCrawler jobs, each on its own background thread, for the project reached
 * through the host given to the constructor. SetState is the main entry: under a lock on the
 * instance it maps each ParserState value to an action that builds, refreshes, disposes, grows or
 * shrinks the job list. The crawlers get this coordinator in their constructor and share its list,
 * resume signal and activeCount, isRunning and stopRequested flags. ConfigureJobCount and
 * RefreshJobStatus reset those flags before starting threads. ConfigureJobCount (SetState Idle)
 * must build the list before AddJob or StartAllJobs can use it.
 */
using Utilities;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
    public partial class ParsingCoordinator : WorkerBase
    {
        /// <summary>
        /// Every entry is cast to SiteCrawler wherever it is read, so only SiteCrawler objects may
        /// be added. Null until ConfigureJobCount builds it and null again after ClearJobs; AddJob
        /// throws on a null list.
        /// </summary>
        private List<ControlHelpers3> jobs;

        /// <summary>
        /// Manual-reset event that starts closed; WaitForResume blocks on it until DisposeAllJobs
        /// or AbortAllJobs sets it, and it stays open until the next Reset.
        /// </summary>
        internal ManualResetEvent resumeSignal;

        /// <summary>
        /// Volatile because it is written under SetState's lock but read by IsStopRequested without
        /// one.
        /// </summary>
        private volatile bool stopRequested;

        /// <summary>
        /// Created by the first EnsureController call; GetParser returns null before that.
        /// </summary>
        private CrawlController controller;

        internal LinkTagCollection linkTags;

        /// <summary>
        /// CanStart allows a start only while this is below 1; it is reset to 0 before threads are
        /// started.
        /// </summary>
        internal volatile int activeCount;

        internal volatile bool isRunning;

        private ControlHelpers2.ContextHolder context;

        /// <summary>
        /// The host is stored in a holder and every later use reads it back through
        /// context.Context.GetProjectContext(), so calls that need project settings assume the
        /// host is set here.
        /// </summary>
        public ParsingCoordinator(HostBase a)
        {
            this.context = new ControlHelpers2.ContextHolder();
            this.resumeSignal = new ManualResetEvent(false);
            RegisterWebRequestPrefix();
            this.context.Context = a;
        }

        public CrawlController GetParser()
        {
            return this.controller;
        }

        /// <summary>
        /// The first call builds the controller from the current project context; later calls
        /// reconfigure the same instance, so a reference from GetParser still points at the
        /// controller in use.
        /// </summary>
        private void EnsureController()
        {
            if (this.controller == null)
            {
                this.controller = new CrawlController(context.Context.GetProjectContext());
                return;
            }
            this.controller.Configure(context.Context.GetProjectContext());
        }

        public static void RegisterWebRequestPrefix()
        {
            // The https factory is registered only when ProjectRunner.R returns 1 here. Every
            // constructor calls this, and WebRequest.RegisterPrefix returns false instead of
            // throwing when the prefix is already registered.
            if (ProjectRunner.R<Version>(JobClient.GetRuntimeVersion(919, 981), 'ƶ', 'ǀ') != 1)
            {
                return;
            }
            System.Net.WebRequest.RegisterPrefix("https", new CustomWebRequestFactory());
        }

        public static void ApplyContext(ProjectContext a)
        {
            if (a == null)
            {
                return;
            }
            SiteCrawler.LoadCookies(a);
        }

        protected void ApplyPreferences()
        {
            // linkTags is replaced only when the host returns a ProjectContext; any other object
            // leaves the previous value, which is null before the first such call.
            object value = this.context.Context.GetProjectContext();
            if (value is ProjectContext)
            {
                this.linkTags = (LinkTagCollection)((ProjectContext)value).preferences.parsingPreference.linkTagCollection.Clone();
                LinkTagCollection.AddDefaultLinksTo(this.linkTags);
            }
        }

        /// <summary>
        /// Prepares a run: cookies are loaded, the shared flags are reset with the resume signal
        /// closed, and link tags and controller are refreshed. Only then is RunSynchronized called
        /// on each existing crawler, so those calls see the reset state.
        /// </summary>
        protected void StopAllJobs()
        {
            ApplyContext(this.context.Context.GetProjectContext());
            this.stopRequested = false;
            this.resumeSignal.Reset();
            this.activeCount = 0;
            this.isRunning = false;
            this.ApplyPreferences();
            this.EnsureController();
            if (this.jobs != null && this.jobs.Count > 0)
            {
                foreach (ControlHelpers3 k in this.jobs)
                {
                    SiteCrawler uQ = (SiteCrawler)k;
                    uQ.RunSynchronized();
                }
            }
        }

        public void SetState(ParserState a)
        {
            // The instance lock serializes transitions, so two SetState callers cannot rebuild or
            // dispose the job list at once.
            lock (this)
            {
                // Completed runs StopAllJobs; when the project reports
                // IsDownloadFilesAtKnownAddresses it then sets stopRequested and the parsing
                // status to true. SetState stores no state itself; each value only selects an
                // action.
                if (a == ParserState.Completed)
                {
                    this.StopAllJobs();
                    if (this.context.Context.GetProjectContext().IsDownloadFilesAtKnownAddresses())
                    {
                        this.SetStopRequested(true);
                        this.context.Context.GetProjectContext().SetParsingStatus(true);
                        return;
                    }
                }
                else
                {
                    // Idle builds or refreshes the list, Cancelled adds one crawler and Closed
                    // removes the last: Idle building three, then Cancelled and Closed, leaves
                    // three.
                    switch (a)
                    {
                        case ParserState.Idle:
                            this.ConfigureJobCount();
                            break;
                        case ParserState.Starting:
                            this.DisposeAllJobs();
                            break;
                        case ParserState.Running:
                            this.AbortAllJobs();
                            break;
                        case ParserState.Paused:
                            this.ClearJobs();
                            break;
                        case ParserState.Resuming:
                            this.RestartJobs();
                            break;
                        case ParserState.Stopping:
                            this.ReloadJobs();
                            break;
                        case ParserState.Failed:
                            this.RefreshJobStatus();
                            break;
                        case ParserState.Cancelled:
                            this.StartAllJobs();
                            break;
                        case ParserState.Closed:
                            this.RemoveLastJobEntry();
                            break;
                        default:
                            // Reached only for an int cast to ParserState outside the declared
                            // values, since Completed is handled above.
                            return;
                    }
                }
            }
        }

        public List<ControlHelpers3> GetJobs()
        {
            return this.jobs;
        }

        public void StartJobs()
        {
            this.StartAllJobs();
        }

        public void RemoveLastJob()
        {
            this.RemoveLastJobEntry();
        }

        /// <summary>
        /// Base overrides forward: yt adds one crawler through StartAllJobs, yL removes the last
        /// one, and yK returns the live list, not a copy.
        /// </summary>
        public override void yt()
        {
            this.StartJobs();
        }

        public override void yL()
        {
            this.RemoveLastJob();
        }

        public override object yK()
        {
            return this.GetJobs();
        }

        /// <summary>
        /// The new crawler's thread starts here only when IsInTerminalState is true; otherwise it
        /// stays Unstarted until RefreshJobStatus gives every crawler a new thread and starts it.
        /// </summary>
        protected void StartAllJobs()
        {
            ControlHelpers3 hc = this.AddJob();
            if (this.context.Context.GetProjectContext().IsInTerminalState())
            {
                (hc as SiteCrawler).Worker.Start();
            }
        }

        protected void RemoveLastJobEntry()
        {
            // A parser whose crawlers are not made yet has none to remove.
            if (this.jobs == null || this.jobs.Count == 0)
            {
                return;
            }
            // The newest crawler goes first, and it is disposed (thread stopped, Worker cleared)
            // before it leaves the list.
            ControlHelpers3 nK = this.jobs[this.jobs.Count - 1];
            this.DisposeJob((SiteCrawler)nK);
            this.jobs.Remove(nK);
        }

        protected SiteCrawler AddJob()
        {
            // The thread is created but not started; StartAllJobs or ConfigureJobCount's second
            // loop starts it.
            SiteCrawler job = new SiteCrawler(this, this.context.Context);
            this.jobs.Add(job);
            this.StartJobThread(job);
            return job;
        }

        protected void StartJobThread(SiteCrawler a)
        {
            if (a == null)
            {
                return;
            }
            // A crawler that already had a thread is disposed first, which also clears Worker, so
            // the count below never includes this crawler.
            if (a.Worker != null)
            {
                this.StopJob(a);
            }
            Thread thread = new Thread(new ThreadStart(a.Run));
            // Background, so a crawler thread does not keep the process alive once the foreground
            // threads end.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.MTA);
            thread.Priority = context.Context.GetProjectContext().preferences.parsingPreference.threadPriority;
            // The suffix is the number of other crawlers holding a thread: ConfigureJobCount
            // building three jobs names them _0, _1 and _2, and HasThread matches only _0.
            thread.Name = "__Velrinia.WebSpider_taskWorker_" + this.CountRunningJobs();
            a.Worker = thread;
        }

        protected int CountRunningJobs()
        {
            int result;
            // Counts entries with a non-null Worker, started or not; null entries are skipped.
            lock (this.jobs)
            {
                int num = 0;
                foreach (SiteCrawler uQ in this.jobs)
                {
                    if (uQ != null && uQ.Worker != null)
                    {
                        num++;
                    }
                }
                result = num;
            }
            return result;
        }

        public static bool HasThread(SiteCrawler a)
        {
            // True for the crawler whose thread got suffix 0, the first to get a thread while no
            // other crawler held one.
            return a.Worker != null && string.Equals(a.Worker.Name, "__Velrinia.WebSpider_taskWorker_0");
        }

        /// <summary>
        /// Returns true when every other crawler's thread is in WaitSleepJoin: with four crawlers
        /// and the other three waiting, 3 &gt;= 3 gives true; with two waiting, false. One crawler
        /// or an empty list also gives true (0 &gt;= 0, 0 &gt;= -1); a null list gives false, and a
        /// null Worker throws, which is caught and gives false.
        /// </summary>
        internal bool HasOtherRunningJobs(SiteCrawler a)
        {
            try
            {
                if (this.jobs != null)
                {
                    int num = 0;
                    foreach (SiteCrawler uQ in this.jobs)
                    {
                        if (uQ != a && (uQ.Worker.ThreadState & ThreadState.WaitSleepJoin) != 0)
                        {
                            num++;
                        }
                    }
                    if (num >= this.jobs.Count - 1)
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        internal bool CanStart(SiteCrawler a)
        {
            return this.activeCount < 1;
        }

        internal void WaitForResume()
        {
            // Blocks the caller until resumeSignal is set and returns at once while it is open; a
            // thread blocked here is in WaitSleepJoin, which DisposeJob interrupts.
            this.resumeSignal.WaitOne();
        }

        /// <summary>
        /// ClearJobs disposes and drops every crawler, so ConfigureJobCount then builds a fresh
        /// list instead of refreshing one; the project's StopJobs runs between them. ReloadJobs
        /// keeps the same order, with Abort in the middle.
        /// </summary>
        protected void RestartJobs()
        {
            this.ClearJobs();
            this.context.Context.GetProjectContext().StopJobs();
            this.ConfigureJobCount();
        }

        protected void ReloadJobs()
        {
            this.ClearJobs();
            this.context.Context.GetProjectContext().Abort();
            this.ConfigureJobCount();
        }

        internal void StopJobs()
        {
            if (this.jobs != null && this.jobs.Count > 0)
            {
                foreach (ControlHelpers3 nK in this.jobs)
                {
                    SiteCrawler uQ = (SiteCrawler)nK;
                    uQ.MarkFinished();
                }
            }
        }

        internal void ActivateJobs()
        {
            if (this.jobs != null)
            {
                foreach (ControlHelpers3 nK in this.jobs)
                {
                    SiteCrawler uQ = (SiteCrawler)nK;
                    uQ.Reset(true);
                }
            }
        }

        /// <summary>
        /// Every crawler but the given one gets Reset(false), while ActivateJobs gives all of them
        /// Reset(true).
        /// </summary>
        internal void PauseOtherJobs(SiteCrawler a)
        {
            if (this.jobs != null)
            {
                foreach (ControlHelpers3 nK in this.jobs)
                {
                    SiteCrawler uQ = (SiteCrawler)nK;
                    if (uQ != a)
                    {
                        uQ.Reset(false);
                    }
                }
            }
        }

        /// <summary>
        /// parsingStatus becomes true only if every crawler reports IsFinished, so an empty list
        /// gives true; a null list leaves it unchanged.
        /// </summary>
        public void UpdateParsingStatus()
        {
            if (this.jobs != null)
            {
                bool i = true;
                foreach (ControlHelpers3 nK in this.jobs)
                {
                    SiteCrawler uQ = (SiteCrawler)nK;
                    if (!uQ.IsFinished())
                    {
                        i = false;
                    }
                }
                this.context.Context.GetProjectContext().parsingStatus = i;
            }
        }

        public bool IsStopRequested()
        {
            return this.stopRequested;
        }

        public void SetStopRequested(bool a)
        {
            this.stopRequested = a;
        }

        protected void StopJob(SiteCrawler a)
        {
            this.DisposeJob(a);
        }

        /// <summary>
        /// With a list already built this only refreshes it; a new list is made on the first call
        /// or after ClearJobs.
        /// </summary>
        protected void ConfigureJobCount()
        {
            if (this.jobs != null)
            {
                this.RefreshJobStatus();
                return;
            }
            this.jobs = new List<ControlHelpers3>();
            int count = this.context.Context.GetProjectContext().GetPreferences().parsingPreference.Q();
            // A count from parsingPreference.Q() above CacheLimits.PageSize is replaced by
            // CacheLimits.MaxAttempts, and the value used is passed to H.
            if (count > CacheLimits.PageSize)
            {
                count = CacheLimits.MaxAttempts;
            }
            this.context.Context.GetProjectContext().GetPreferences().parsingPreference.H(count);
            // The shared flags are reset before the jobs are added, so every new thread starts
            // with a closed resume signal and no stop request. (Reset before each job, they undid
            // what the threads already started had set: a leader polling for the downloads with
            // no stop request shown to them waited for good.)
            this.resumeSignal.Reset();
            this.activeCount = 0;
            this.isRunning = false;
            this.stopRequested = false;
            for (int i = 0; i < count; i++)
            {
                this.AddJob();
            }
            // The threads are started once every job is in the list: one started as soon as it
            // was added could finish (a finished project leaves nothing to crawl) while the list
            // still grew, and read it half made or fail on it changing under its loop.
            foreach (ControlHelpers3 hc in this.jobs)
            {
                SiteCrawler job = (SiteCrawler)hc;
                // Only Unstarted threads are started, since starting a thread twice throws
                // ThreadStateException.
                if ((job.Worker.ThreadState & ThreadState.Unstarted) != 0)
                {
                    job.Worker.Start();
                }
            }
        }

        private void AbortAllJobs()
        {
            // The signal is opened first, so threads blocked in WaitForResume return before their
            // crawlers are aborted; it stays open until a later Reset.
            if (this.resumeSignal != null)
            {
                this.resumeSignal.Set();
            }
            if (this.jobs == null)
            {
                return;
            }
            if (this.jobs.Count < 1)
            {
                return;
            }
            foreach (ControlHelpers3 nK in this.jobs)
            {
                SiteCrawler uQ = (SiteCrawler)nK;
                uQ.Abort();
            }
        }

        private void DisposeAllJobs()
        {
            // Opens the signal before disposing, as AbortAllJobs does, so no crawler thread stays
            // blocked in WaitForResume; a null or empty list returns after that.
            if (this.resumeSignal != null)
            {
                this.resumeSignal.Set();
            }
            if (this.jobs == null)
            {
                return;
            }
            if (this.jobs.Count < 1)
            {
                return;
            }
            foreach (ControlHelpers3 hc in this.jobs)
            {
                this.DisposeJob((SiteCrawler)hc);
            }
        }

        /// <summary>
        /// Each step has its own try, so a failure in one (such as a null Worker) does not skip the
        /// rest; for any non-null crawler Worker is cleared at the end.
        /// </summary>
        protected void DisposeJob(SiteCrawler a)
        {
            if (a == null)
            {
                return;
            }
            try
            {
                a.Stop();
            }
            catch
            {
            }
            try
            {
                this.context.Context.GetProjectContext().suspendedParsingJobs.X(a.Job);
            }
            catch
            {
            }
            try
            {
                // Interrupt wakes a thread blocked in a wait, sleep or join with
                // ThreadInterruptedException; a thread not blocked is left to Abort.
                if ((a.Worker.ThreadState & ThreadState.WaitSleepJoin) != 0)
                {
                    a.Worker.Interrupt();
                }
            }
            catch
            {
            }
            try
            {
                a.Worker.Abort();
            }
            catch
            {
            }
            a.Worker = null;
        }

        protected void ClearJobs()
        {
            if (this.jobs == null)
            {
                return;
            }
            // Disposing first opens the resume signal and stops every thread before the crawlers
            // lose their Job and the list is dropped; with jobs null afterwards, the next
            // ConfigureJobCount builds a new list.
            this.DisposeAllJobs();
            foreach (ControlHelpers3 hc in this.jobs)
            {
                SiteCrawler uQ = (SiteCrawler)hc;
                uQ.Job = null;
            }
            this.jobs.Clear();
            this.jobs = null;
        }

        protected void RefreshJobStatus()
        {
            // The crawlers are stopped first, so a page one of them holds is suspended before the
            // status is read: read before, it counted as done, and the restarted crawlers ended
            // the run without it.
            this.DisposeAllJobs();
            object value = this.context.Context.GetProjectContext();
            // parsingStatus becomes true only when N() is below 1 on both pendingParsingJobQueue
            // and suspendedParsingJobs; a context that is not a ProjectContext makes the casts
            // throw.
            if (value != null)
            {
                ((ProjectContext)value).parsingStatus = ((ProjectContext)value).pendingParsingJobQueue.N() < 1 && ((ProjectContext)value).suspendedParsingJobs.N() < 1;
            }
            if (this.jobs == null)
            {
                return;
            }
            // As for a new list (ConfigureJobCount), the restarted threads start with no stop
            // request: one a stopped crawler made while it held the scheduler would leave them all
            // waiting.
            this.resumeSignal.Reset();
            this.activeCount = 0;
            this.isRunning = false;
            this.stopRequested = false;
            // The same crawler objects are kept; since DisposeAllJobs left every Worker null, each
            // gets a new thread in list order, named _0, _1 and on, and started at once.
            using (List<ControlHelpers3>.Enumerator enumerator = this.jobs.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ControlHelpers3 current = enumerator.Current;
                    this.StartJobThread((SiteCrawler)current);
                    ((SiteCrawler)current).Worker.Start();
                }
            }
        }

        /// <summary>
        /// Null for a null or empty list, otherwise the crawler added first.
        /// </summary>
        public SiteCrawler GetFirstJob()
        {
            if (this.jobs == null)
            {
                return null;
            }
            if (this.jobs.Count <= 0)
            {
                return null;
            }
            return (SiteCrawler)this.jobs[0];
        }

        internal static string ExtractSubstring<T0>(T0 text, int start, int length, int key1, int key2) where T0 : class
        {
            // A non-string text throws InvalidCastException and a null one throws
            // NullReferenceException at Substring; start and length follow Substring's range
            // rules.
            return ((string)(object)text).Substring(start, length);
        }

        internal static MethodInfo GetGenericMethod<T0>(T0 method, Type[] types, int key1, char key2) where T0 : MethodInfo
        {
            // MakeGenericMethod throws InvalidOperationException unless method is a generic method
            // definition, and ArgumentException when types does not fit its type parameters.
            return method.MakeGenericMethod(types);
        }

        static ParsingCoordinator()
        {
            // Runs once per application domain, before the first instance is built or a static
            // member is used, so Bootstrap.Q runs before the constructor's
            // RegisterWebRequestPrefix.
            Bootstrap.Q();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Utilities;
using Velrinia.WebSpider;
using Xunit;
using ApplicationContext = Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext;

namespace WebSpider.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// Stands for MainForm2 as the host of the engine's parts in the rule tests. MainForm2
        /// runs only as the whole program in a process of its own (ProgramRun: licence checks,
        /// message loop, a program start of several seconds per test), where the crawl test uses
        /// it; the rule tests drive single parts from the test's thread. Each member does what
        /// MainForm2's member of that name does, without the window: the parser and downloader
        /// are made as ApplyState makes them, Invoke runs the call on the caller's thread (or on
        /// Window's thread, as MainForm2's Invoke does, when a test sets one), found links are
        /// queued as Job2 entries as AddJobsToTree does with no tree, h answers as MainForm2.h,
        /// and the completion handler marks a run whose parsing and downloading have both
        /// finished, the check ProjectMonitor.FinishProject makes.
        /// </summary>
        internal sealed class Host : HostBase
        {
            internal readonly ProjectContext Project;
            internal readonly ParsingCoordinator Parser;
            internal readonly DownloadManager Downloader;
            internal readonly ManualResetEvent Finished = new ManualResetEvent(false);
            internal System.Windows.Forms.Control Window;
            internal readonly ManualResetEvent Called = new ManualResetEvent(false);

            internal Host(ProjectContext project)
            {
                Project = project;
                Parser = new ParsingCoordinator(this);
                Downloader = new DownloadManager(this);
            }

            public object Invoke(Delegate method) { return Invoke(method, null); }
            public object Invoke(Delegate method, object[] args)
            {
                if (Window == null)
                    return method.DynamicInvoke(args);
                Called.Set();
                return Window.Invoke(method, args);
            }
            public IAsyncResult BeginInvoke(Delegate method, object[] args) { throw new NotSupportedException(); }
            public object EndInvoke(IAsyncResult result) { throw new NotSupportedException(); }
            public bool InvokeRequired { get { return false; } }
            public ProjectContext GetProjectContext() { return Project; }
            public ParsingCoordinator GetHostBinding() { return Parser; }
            public DownloadManager GetContentBinding() { return Downloader; }
            public ApplicationContext GetApplicationContext() { return new ApplicationContext(); }
            public ReflectionHelpers.ContentLoader GetStatistics() { return Queue; }
            public ReflectionHelpers.ConfigModel GetConfiguration() { return job => { }; }
            public ReflectionHelpers.JobCallback GetNavigator() { return null; }
            public ReflectionHelpers.ImageCatalog GetLogger() { return null; }
            public ThreadEventWrapper GetCompletionHandler() { return Complete; }
            public bool h(string url, CookieContainer cookies) { return cookies != null && cookies.GetCookies(new Uri(url)).Count > 0; }
            public void SubmitJob(JobType job) { }
            public void HandleJob(JobType job, bool includeChildren) { }
            public void RequeueJob(JobType job) { }

            private void Queue(short kind, IList<ConfigEntry> entries, JobQueue queue, JobType parent)
            {
                if (parent == null)
                    return;
                foreach (ConfigEntry entry in entries)
                    queue.AppendLocked(new Job2(kind, entry.Name, entry.Value, null));
            }

            private void Complete()
            {
                if (Project.parsingStatus && Project.downloadStatus)
                    Finished.Set();
            }

            /// <summary>
            /// Starts the engine as MainForm2.ApplyState does for state 0 (start).
            /// </summary>
            internal void Start()
            {
                Project.currentState = 0;
                Parser.SetState(ParsingCoordinator.ParserState.Completed);
                Downloader.Execute(DownloadManager.ManagerState.L);
                Parser.SetState(ParsingCoordinator.ParserState.Idle);
                Downloader.Execute(DownloadManager.ManagerState.q);
            }

            /// <summary>
            /// Stops every thread as MainForm2.ApplyState does for state 3 (stop).
            /// </summary>
            internal void Stop()
            {
                Parser.SetState(ParsingCoordinator.ParserState.Paused);
                Downloader.Execute(DownloadManager.ManagerState.b);
            }
        }

        // SiteCrawler.ProcessUrl reads a page as HTML, and a style sheet as CSS, when its content
        // type starts with a hidden string; the test sites serve their pages under those strings.
        internal static readonly string HtmlType = ExtensionHelpers.k(387216742, 19, 0);
        internal static readonly string CssType = CollectionCloner.V(3, 26, 425942117, null);

        // The folders the tests save into lie in one folder of this test run, removed at its end.
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));

        static EngineTests()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(Root, true); } catch (Exception) { } };
        }

        internal static string NewFolder()
        {
            string folder = Path.Combine(Root, Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A project as the wizard leaves it, saving into folder: pages are ".html" files, links
        /// come from the "a" and "img" tags (the default tags are hidden strings), ".zip", ".png"
        /// and ".gif" files are downloaded.
        /// </summary>
        internal static ProjectContext NewProject(string folder, params string[] startUrls)
        {
            ProjectContext project = new ProjectContext();
            foreach (string url in startUrls)
                project.mainJobAdapter.AddJob(new Job2(0, url, null, null));
            project.preferences.savePreference.saveDirectory = folder;
            project.preferences.savePreference.tmpDirectory = folder + "tmp" + Path.DirectorySeparatorChar;
            project.preferences.parsingPreference.pageInfo.AddExtensions(new[] { "html", "css" });
            project.preferences.parsingPreference.linkTagCollection.AddTag(new LinkTag("a", "href", null, true));
            project.preferences.parsingPreference.linkTagCollection.AddTag(new LinkTag("img", "src", null, false));
            project.preferences.parsingPreference.connectionTimeoutSec = 5;
            project.preferences.downloadPreference.connectionTimeoutSec = 5;
            project.downloadConstrains.AddFileType("files", new[] { "zip", "png", "gif" }, new SizeRange());
            return project;
        }

        /// <summary>
        /// Makes the first main job the current one, with its statistics and link set, as the
        /// leading crawler does before it crawls a main job (SiteCrawler.Run, ProcessJob).
        /// </summary>
        internal static ProjectContext Current(ProjectContext project)
        {
            project.GetCurrentJob();
            project.mainJobAdapter.RefreshBatchSize();
            return project;
        }

        internal static string[] Urls(JobQueue queue)
        {
            List<string> urls = new List<string>();
            lock (queue)
                for (JobType job = queue.Peek(); job != null; job = job.next)
                    urls.Add(job.url);
            return urls.ToArray();
        }

        // The crawl as the main window runs it: the project is applied as an opened one
        // (ProgramSession.OpenProject does the same), the Start menu item goes through
        // ProjectStateMachine to MainForm2.ApplyState, which starts ParsingCoordinator and
        // DownloadManager with the window as their host, and ProjectMonitor ends the run with
        // its summary. The start page sets a cookie, so the crawler fetches it once more
        // (MainForm2.h). Data: start URL | save folder.
        private static void CopySite(ProgramSession s)
        {
            string[] data = s.Data.Split('|');
            ProjectContext project = NewProject(data[1], data[0]);
            project.parsingConstrains.SetUrlExclusion(NetworkUtilities.AccessMode.Read, new[] { "skip" });
            project.parsingConstrains.SetUrlExclusionEnabled(true);
            // The page category the wizard adds for an offline copy: pages are saved too.
            project.downloadConstrains.AddFileType(DownloadConstrains.ConstraintKeys.CategoryKey, new[] { "html" }, new SizeRange());
            // The project has no file to be saved into at its end.
            s.Main.GetApplicationContext().generalOptions.autoSaveOnProjectCompletion = false;
            // The start job's tree node comes from the window's own callback.
            s.Main.GetConfiguration()(project.mainJobAdapter.N()[0]);
            project.currentState = -1;
            ((IDesignerContext)s.Main).ApplyState(project, null, null);
            bool finished = false;
            s.OnDialog<MessageDialog>(d =>
            {
                s.Out("parsed", string.Join(" ", Urls(project.completedParsingJobs).OrderBy(u => u)));
                s.Out("downloaded", string.Join(" ", Urls(project.completedDownloadJobs).OrderBy(u => u)));
                finished = true;
                d.Close();
            });
            s.Main.GetProjectState().StartMenu.PerformClick();
            s.WaitFor(() => finished, 40);
            // The project is closed at once: the window restarts a finished project (state 6).
            project.isModified = false;
            ((IDesignerContext)s.Main).ApplyState(null, null, null);
        }

        [Fact]
        public void CrawlStartedFromTheMainWindowCopiesTheSiteAndCompletes()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)>();
            var headers = new Dictionary<string, (string, string)> { ["/copy/index.html"] = ("Set-Cookie", "visited=1; Path=/copy/") };
            using (var home = new TempHome())
            using (LocalSite site = new LocalSite(pages, headers))
            {
                pages["/copy/index.html"] = (HtmlType, "<html><body><a href=\"" + site.Url("copy/page.html") + "\">Page</a> <a href=\"" + site.Url("copy/skip.html") + "\">Skip</a> <a href=\"" + site.Url("copy/file.zip") + "\">File</a></body></html>");
                pages["/copy/page.html"] = (HtmlType, "<html><body><a href=\"" + site.Url("copy/doc.zip") + "\">Doc</a></body></html>");
                pages["/copy/skip.html"] = (HtmlType, "<html></html>");
                pages["/copy/file.zip"] = ("application/zip", "zip-one");
                pages["/copy/doc.zip"] = ("application/zip", "zip-two");
                ProgramResult run = ProgramRun.RunWith(home.Path, CopySite, site.Url("copy/index.html") + "|" + folder);
                run.Clean();
                run.Is("parsed", site.Url("copy/index.html") + " " + site.Url("copy/page.html"));
                run.Is("downloaded", site.Url("copy/doc.zip") + " " + site.Url("copy/file.zip"));
                Assert.Equal(2, site.Requests.Count(r => r == "/copy/index.html"));
                Assert.DoesNotContain("/copy/skip.html", site.Requests);
                Assert.Equal("zip-one", File.ReadAllText(folder + "file.zip"));
                Assert.Equal("zip-two", File.ReadAllText(folder + "doc.zip"));
                Assert.Contains("<a href=\"page.html\">Page</a>", File.ReadAllText(folder + "index.html"));
                Assert.Contains("<a href=\"file.zip\">File</a>", File.ReadAllText(folder + "index.html"));
            }
        }
    }
}

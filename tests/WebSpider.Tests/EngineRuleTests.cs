using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Utilities;
using Velrinia.WebSpider;
using Xunit;
using static WebSpider.Tests.EngineTests;

namespace WebSpider.Tests
{
    public class EngineRuleTests
    {
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// A crawler of the parser crawls the project's first main job, as the leading crawler
        /// does once ApplyState's start has prepared the parser (link tags, filters).
        /// </summary>
        private static void CrawlStartPage(Host host)
        {
            host.Parser.SetState(ParsingCoordinator.ParserState.Completed);
            SiteCrawler crawler = new SiteCrawler(host.Parser, host);
            crawler.ProcessJob(host.Project.GetCurrentJob());
            Assert.True(crawler.ProcessPage());
        }

        private static string Read(WebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        // ---- fetching (HttpWorker) ----

        [Fact]
        public void HttpWorkerFetchesPagesFollowsRedirectsAndGivesUpOnMissingPages()
        {
            var pages = new Dictionary<string, (string, string)> { ["/page.html"] = ("text/plain", "hello") };
            // HttpWorker follows a redirect through a header named by a hidden string
            // (GetResponseWithRetry); the site names its redirect target under that string.
            string location = ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 5, 15L, 296618967);
            var redirects = new Dictionary<string, (string, string)>();
            using (LocalSite site = new LocalSite(pages, redirects))
            {
                redirects["/old.html"] = (location, site.Url("page.html"));
                HttpWorker.RequestState state = new HttpWorker.RequestState { Url = site.Url("page.html"), RemainingRetries = 5000, RedirectLimit = 1 };
                using (WebResponse response = HttpWorker.GetResponseWithRetry(state))
                    Assert.Equal("hello", Read(response));

                state.Url = site.Url("old.html");
                using (WebResponse response = HttpWorker.GetResponseWithRetry(state))
                {
                    Assert.Equal(site.Url("page.html"), response.ResponseUri.AbsoluteUri);
                    Assert.Equal("hello", Read(response));
                }

                state.Url = site.Url("missing.html");
                Assert.Null(HttpWorker.GetResponseWithRetry(state));
                // One retry, as RedirectLimit allows.
                Assert.Equal(2, site.Requests.Count(r => r == "/missing.html"));
            }
        }

        [Fact]
        public void DownloadWorkerResumesAPartialFileWithARangeRequest()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)> { ["/big.zip"] = ("application/zip", "0123456789") };
            using (LocalSite site = new LocalSite(pages))
            {
                ProjectContext project = Current(NewProject(folder, site.Url("index.html")));
                Host host = new Host(project);
                DownloadWorker worker = new DownloadWorker(1, host.Downloader, host);
                // A download broken off after four bytes, as ProcessJob's catch leaves it.
                string partial = worker.GetTempPath(folder + "big.zip");
                File.WriteAllText(partial, "0123");
                Job2 job = new Job2(1, site.Url("big.zip"), null, null) { savePath = partial, size = 10 };
                worker.Job = job;
                worker.ResumeJobs();

                Assert.Equal(new[] { "bytes=4-" }, site.Ranges);
                Assert.Equal("0123456789", File.ReadAllText(folder + "big.zip"));
                Assert.False(File.Exists(partial));
                Assert.Equal(new[] { site.Url("big.zip") }, Urls(project.completedDownloadJobs));
            }
        }

        [Fact]
        public void FailedFetchesGoToTheFailedQueues()
        {
            string folder = NewFolder();
            using (LocalSite site = new LocalSite(new Dictionary<string, (string, string)>()))
            {
                ProjectContext project = NewProject(folder, site.Url("gone.html"));
                project.preferences.parsingPreference.connectionRetries = 0;
                project.preferences.downloadPreference.connectionRetries = 0;
                Host host = new Host(project);
                CrawlStartPage(host);

                DownloadWorker worker = new DownloadWorker(1, host.Downloader, host);
                worker.Job = new Job2(1, site.Url("gone.zip"), null, null);
                worker.ResumeJobs();

                Assert.Equal(new[] { site.Url("gone.html") }, Urls(project.failedParsingJobs));
                Assert.Equal(0, project.completedParsingJobs.GetCount());
                Assert.Equal(new[] { site.Url("gone.zip") }, Urls(project.failedDownloadJobs));
                Assert.Equal(0, project.completedDownloadJobs.GetCount());
                Assert.False(File.Exists(folder + "gone.zip"));
            }
        }

        // ---- link extraction (SiteCrawler) ----

        [Fact]
        public void PageLinksAreFoundThroughTheProjectsLinkTags()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)>();
            using (LocalSite site = new LocalSite(pages))
            {
                pages["/index.html"] = (HtmlType,
                    "<html><head><title>T</title></head><body>\n" +
                    "<a href=\"" + site.Url("a.html") + "\">First\n  page</a>\n" +
                    "<A HREF='" + site.Url("b.html") + "'>Second</a>\n" +
                    "<a class=x href=" + site.Url("c.html") + ">Third</a>\n" +
                    "<img alt=\"pic\" src=\"" + site.Url("pic.png") + "\">\n" +
                    "<a name=\"top\">no link</a> <p title=\"" + site.Url("d.html") + "\">text</p>\n" +
                    "<a href=\"" + site.Url("a.html") + "#part\">First again</a>\n" +
                    "</body></html>");
                ProjectContext project = NewProject(folder, site.Url("index.html"));
                Host host = new Host(project);
                CrawlStartPage(host);

                Assert.Equal(new[] { site.Url("a.html"), site.Url("b.html"), site.Url("c.html") }, Urls(project.pendingParsingJobQueue));
                Assert.Equal(new[] { "First page", "Second", "Third" }, project.pendingParsingJobQueue.Select(j => j.description));
                Assert.All(project.pendingParsingJobQueue, j => Assert.Equal(1, j.level));
                Assert.Equal(new[] { site.Url("pic.png") }, Urls(project.pendingDownloadJobQueue));
                Assert.Equal(new[] { site.Url("index.html") }, Urls(project.completedParsingJobs));
            }
        }

        [Fact]
        public void StyleSheetUrlAndImportReferencesAreFound()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)>();
            using (LocalSite site = new LocalSite(pages))
            {
                pages["/style.css"] = (CssType,
                    "@import \"" + site.Url("more.css") + "\";\n" +
                    "@import url(" + site.Url("other.css") + ");\n" +
                    "body { background: url(" + site.Url("bg.gif") + ") }\n" +
                    ".x { background-image: url( '" + site.Url("q.png") + "' ) }\n" +
                    ".y { width: 10px }\n");
                ProjectContext project = NewProject(folder, site.Url("style.css"));
                Host host = new Host(project);
                CrawlStartPage(host);

                Assert.Equal(new[] { site.Url("more.css"), site.Url("other.css") }, Urls(project.pendingParsingJobQueue));
                Assert.Equal(new[] { site.Url("bg.gif"), site.Url("q.png") }, Urls(project.pendingDownloadJobQueue));
            }
        }

        // ---- addresses (CrawlController, PathHelper) ----

        [Fact]
        public void UrlsAreNormalisedBeforeTheyAreCompared()
        {
            Assert.Equal("http://h.test/a/b.html", CrawlController.NormalizeUrl("http://h.test/a/b.html#part"));
            Assert.Equal("http://h.test/a", CrawlController.NormalizeUrl("http://h.test/a/?"));
            Assert.Equal("http://h.test/x?q=1", CrawlController.NormalizeUrl("http://h.test/x?q=1"));
            Assert.Equal("html", CrawlController.ExtractPath("http://h.test/a/B.HTML#x"));
            Assert.Equal("php", CrawlController.ExtractPath("http://h.test/p.php?id=1"));
            Assert.Null(CrawlController.ExtractPath("http://h.test/a/"));
            Assert.Null(CrawlController.ExtractPath("http://h.test/v1.2/page"));
            Assert.Null(CrawlController.ExtractPath("http://h.test/page?f=a.zip"));
            Assert.Equal("http://h.test/a/", PathHelper.GetDirectoryPath("http://h.test/a/b.html?x=1", false));
            Assert.Equal("http://h.test/a/b/", PathHelper.GetDirectoryPath("http://h.test/a/b", true));
            Assert.Equal("http://h.test/a/", PathHelper.GetDirectoryPath("http://h.test/a/b", false));
            Assert.Equal("http://h.test/", PathHelper.GetDirectoryPath("http://h.test", false));
            Assert.True(PathHelper.IsValidDrivePath("https://h.test/a"));
            Assert.False(PathHelper.IsValidDrivePath("page.html?u=http://h.test"));
            Assert.Equal("b.html", PathHelper.GetFileName("http://h.test/a/b.html?x=1#y"));
        }

        private static CrawlController NewController(ProjectContext project)
        {
            return new CrawlController(Current(project));
        }

        private static bool Kept(CrawlController controller, string url, string description, LinkKind kind, List<ConfigEntry> pages, List<ConfigEntry> files)
        {
            ConfigEntry entry = new ConfigEntry(url, description, kind);
            bool isPage = false;
            int before = pages.Count + files.Count;
            bool filtered = controller.Evaluate(ref entry, pages, files, ref isPage);
            return !filtered && pages.Count + files.Count > before;
        }

        [Fact]
        public void PagesOutsideTheMainServerAreDroppedButFramesAndFilesAreNot()
        {
            ProjectContext project = NewProject(NewFolder(), "http://site.test/index.html");
            project.parsingConstrains.isMainServerOnly = true;
            CrawlController controller = NewController(project);
            var pages = new List<ConfigEntry>();
            var files = new List<ConfigEntry>();

            Assert.True(controller.IsInScope("http://site.test:8080/a.html"));
            Assert.True(controller.IsInScope("http://www.site.test/a.html"));
            Assert.False(controller.IsInScope("http://other.test/a.html"));
            Assert.True(Kept(controller, "http://www.site.test/b.html", null, LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://other.test/c.html", null, LinkKind.Normal, pages, files));
            Assert.True(Kept(controller, "http://other.test/frame.html", null, LinkKind.Frame, pages, files));
            Assert.True(Kept(controller, "http://other.test/f.zip", null, LinkKind.Normal, pages, files));
            Assert.Equal(new[] { "http://www.site.test/b.html", "http://other.test/frame.html" }, pages.Select(e => e.Name));
            Assert.Equal(new[] { "http://other.test/f.zip" }, files.Select(e => e.Name));

            project.parsingConstrains.isMainServerOnly = false;
            controller.Configure(project);
            Assert.True(controller.IsInScope("http://other.test/a.html"));
        }

        [Fact]
        public void IncludeAndExcludeFiltersOnDescriptionAddressAndFileName()
        {
            ProjectContext project = NewProject(NewFolder(), "http://site.test/index.html");
            ParsingConstrains rules = project.parsingConstrains;
            rules.SetUrlInclusion(NetworkUtilities.AccessMode.Read, new[] { "/docs/" });
            rules.SetUrlInclusion(NetworkUtilities.AccessMode.ReadWrite, new[] { "^http://site\\.test/api/" });
            rules.SetUrlInclusionEnabled(true);
            rules.SetUrlExclusion(NetworkUtilities.AccessMode.ReadWrite, new[] { "secret[0-9]" });
            rules.SetUrlExclusionEnabled(true);
            rules.SetDescriptionExclusion(NetworkUtilities.AccessMode.Read, new[] { "advert" });
            rules.SetDescriptionExclusionEnabled(true);
            rules.SetFileNameExclusion(NetworkUtilities.AccessMode.Read, new[] { "draft" });
            rules.SetFileNameExclusionEnabled(true);
            project.downloadConstrains.SetDescriptionInclusion(NetworkUtilities.AccessMode.Read, new[] { "manual" });
            project.downloadConstrains.SetDescriptionInclusionEnabled(true);
            CrawlController controller = NewController(project);
            var pages = new List<ConfigEntry>();
            var files = new List<ConfigEntry>();

            Assert.True(Kept(controller, "http://site.test/docs/a.html", "Guide", LinkKind.Normal, pages, files));
            Assert.True(Kept(controller, "http://site.test/API/b.html", null, LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/blog/c.html", "Guide", LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/docs/secret7.html", null, LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/docs/d.html", "An ADVERT here", LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/docs/Draft-e.html", null, LinkKind.Normal, pages, files));
            Assert.True(Kept(controller, "http://site.test/blog/f.zip", "User Manual", LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/docs/g.zip", "Brochure", LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/docs/h.exe", null, LinkKind.Normal, pages, files));
        }

        [Fact]
        public void CapsLimitNewLinksAndDuplicatesAreDropped()
        {
            ProjectContext project = NewProject(NewFolder(), "http://site.test/index.html");
            // The main job counts against the page cap.
            project.preferences.parsingPreference.SetCurrentValue(3);
            project.preferences.downloadPreference.SetState(1);
            CrawlController controller = NewController(project);
            var pages = new List<ConfigEntry>();
            var files = new List<ConfigEntry>();

            Assert.True(Kept(controller, "http://site.test/a.html", null, LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/a.html#part", null, LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/a.html/", null, LinkKind.Normal, pages, files));
            Assert.True(Kept(controller, "http://site.test/b.html", null, LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/c.html", null, LinkKind.Normal, pages, files));
            Assert.True(Kept(controller, "http://site.test/x.zip", null, LinkKind.Normal, pages, files));
            Assert.False(Kept(controller, "http://site.test/y.zip", null, LinkKind.Normal, pages, files));
            // A page refused by the cap is not recorded as seen.
            Assert.True(controller.TryEnqueue("http://site.test/c.html"));
            Assert.False(controller.TryEnqueue("http://site.test/b.html"));
        }

        [Fact]
        public void FileSizeRangeIsCheckedWithARequest()
        {
            var content = new Dictionary<string, (string, string)>
            {
                ["/small.zip"] = ("application/zip", "123"),
                ["/large.zip"] = ("application/zip", new string('x', 2000)),
            };
            using (LocalSite site = new LocalSite(content))
            {
                ProjectContext project = NewProject(NewFolder(), site.Url("index.html"));
                project.downloadConstrains.ResetFileTypes();
                project.downloadConstrains.AddFileType("files", new[] { "zip" }, new SizeRange(0, 0, 1, 1));
                CrawlController controller = NewController(project);
                var found = new List<ConfigEntry>();
                var files = new List<ConfigEntry>();

                Assert.True(Kept(controller, site.Url("small.zip"), null, LinkKind.Normal, found, files));
                Assert.False(Kept(controller, site.Url("large.zip"), null, LinkKind.Normal, found, files));
                Assert.False(Kept(controller, site.Url("missing.zip"), null, LinkKind.Normal, found, files));
                // A file the page forces (LinkKind.q) skips the size check.
                Assert.True(Kept(controller, site.Url("large2.zip"), null, LinkKind.q, found, files));
                Assert.Equal(new[] { "/small.zip", "/large.zip", "/missing.zip" }, site.Requests);
            }
        }

        // ---- local file names (SiteCrawler.ConvertPath, DownloadWorker) ----

        [Fact]
        public void UrlsMapToLocalPathsWithFoldersAndSafeNames()
        {
            SavePreference byUrl = new SavePreference("", 3, 0);
            MirroringPreference keepNames = new MirroringPreference();
            Func<string, string> local = url => DownloadWorker.BuildLocalPath(url, byUrl, false, '\\', keepNames);

            Assert.Equal("h.test\\a\\b\\file.zip", local("http://h.test/a/b/file.zip"));
            Assert.Equal("h.test\\a\\file.zip", local("http://h.test//a///file.zip"));
            Assert.Equal("h.test-8080\\file.zip", local("http://h.test:8080/file.zip"));
            Assert.Equal("h.test\\get.php-id=1-2-x", local("http://h.test/get.php?id=1/2&x"));
            Assert.Equal("h.test\\my---file.zip", local("http://h.test/my%20file.zip"));
            Assert.Equal("h.test\\a-b-c.zip", local("http://h.test/a<b>c.zip"));

            string longUrl = "http://h.test/d/" + new string('n', 300) + ".zip";
            Assert.Equal("h.test\\d\\" + (uint)CrawlController.NormalizeUrl(longUrl).GetHashCode() + ".zip", local(longUrl));

            byUrl.saveMethod = 0;
            Assert.Equal("file.zip", local("http://h.test/a/b/file.zip"));
            byUrl.saveMethod = 1;
            Assert.Equal("h.test\\file.zip", local("http://h.test/a/b/file.zip"));

            keepNames.fileNameConversionPreference = MirroringPreference.FileNameConversionPreference.ConvertOnlyMediaFileNames;
            string picture = "http://h.test/d/photo.png?size=2";
            Assert.Equal("h.test\\" + (uint)CrawlController.NormalizeUrl(picture).GetHashCode() + ".png", local(picture));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void ExistingFilesAreNumberedKeptOrOverwritten(int policy)
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)> { ["/file.zip"] = ("application/zip", "new") };
            using (LocalSite site = new LocalSite(pages))
            {
                ProjectContext project = Current(NewProject(folder, site.Url("index.html")));
                project.preferences.savePreference.fileNamePollutionControlMethod = policy;
                File.WriteAllText(folder + "file.zip", "old");
                Host host = new Host(project);
                DownloadWorker worker = new DownloadWorker(1, host.Downloader, host);
                worker.Job = new Job2(1, site.Url("file.zip"), null, null);
                worker.ResumeJobs();

                string numbered = DownloadWorker.BuildFileName(folder + "file.zip", 1);
                Assert.Equal(policy == 2 ? "new" : "old", File.ReadAllText(folder + "file.zip"));
                Assert.Equal(policy == 0, File.Exists(numbered));
                if (policy == 0)
                    Assert.Equal("new", File.ReadAllText(numbered));
                Assert.Equal(policy == 1 ? 0 : 1, site.Requests.Length);
                Assert.Equal(1, project.completedDownloadJobs.GetCount());
            }
        }

        // ---- threads and queues (ParsingCoordinator, DownloadManager, DownloadWorker) ----

        [Fact]
        public void OneCrawlerThreadLeadsAfterEveryStart()
        {
            ProjectContext project = NewProject(NewFolder());
            project.preferences.parsingPreference.SetSavedValue(3);
            Host host = new Host(project);
            try
            {
                host.Start();
                Assert.True(host.Finished.WaitOne(30000));
                Assert.Equal(3, host.Parser.GetJobs().Count);
                Assert.Single(host.Parser.GetJobs(), j => ParsingCoordinator.HasThread((SiteCrawler)j));
                Assert.True(ParsingCoordinator.HasThread(host.Parser.GetFirstJob()));

                // State 0 applied again to a running project (as after its settings are saved).
                host.Start();
                Assert.Equal(3, host.Parser.GetJobs().Count);
                Assert.Single(host.Parser.GetJobs(), j => ParsingCoordinator.HasThread((SiteCrawler)j));
                Assert.True(ParsingCoordinator.HasThread(host.Parser.GetFirstJob()));

                // The job monitor's resize: one thread fewer, then one more.
                host.Parser.yL();
                host.Parser.yt();
                Assert.Equal(3, host.Parser.GetJobs().Count);
                Assert.Single(host.Parser.GetJobs(), j => ParsingCoordinator.HasThread((SiteCrawler)j));
            }
            finally
            {
                host.Stop();
            }
        }

        [Fact]
        public void CrawlerWaitingOnTheWindowIsStoppedFromTheWindowsThread()
        {
            var pages = new Dictionary<string, (string, string)> { ["/index.html"] = (HtmlType, "<html></html>") };
            using (LocalSite site = new LocalSite(pages))
            {
                Host host = new Host(NewProject(NewFolder(), site.Url("index.html")));
                var shown = new ManualResetEvent(false);
                var stopped = new ManualResetEvent(false);
                var window = new System.Windows.Forms.Form();
                window.Shown += (s, e) => shown.Set();
                Thread ui = new Thread(() => System.Windows.Forms.Application.Run(window)) { IsBackground = true };
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(shown.WaitOne(10000));
                host.Window = window;
                // The window is busy until a crawler calls it, then stops the crawl (state 3)
                // while that crawler still waits for it.
                bool called = false;
                List<Thread> crawlers = null;
                window.BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
                {
                    called = host.Called.WaitOne(10000);
                    crawlers = host.Parser.GetJobs().Select(j => ((SiteCrawler)j).Worker).ToList();
                    host.Stop();
                    stopped.Set();
                }));
                host.Start();
                Assert.True(stopped.WaitOne(15000), "the window's thread hangs in the stop");
                Assert.True(called);
                Assert.All(crawlers, t => Assert.True(t.Join(5000)));
                window.BeginInvoke(new System.Windows.Forms.MethodInvoker(window.Close));
            }
        }

        [Fact]
        public void KnownAddressProjectDownloadsItsListWithoutCrawling()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)> { ["/a.zip"] = ("application/zip", "first"), ["/b.zip"] = ("application/zip", "second") };
            using (LocalSite site = new LocalSite(pages))
            {
                ProjectContext project = NewProject(folder);
                project.SetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, (short)ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES);
                Host host = new Host(project);
                // What DownloadPanel.EnqueueJob does with the addresses typed in.
                JobType job = DownloadPanel.CreateJob();
                project.mainJobAdapter.AddJob(job);
                project.mainJobAdapter.AdvanceIndex();
                project.mainJobAdapter.ComputeBatchSize(false);
                host.Invoke(host.GetStatistics(), new object[] { (short)1, new List<ConfigEntry> { new ConfigEntry(site.Url("a.zip"), null), new ConfigEntry(site.Url("b.zip"), null) }, project.pendingDownloadJobQueue, job });
                try
                {
                    host.Start();
                    Assert.True(host.Finished.WaitOne(30000), "no completion; requests: " + string.Join(" ", site.Requests));
                }
                finally
                {
                    host.Stop();
                }
                Assert.Equal(new[] { "/a.zip", "/b.zip" }, site.Requests.OrderBy(r => r));
                Assert.Equal("first", File.ReadAllText(folder + "a.zip"));
                Assert.Equal("second", File.ReadAllText(folder + "b.zip"));
                Assert.Equal(0, project.completedParsingJobs.GetCount());
            }
        }

        [Fact]
        public void DownloadWorkersWaitForTheCrawlerAndFinishWhenItStops()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)> { ["/late.zip"] = ("application/zip", "late") };
            using (LocalSite site = new LocalSite(pages))
            {
                ProjectContext project = Current(NewProject(folder, site.Url("index.html")));
                project.preferences.downloadPreference.connectionNumber = 2;
                project.currentState = 0;
                Host host = new Host(project);
                try
                {
                    host.Downloader.Execute(DownloadManager.ManagerState.q);
                    // The job monitor adds a connection to the running project.
                    host.Downloader.yt();
                    List<DownloadWorker> workers = host.Downloader.GetWorkers().Cast<DownloadWorker>().ToList();
                    Assert.Equal(3, workers.Count);
                    Thread.Sleep(600);
                    Assert.All(workers, w => Assert.True(w.WorkerThread.IsAlive));
                    Assert.All(workers, w => Assert.False(w.GetIsFinished()));

                    // A file the crawler finds later is still downloaded.
                    project.pendingDownloadJobQueue.AppendLocked(new Job2(1, site.Url("late.zip"), null, null));
                    Assert.True(WaitFor(() => project.completedDownloadJobs.GetCount() == 1));
                    Assert.Equal("late", File.ReadAllText(folder + "late.zip"));
                    Assert.All(workers, w => Assert.False(w.GetIsFinished()));

                    // The crawler stops with no main job left: the workers finish and report it.
                    project.parsingStatus = true;
                    host.Parser.SetStopRequested(true);
                    Assert.True(host.Finished.WaitOne(10000));
                    Assert.All(workers, w => Assert.True(w.GetIsFinished()));
                    Assert.True(project.downloadStatus);
                }
                finally
                {
                    host.Stop();
                }
            }
        }
    }
}

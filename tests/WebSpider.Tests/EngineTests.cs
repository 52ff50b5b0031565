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
            project.GetNextJob();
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

        /// <summary>
        /// Applies project to the main window as an opened one (state -1, as ProgramSession.OpenProject
        /// does): the window makes the parser and downloader with itself as their host. The start
        /// jobs are expected to have their tree nodes already (the window's own callback).
        /// </summary>
        private static ProjectContext Open(ProgramSession s, ProjectContext project)
        {
            project.currentState = -1;
            ((IDesignerContext)s.Main).ApplyState(project, null, null);
            return project;
        }

        /// <summary>
        /// Start from the menu, to the summary ProjectMonitor shows at the end of the run:
        /// afterStart runs right after the start, atSummary before the summary is closed. The
        /// project is then closed at once: the window restarts a finished project (state 6).
        /// </summary>
        private static void RunToTheEnd(ProgramSession s, ProjectContext project, Action afterStart, Action atSummary)
        {
            bool finished = false;
            s.OnDialog<MessageDialog>(d =>
            {
                atSummary();
                finished = true;
                d.Close();
            });
            s.Main.GetProjectState().StartMenu.PerformClick();
            afterStart();
            s.WaitFor(() => finished, 40);
            project.isModified = false;
            ((IDesignerContext)s.Main).ApplyState(null, null, null);
        }

        /// <summary>Holds the window's thread (no messages pumped) until condition holds.</summary>
        private static bool Hold(Func<bool> condition, int seconds = 5)
        {
            for (int i = 0; i < seconds * 20 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        private static JobType[] Jobs(JobQueue queue)
        {
            var jobs = new List<JobType>();
            lock (queue)
                for (JobType job = queue.Peek(); job != null; job = job.next)
                    jobs.Add(job);
            return jobs.ToArray();
        }

        private static string Sorted(JobQueue queue) => string.Join(" ", Urls(queue).OrderBy(u => u));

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
            project.preferences.GetMirroringPreference().unretrievedLinkPreference = MirroringPreference.UnretrievedLinkPreference.LinkToMessageForExplanation;
            // The project has no file to be saved into at its end.
            s.Main.GetApplicationContext().generalOptions.autoSaveOnProjectCompletion = false;
            s.Main.GetConfiguration()(project.mainJobAdapter.N()[0]);
            RunToTheEnd(s, Open(s, project), () => { }, () =>
            {
                s.Out("parsed", Sorted(project.completedParsingJobs));
                s.Out("downloaded", Sorted(project.completedDownloadJobs));
            });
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
                // doc.zip is found on a page crawled after the downloaders started with an empty
                // queue: they waited for the crawler, and finished once it stopped (the summary).
                run.Is("downloaded", site.Url("copy/doc.zip") + " " + site.Url("copy/file.zip"));
                Assert.Equal(2, site.Requests.Count(r => r == "/copy/index.html"));
                Assert.DoesNotContain("/copy/skip.html", site.Requests);
                Assert.Equal("zip-one", File.ReadAllText(folder + "file.zip"));
                Assert.Equal("zip-two", File.ReadAllText(folder + "doc.zip"));
                Assert.Contains("<a href=\"page.html\">Page</a>", File.ReadAllText(folder + "index.html"));
                Assert.Contains("<a href=\"file.zip\">File</a>", File.ReadAllText(folder + "index.html"));
                // The link to the page not copied leads to the explanation, within its quotes.
                Assert.Matches("<a href=\"[^\"]*skip.html[^\"]*\">Skip</a>", File.ReadAllText(folder + "index.html"));
            }
        }

        // A project of known addresses run from the window: the addresses are queued as
        // DownloadPanel.EnqueueJob queues those typed in (one main job, the window's callbacks), and
        // parsing ends at once (ParsingCoordinator.SetState). Data: address | address | save folder.
        private static ProjectContext KnownAddresses(ProgramSession s)
        {
            string[] data = s.Data.Split('|');
            ProjectContext project = NewProject(data[2]);
            project.SetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, (short)ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES);
            s.Main.GetApplicationContext().generalOptions.autoSaveOnProjectCompletion = false;
            JobType job = DownloadPanel.CreateJob();
            project.mainJobAdapter.AddJob(job);
            project.mainJobAdapter.AdvanceIndex();
            project.mainJobAdapter.ComputeBatchSize(false);
            s.Main.GetConfiguration()(job);
            s.Main.GetStatistics()(1, new List<ConfigEntry> { new ConfigEntry(data[0], null), new ConfigEntry(data[1], null) }, project.pendingDownloadJobQueue, job);
            return project;
        }

        private static void DownloadKnownAddresses(ProgramSession s)
        {
            ProjectContext project = KnownAddresses(s);
            // The downloaders call the window only when they have finished (DownloadManager.UpdateStatus):
            // the window's thread is held till then, since the run's end (state 6) deletes the main
            // job with its files from the queues.
            RunToTheEnd(s, Open(s, project), () =>
            {
                s.Out("ended", Hold(() => project.parsingStatus && project.downloadStatus, 20));
                s.Out("downloaded", Sorted(project.completedDownloadJobs));
                s.Out("parsed", project.completedParsingJobs.GetCount() + project.failedParsingJobs.GetCount());
            }, () => { });
        }

        [Fact]
        public void KnownAddressProjectDownloadsItsListWithoutCrawling()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)> { ["/a.zip"] = ("application/zip", "first"), ["/b.zip"] = ("application/zip", "second") };
            using (var home = new TempHome())
            using (LocalSite site = new LocalSite(pages))
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, DownloadKnownAddresses, site.Url("a.zip") + "|" + site.Url("b.zip") + "|" + folder);
                run.Clean();
                run.Is("ended", true);
                run.Is("downloaded", site.Url("a.zip") + " " + site.Url("b.zip"));
                run.Is("parsed", 0);
                Assert.Equal(new[] { "/a.zip", "/b.zip" }, site.Requests.OrderBy(r => r));
                Assert.Equal("first", File.ReadAllText(folder + "a.zip"));
                Assert.Equal("second", File.ReadAllText(folder + "b.zip"));
            }
        }

        // The same project, paused while both files wait for their answers, then started again
        // (MainForm2.ApplyState states 1 and 2). Data: address | address | save folder.
        private static void PauseAndStartKnownAddresses(ProgramSession s)
        {
            ProjectContext project = KnownAddresses(s);
            MainMenuBar menu = s.Main.GetProjectState();
            RunToTheEnd(s, Open(s, project), () =>
            {
                DateTime later = DateTime.Now.AddSeconds(1);
                s.WaitFor(() => DateTime.Now > later);
                menu.PauseMenu.PerformClick();
                s.Out("paused", Sorted(project.suspendedDownloadJobs) + " failed " + project.failedDownloadJobs.GetCount());
                menu.StartMenu.PerformClick();
            }, () => { });
        }

        [Fact]
        public void DownloadsWaitingAtAPauseAreSuspendedAndFetchedAtStart()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)> { ["/a.zip"] = ("application/zip", "first"), ["/b.zip"] = ("application/zip", "second") };
            using (var home = new TempHome())
            using (LocalSite site = new LocalSite(pages) { Delay = 2500 })
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, PauseAndStartKnownAddresses, site.Url("a.zip") + "|" + site.Url("b.zip") + "|" + folder);
                run.Clean();
                run.Is("paused", site.Url("a.zip") + " " + site.Url("b.zip") + " failed 0");
                Assert.Equal("first", File.ReadAllText(folder + "a.zip"));
                Assert.Equal("second", File.ReadAllText(folder + "b.zip"));
            }
        }

        // A crawl that saves its pages and style sheets (the page category), paused while the
        // start page is in hand (its answer has set the site's cookie, so the crawler reads it and
        // fetches it again), then while the pages it links are fetched, and started again after
        // each (MainForm2.ApplyState states 1 and 2). The site holds each answer 3 s, so the
        // timeouts are long. Data: start URL | save folder.
        private static void PauseAndStartACrawl(ProgramSession s)
        {
            string[] data = s.Data.Split('|');
            ProjectContext project = NewProject(data[1], data[0]);
            project.preferences.parsingPreference.linkTagCollection.AddTag(new LinkTag("link", "href", null, true));
            project.preferences.parsingPreference.connectionTimeoutSec = 30;
            project.preferences.downloadPreference.connectionTimeoutSec = 30;
            project.downloadConstrains.AddFileType(DownloadConstrains.ConstraintKeys.CategoryKey, new[] { "html", "css" }, new SizeRange());
            s.Main.GetApplicationContext().generalOptions.autoSaveOnProjectCompletion = false;
            s.Main.GetConfiguration()(project.mainJobAdapter.N()[0]);
            MainMenuBar menu = s.Main.GetProjectState();
            RunToTheEnd(s, Open(s, project), () =>
            {
                s.WaitFor(() => SiteCrawler.Cookies != null && SiteCrawler.Cookies.Count > 0);
                menu.PauseMenu.PerformClick();
                DateTime later = DateTime.Now.AddSeconds(1.5);
                s.WaitFor(() => DateTime.Now > later);
                menu.StartMenu.PerformClick();
                s.WaitFor(() => project.completedParsingJobs.GetCount() > 0);
                later = DateTime.Now.AddSeconds(1.5);
                s.WaitFor(() => DateTime.Now > later);
                menu.PauseMenu.PerformClick();
                later = DateTime.Now.AddSeconds(1.5);
                s.WaitFor(() => DateTime.Now > later);
                menu.StartMenu.PerformClick();
            }, () =>
            {
                s.Out("parsed", Sorted(project.completedParsingJobs));
                s.Out("downloaded", Sorted(project.completedDownloadJobs));
            });
        }

        [Fact]
        public void CrawlPausedAndStartedAgainGoesOnToItsEnd()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)>();
            var headers = new Dictionary<string, (string, string)> { ["/index.html"] = ("Set-Cookie", "visited=1; Path=/") };
            using (var home = new TempHome())
            using (LocalSite site = new LocalSite(pages, headers) { Delay = 3000 })
            {
                pages["/index.html"] = (HtmlType, "<html><head><link href=\"" + site.Url("style.css") + "\"></head><body><a href=\"" + site.Url("page2.html") + "\">2</a> <a href=\"" + site.Url("page3.html") + "\">3</a> <img src=\"" + site.Url("image.png") + "\"></body></html>");
                pages["/page2.html"] = (HtmlType, "<html><body><a href=\"" + site.Url("data.zip") + "\">z</a> <a href=\"" + site.Url("page3.html") + "\">3</a></body></html>");
                pages["/page3.html"] = (HtmlType, "<html><body><a href=\"" + site.Url("index.html") + "\">1</a></body></html>");
                pages["/style.css"] = (CssType, "body { background: url(" + site.Url("bg.gif") + "); }");
                pages["/image.png"] = ("image/png", "png");
                pages["/bg.gif"] = ("image/gif", "gif");
                pages["/data.zip"] = ("application/zip", "zip");
                ProgramResult run = ProgramRun.RunWith(home.Path, PauseAndStartACrawl, site.Url("index.html") + "|" + folder);
                run.Clean();
                // The program then ends as after an uninterrupted run, not in a runtime failure.
                Assert.True(run.ExitCode == 0, run.Output + run.Errors);
                run.Is("parsed", string.Join(" ", new[] { "index.html", "page2.html", "page3.html", "style.css" }.Select(site.Url)));
                run.Is("downloaded", string.Join(" ", new[] { "bg.gif", "data.zip", "image.png" }.Select(site.Url)));
                // The start page the run writes has a hidden name; every other file is saved once.
                Assert.Equal("bg.gif data.zip image.png index.html page2.html page3.html style.css", string.Join(" ", Directory.GetFiles(folder).Select(Path.GetFileName).Where(f => f.Contains(".")).OrderBy(f => f)));
            }
        }

        /// <summary>
        /// Runs steps on a thread of their own while the window serves their calls. (Mono's web
        /// requests complete through the synchronisation context of the thread that waits for them:
        /// the window's thread cannot wait for one.)
        /// </summary>
        private static void OnOwnThread(ProgramSession s, Action steps)
        {
            var thread = new Thread(() =>
            {
                try
                {
                    steps();
                }
                catch (Exception ex)
                {
                    s.Out("failed", ex.ToString().Replace('\n', ' '));
                }
            });
            thread.Start();
            s.WaitFor(() => !thread.IsAlive, 30);
        }

        // The engine's parts driven one job at a time with the window as their host, on a thread
        // of their own as the engine's threads drive them, the window serving their calls: a
        // crawler of the window's parser crawls the start page (ProcessJob, ProcessPage), then two
        // of the pages it queued through the window's AddJobsToTree; a download worker of the
        // window's downloader takes files one by one (ResumeJobs). Data: site root | save folder.
        private static void CrawlAndDownloadJobByJob(ProgramSession s)
        {
            string[] data = s.Data.Split('|');
            ProjectContext project = NewProject(data[1], data[0] + "index.html");
            project.preferences.parsingPreference.connectionRetries = 0;
            project.preferences.downloadPreference.connectionRetries = 0;
            s.Main.GetConfiguration()(project.mainJobAdapter.N()[0]);
            Open(s, project);
            // As the window's start does first: link tags and filters taken from the project.
            s.Main.GetHostBinding().SetState(ParsingCoordinator.ParserState.Completed);
            OnOwnThread(s, () =>
            {
                SiteCrawler crawler = new SiteCrawler(s.Main.GetHostBinding(), s.Main);
                crawler.ProcessJob(project.GetNextJob());
                s.Out("index", crawler.ProcessPage());
                JobType[] found = Jobs(project.pendingParsingJobQueue);
                s.Out("pages", string.Join(" ", found.Select(j => j.url)));
                s.Out("titles", string.Join("|", found.Select(j => j.description)));
                s.Out("levels", string.Join(" ", found.Select(j => j.level)));
                s.Out("files", string.Join(" ", Urls(project.pendingDownloadJobQueue)));
                foreach (string page in new[] { "style.css", "gone.html" })
                {
                    crawler.Job = found.First(j => j.url.EndsWith(page));
                    crawler.ProcessPage();
                }
                s.Out("css.pages", string.Join(" ", Urls(project.pendingParsingJobQueue).Except(found.Select(j => j.url))));
                s.Out("css.files", string.Join(" ", Urls(project.pendingDownloadJobQueue)));
                s.Out("parsed", Sorted(project.completedParsingJobs));
                s.Out("unparsed", Sorted(project.failedParsingJobs));
                // A page whose site stalls past the timeout after its first link fails; that
                // link is forgotten, so the next page that links to it queues it.
                foreach (string page in new[] { "cut.html", "z.html" })
                {
                    crawler.Job = new Job2(1, data[0] + page, null, null);
                    crawler.ProcessPage();
                }
                s.Out("after.cut", string.Join(" ", Urls(project.pendingParsingJobQueue).Where(u => u.EndsWith("y.html"))));

                // A download broken off after four bytes, as ProcessJob's catch leaves it, then a
                // missing file, then one file per name-clash policy (numbered, keep, overwrite).
                DownloadWorker worker = new DownloadWorker(1, s.Main.GetContentBinding(), s.Main);
                string partial = worker.GetTempPath(data[1] + "big.zip");
                File.WriteAllText(partial, "0123");
                worker.Job = new Job2(1, data[0] + "big.zip", null, null) { savePath = partial, size = 10 };
                worker.ResumeJobs();
                s.Out("partial.left", File.Exists(partial));
                worker.Job = new Job2(1, data[0] + "gone.zip", null, null);
                worker.ResumeJobs();
                for (int policy = 0; policy < 3; policy++)
                {
                    project.preferences.savePreference.fileNamePollutionControlMethod = policy;
                    worker.Job = new Job2(1, data[0] + "clash" + policy + ".zip", null, null);
                    worker.ResumeJobs();
                }
                s.Out("downloaded", Sorted(project.completedDownloadJobs));
                s.Out("undownloaded", Sorted(project.failedDownloadJobs));
            });
            project.isModified = false;
            ((IDesignerContext)s.Main).ApplyState(null, null, null);
        }

        [Fact]
        public void CrawlerAndDownloaderWithTheWindowAsHostFindLinksQueueFailuresResumeAndHandleClashes()
        {
            string folder = NewFolder();
            var pages = new Dictionary<string, (string, string)>();
            using (var home = new TempHome())
            using (LocalSite site = new LocalSite(pages))
            {
                // Links through the project's own link tags (a href, img src) in the forms pages
                // write them; a tag or attribute that is not one of them, and a second link to a
                // page, are no links.
                pages["/index.html"] = (HtmlType,
                    "<html><head><title>T</title></head><body>\n" +
                    "<a href=\"" + site.Url("a.html") + "\">First\n  page</a>\n" +
                    "<A HREF='" + site.Url("b.html") + "'>Second</A>\n" +
                    "<a class=x href=" + site.Url("c.html") + ">Third</a>\n" +
                    "<img alt=\"pic\" src=\"" + site.Url("pic.png") + "\">\n" +
                    "<a name=\"top\">no link</a> <p title=\"" + site.Url("d.html") + "\">text</p>\n" +
                    "<a href=\"" + site.Url("a.html") + "#part\">First again</a>\n" +
                    "<a href=\"" + site.Url("style.css") + "\">Style</a> <a href=\"" + site.Url("gone.html") + "\">Gone</a>\n" +
                    "</body></html>");
                pages["/style.css"] = (CssType,
                    "@import \"" + site.Url("more.css") + "\";\n" +
                    "@import url(" + site.Url("other.css") + ");\n" +
                    "body { background: url(" + site.Url("bg.gif") + ") }\n" +
                    ".x { background-image: url( '" + site.Url("q.png") + "' ) }\n" +
                    ".y { width: 10px }\n");
                pages["/cut.html"] = (HtmlType, "<a href=\"" + site.Url("y.html") + "\">Y</a>" + LocalSite.Stall + "</body>");
                pages["/z.html"] = (HtmlType, "<a href=\"" + site.Url("y.html") + "\">Y</a>");
                pages["/big.zip"] = ("application/zip", "0123456789");
                for (int policy = 0; policy < 3; policy++)
                {
                    pages["/clash" + policy + ".zip"] = ("application/zip", "new");
                    File.WriteAllText(folder + "clash" + policy + ".zip", "old");
                }
                ProgramResult run = ProgramRun.RunWith(home.Path, CrawlAndDownloadJobByJob, site.Root + "|" + folder);
                run.Clean();

                run.Is("index", true);
                run.Is("pages", string.Join(" ", new[] { "a.html", "b.html", "c.html", "style.css", "gone.html" }.Select(site.Url)));
                run.Is("titles", "First page|Second|Third|Style|Gone");
                run.Is("levels", "1 1 1 1 1");
                run.Is("files", site.Url("pic.png"));
                run.Is("css.pages", site.Url("more.css") + " " + site.Url("other.css"));
                run.Is("css.files", string.Join(" ", new[] { "pic.png", "bg.gif", "q.png" }.Select(site.Url)));
                run.Is("parsed", site.Url("index.html") + " " + site.Url("style.css"));
                run.Is("unparsed", site.Url("gone.html"));
                run.Is("after.cut", site.Url("y.html"));

                // The partial file is resumed with a Range request and moved into place.
                Assert.Equal(new[] { "bytes=4-" }, site.Ranges);
                Assert.Equal("0123456789", File.ReadAllText(folder + "big.zip"));
                run.Is("partial.left", false);
                run.Is("undownloaded", site.Url("gone.zip"));
                Assert.False(File.Exists(folder + "gone.zip"));
                // Numbered: the new file beside the old one; kept: not even fetched; overwritten.
                Assert.Equal("old", File.ReadAllText(folder + "clash0.zip"));
                Assert.Equal("new", File.ReadAllText(DownloadWorker.BuildFileName(folder + "clash0.zip", 1)));
                Assert.Equal("old", File.ReadAllText(folder + "clash1.zip"));
                Assert.DoesNotContain("/clash1.zip", site.Requests);
                Assert.False(File.Exists(DownloadWorker.BuildFileName(folder + "clash1.zip", 1)));
                Assert.Equal("new", File.ReadAllText(folder + "clash2.zip"));
                Assert.False(File.Exists(DownloadWorker.BuildFileName(folder + "clash2.zip", 1)));
                run.Is("downloaded", string.Join(" ", new[] { "big.zip", "clash0.zip", "clash1.zip", "clash2.zip" }.Select(site.Url)));
            }
        }

        private static string Leaders(ParsingCoordinator parser) => parser.GetJobs().Count + " threads, leaders " + parser.GetJobs().Count(j => ParsingCoordinator.HasThread((SiteCrawler)j)) + ", first leads " + ParsingCoordinator.HasThread(parser.GetFirstJob());

        private static List<Thread> Threads(ParsingCoordinator parser) => parser.GetJobs().Select(j => ((SiteCrawler)j).Worker).ToList();

        // The crawler and download threads as the window starts, resizes and stops them. The
        // window's thread runs this scenario and pumps no messages, so the leading crawler, which
        // calls the window as soon as it takes the start job (SiteCrawler.ProcessJob), waits on it
        // throughout. Data: start URL | save folder.
        private static void StartResizeAndStop(ProgramSession s)
        {
            string[] data = s.Data.Split('|');
            ProjectContext project = NewProject(data[1], data[0]);
            project.preferences.parsingPreference.SetSavedValue(3);
            project.preferences.downloadPreference.connectionNumber = 2;
            s.Main.GetConfiguration()(project.mainJobAdapter.N()[0]);
            Open(s, project);
            s.Main.GetProjectState().StartMenu.PerformClick();
            ParsingCoordinator parser = s.Main.GetHostBinding();
            DownloadManager downloader = s.Main.GetContentBinding();
            s.Out("started", Leaders(parser));
            SiteCrawler leader = parser.GetFirstJob();
            // In the window's call its job is not yet set.
            s.Out("waiting", Hold(() => (leader.Worker.ThreadState & ThreadState.WaitSleepJoin) != 0 && leader.Job == null));

            // The job monitor's resize (ProjectMonitor): one crawler fewer, then one more, and one
            // more download connection.
            parser.yL();
            parser.yt();
            s.Out("resized", Leaders(parser));
            downloader.yt();
            // The download queue is empty and the crawler still at work: the downloaders wait.
            Thread.Sleep(600);
            s.Out("downloaders", string.Join(" ", downloader.GetWorkers().Cast<DownloadWorker>().Select(w => w.WorkerThread.IsAlive && !w.GetIsFinished())));

            // Stop, while the leader still waits on the window.
            List<Thread> crawlers = Threads(parser);
            var watch = System.Diagnostics.Stopwatch.StartNew();
            s.Main.GetProjectState().StopMenu.PerformClick();
            s.Out("stop.seconds", watch.Elapsed.TotalSeconds < 10);
            s.Out("stopped", crawlers.All(t => t.Join(5000)));
            project.isModified = false;
            ((IDesignerContext)s.Main).ApplyState(null, null, null);
        }

        [Fact]
        public void WindowStartsOneLeadingCrawlerAndStopsCrawlersThatWaitOnIt()
        {
            var pages = new Dictionary<string, (string, string)> { ["/index.html"] = (HtmlType, "<html></html>") };
            using (var home = new TempHome())
            using (LocalSite site = new LocalSite(pages))
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, StartResizeAndStop, site.Url("index.html") + "|" + NewFolder());
                run.Clean();
                run.Is("started", "3 threads, leaders 1, first leads True");
                run.Is("waiting", true);
                run.Is("resized", "3 threads, leaders 1, first leads True");
                run.Is("downloaders", "True True True");
                run.Is("stop.seconds", true);
                run.Is("stopped", true);
            }
        }
    }
}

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
        private static string Read(WebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        // ---- fetching (HttpWorker) ----

        [Fact]
        public void HttpWorkerFetchesPagesFollowsRedirectsResumesAndGivesUpOnMissingPages()
        {
            var pages = new Dictionary<string, (string, string)> { ["/page.html"] = ("text/plain", "hello") };
            // HttpWorker follows a redirect through a header named by a hidden string
            // (GetResponseWithRetry); the site names its redirect target under that string.
            string location = ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 5, 15L, 296618967);
            var redirects = new Dictionary<string, (string, string)>();
            using (LocalSite site = new LocalSite(pages, redirects))
            {
                redirects["/old.html"] = (location, site.Url("page.html"));
                HttpWorker.RequestState state = new HttpWorker.RequestState { Url = site.Url("page.html"), Timeout = 5000, Retries = 1 };
                using (WebResponse response = HttpWorker.GetResponseWithRetry(state))
                    Assert.Equal("hello", Read(response));

                state.Url = site.Url("old.html");
                using (WebResponse response = HttpWorker.GetResponseWithRetry(state))
                {
                    Assert.Equal(site.Url("page.html"), response.ResponseUri.AbsoluteUri);
                    Assert.Equal("hello", Read(response));
                }

                // The rest of the page once its first 4 of 5 bytes are on disk (DownloadWorker.ProcessJob).
                state.Url = site.Url("page.html");
                state.ContentLength = 4;
                state.StartOffset = 5;
                using (WebResponse response = HttpWorker.GetResponseWithRetry(state))
                    Assert.Equal("o", Read(response));
                Assert.Equal(new[] { "bytes=4-" }, site.Ranges);

                state.Url = site.Url("missing.html");
                state.ContentLength = 0;
                Assert.Null(HttpWorker.GetResponseWithRetry(state));
                // One retry, as Retries allows.
                Assert.Equal(2, site.Requests.Count(r => r == "/missing.html"));
            }
        }

        /// <summary>
        /// A fetch whose wait is interrupted (as Pause interrupts the crawler threads) gives up
        /// its request: two such fetches leave no connection held, so a third goes through.
        /// </summary>
        [Fact]
        public void AnInterruptedFetchReleasesItsConnection()
        {
            var pages = new Dictionary<string, (string, string)> { ["/page.html"] = ("text/plain", "hello") };
            using (LocalSite site = new LocalSite(pages) { Delay = 1000 })
            {
                for (int i = 0; i < 2; i++)
                {
                    var fetch = new Thread(() => HttpWorker.GetResponseWithRetry(new HttpWorker.RequestState { Url = site.Url("page.html"), Timeout = 10000 }));
                    fetch.Start();
                    Thread.Sleep(300);
                    fetch.Interrupt();
                    fetch.Join();
                }
                Thread.Sleep(1500);
                using (WebResponse response = HttpWorker.GetResponseWithRetry(new HttpWorker.RequestState { Url = site.Url("page.html"), Timeout = 5000 }))
                    Assert.Equal("hello", Read(response));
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

            // A start address with a port, on a host of one dot or none, is its own main server.
            ProjectContext withPort = NewProject(NewFolder(), "http://site.test:8080/index.html");
            withPort.parsingConstrains.isMainServerOnly = true;
            Assert.True(NewController(withPort).IsInScope("http://site.test:8080/a.html"));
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
            byUrl.saveMethod = 2;
            Assert.Equal("php\\get.php-v=1.2", local("http://h.test/get.php?v=1.2"));
            byUrl.saveMethod = 1;
            Assert.Equal("h.test\\file.zip", local("http://h.test/a/b/file.zip"));

            keepNames.fileNameConversionPreference = MirroringPreference.FileNameConversionPreference.ConvertOnlyMediaFileNames;
            string picture = "http://h.test/d/photo.png?size=2";
            Assert.Equal("h.test\\" + (uint)CrawlController.NormalizeUrl(picture).GetHashCode() + ".png", local(picture));
        }
    }
}

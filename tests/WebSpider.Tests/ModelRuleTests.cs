using System;
using System.Linq;
using Utilities;
using Velrinia.Utility.Data;
using Velrinia.WebSpider;
using Xunit;
using AccessMode = Utilities.NetworkUtilities.AccessMode;
using ErrorLevel = Utilities.NetworkUtilities.ErrorLevel;

namespace WebSpider.Tests
{
    /// <summary>
    /// The six filter groups (description, URL, file name; include and exclude) in three tiers,
    /// as the crawler and the filter dialog reach them through ConstraintBase, and the size ranges
    /// kept per file type.
    /// </summary>
    public class FilterRuleTests
    {
        private static readonly ErrorLevel[] Kinds = { ErrorLevel.None, ErrorLevel.Low, ErrorLevel.Medium, ErrorLevel.High, ErrorLevel.Critical, ErrorLevel.Fatal };
        private static readonly AccessMode[] Tiers = { AccessMode.Read, AccessMode.Write, AccessMode.ReadWrite };

        private static ConstraintBase Create(string type) => type == "parsing" ? (ConstraintBase)new ParsingConstrains() : new DownloadConstrains();

        // The dialog stores through the long names.
        private static void Store(ConstraintBase c, ErrorLevel kind, AccessMode tier, string[] list)
        {
            switch (kind)
            {
                case ErrorLevel.None: c.SetDescriptionInclusion(tier, list); break;
                case ErrorLevel.Low: c.SetDescriptionExclusion(tier, list); break;
                case ErrorLevel.Medium: c.SetUrlInclusion(tier, list); break;
                case ErrorLevel.High: c.SetUrlExclusion(tier, list); break;
                case ErrorLevel.Critical: c.SetFileNameInclusion(tier, list); break;
                default: c.SetFileNameExclusion(tier, list); break;
            }
        }

        // The crawler reads through the short names (CrawlController.IsAllowed / LoadRules).
        private static string[] Read(ConstraintBase c, ErrorLevel kind, AccessMode tier)
        {
            switch (kind)
            {
                case ErrorLevel.None: return c.g(tier);
                case ErrorLevel.Low: return c.R(tier);
                case ErrorLevel.Medium: return c.K(tier);
                case ErrorLevel.High: return c.t(tier);
                case ErrorLevel.Critical: return c.B(tier);
                default: return c.L(tier);
            }
        }

        [Theory]
        [InlineData("parsing")]
        [InlineData("download")]
        public void EachListLandsInItsOwnGroupAndTierAndCountsOnlyThere(string type)
        {
            foreach (ErrorLevel kind in Kinds)
                foreach (AccessMode tier in Tiers)
                {
                    ConstraintBase c = Create(type);
                    string[] list = { kind + "-" + tier };
                    Store(c, kind, tier, list);
                    foreach (ErrorLevel k in Kinds)
                    {
                        Assert.Equal(k != kind, c.IsKindEnabled(k));
                        foreach (AccessMode t in Tiers)
                        {
                            bool here = k == kind && t == tier;
                            Assert.Same(here ? list : null, Read(c, k, t));
                            Assert.Equal(!here, c.CheckConstraint(k, t));
                        }
                    }
                    // An empty list is no list.
                    Store(c, kind, tier, new string[0]);
                    Assert.True(c.CheckConstraint(kind, tier));
                    Assert.True(c.IsKindEnabled(kind));
                }
        }

        [Theory]
        [InlineData("parsing")]
        [InlineData("download")]
        public void EachSwitchTurnsOnItsOwnGroupOnly(string type)
        {
            Action<ConstraintBase>[] turnOn =
            {
                c => c.SetDescriptionInclusionEnabled(true), c => c.SetDescriptionExclusionEnabled(true),
                c => c.SetUrlInclusionEnabled(true), c => c.SetUrlExclusionEnabled(true),
                c => c.SetFileNameInclusionEnabled(true), c => c.SetFileNameExclusionEnabled(true),
            };
            Func<ConstraintBase, bool[]> switches = c => new[] { c.f(), c.i(), c.p(), c.g(), c.K(), c.t() };
            for (int i = 0; i < turnOn.Length; i++)
            {
                ConstraintBase c = Create(type);
                turnOn[i](c);
                Assert.Equal(Enumerable.Range(0, 6).Select(n => n == i).ToArray(), switches(c));
            }
        }

        [Fact]
        public void SizeRangesAreKeptInBytesPerFileType()
        {
            Assert.Equal(new long[] { 1000, 1024000, 1000L << 20, 1000L << 30 }, Enumerable.Range(0, 4).Select(unit => SizeRange.ToBytes(1000, unit)));
            var range = new SizeRange(1.5, 1, 2, 2);
            Assert.Equal(new[] { 1536L, 2L << 20 }, new[] { range.GetFromBytes(), range.GetToBytes() });
            Assert.Equal(new[] { -1L, -1L }, new[] { new SizeRange().GetFromBytes(), new SizeRange().GetToBytes() });
            Assert.Equal(2L << 20, ((SizeRange)range.Clone()).GetToBytes());

            var constraints = new DownloadConstrains();
            var small = new SizeRange(-1, 0, 10, 1);
            var large = new SizeRange(1, 2, -1, 0);
            var fallback = new SizeRange(0, 0, 1, 3);
            constraints.AddFileType("video", new[] { " mp4 ", "avi" }, small);
            constraints.AddFileType("films", new[] { "mp4" }, large);
            constraints.AddFileType(DownloadConstrains.ConstraintKeys.DefaultCategoryKey, new string[0], fallback);

            Assert.Same(large, constraints.GetSizeRange("mp4"));
            Assert.Same(small, constraints.GetSizeRange("avi"));
            Assert.Null(constraints.GetSizeRange("zip"));
            Assert.Same(fallback, constraints.GetDefaultSizeRange());
            Assert.True(constraints.HasFileType("films"));
            Assert.False(constraints.HasFileType("music"));
        }
    }

    /// <summary>The eight job queues of a project: order, counts, moves between them, locators, retries.</summary>
    public class JobQueueRuleTests
    {
        // Walked with Reset/MoveNext as the program does: a foreach would dispose the queue, and
        // disposing a JobQueue empties it.
        private static string[] Urls(JobQueue queue)
        {
            var urls = new System.Collections.Generic.List<string>();
            for (queue.Reset(); queue.MoveNext();) urls.Add(queue.CurrentJob.url);
            return urls.ToArray();
        }

        [Fact]
        public void QueueKeepsOrderAndCountThroughAppendUnlinkAndDequeue()
        {
            var queue = new JobQueue(0, 10);
            var jobs = "abcd".Select(c => new Job2(0, c.ToString(), null, null)).ToArray();
            foreach (var job in jobs) queue.AppendLocked(job);

            queue.Unlink(jobs[1]);
            queue.Unlink(jobs[3]);
            queue.AppendLocked(new Job2(0, "e", null, null));

            Assert.Equal(new[] { "a", "c", "e" }, Urls(queue));
            Assert.Equal(3, queue.GetCount());
            Assert.Null(jobs[1].queue);
            Assert.Same(jobs[0], queue.Dequeue());
            Assert.Null(jobs[0].queue);
            Assert.Equal(new[] { "c", "e" }, Urls(queue));
            Assert.Equal("c", queue.Peek().url);
            queue.Clear();
            Assert.Equal(0, queue.GetCount());
            Assert.Null(queue.Dequeue());
        }

        [Fact]
        public void AppendingToAnotherQueueMovesTheJobAndItsState()
        {
            var project = new ProjectContext();
            var page = new Job(0, "http://127.0.0.1:1/", null, null);
            var file = new Job2(1, "http://127.0.0.1:1/f.zip", null, null);
            project.pendingParsingJobQueue.AppendLocked(page);
            project.pendingDownloadJobQueue.AppendLocked(file);
            Assert.False(page.CheckQueueStatus());

            project.AddCompletedParsingJob(page);
            project.MarkCompleted(file);

            Assert.Equal(0, project.pendingParsingJobQueue.GetCount());
            Assert.Same(project.completedParsingJobs, page.queue);
            Assert.Same(project.completedDownloadJobs, file.queue);
            Assert.True(page.CheckQueueStatus());
            // In a completed queue only a Job2 may run again.
            Assert.False(page.CanRun());
            Assert.True(file.CanRun());
        }

        [Fact]
        public void EveryQueueStateLeadsBackToItsQueueAndPosition()
        {
            var project = new ProjectContext();
            JobQueue[] queues =
            {
                project.suspendedParsingJobs, project.failedParsingJobs, project.completedParsingJobs, project.pendingParsingJobQueue,
                project.suspendedDownloadJobs, project.failedDownloadJobs, project.completedDownloadJobs, project.pendingDownloadJobQueue,
            };
            foreach (JobQueue queue in queues)
            {
                queue.AppendLocked(new Job2(0, "first", null, null));
                queue.AppendLocked(new Job2(0, "second", null, null));
            }
            project.SyncQueuePreferences();

            foreach (JobQueue queue in queues)
            {
                JobType second = queue.ItemAt(1);
                Assert.Same(queue, project.SelectQueue(JobLocator.GetState(second)));
                Assert.Same(second, project.ResolveJob(new JobLocator(second)));
            }
            Assert.Equal(JobState.N, JobLocator.GetState(new Job2(0, "loose", null, null)));
            Assert.Null(project.SelectQueue(JobState.N));
        }

        [Fact]
        public void RetryPutsAFailedDownloadBackInThePendingQueue()
        {
            var project = new ProjectContext();
            var failed = new Job2(1, "http://127.0.0.1:1/f.zip", null, null);
            project.mainJobAdapter.AddJob(failed);
            project.MarkFailed(failed);

            Assert.False(RetryJob.TryEnqueue(failed, "/tmp/f.zip", project.completedDownloadJobs, project));
            Assert.True(RetryJob.TryEnqueue(failed, "/tmp/f.zip", project.pendingDownloadJobQueue, project));

            Assert.Equal(0, project.failedDownloadJobs.GetCount());
            var retry = Assert.IsType<RetryJob>(project.pendingDownloadJobQueue.Peek());
            Assert.Equal(new[] { failed.url, "/tmp/f.zip" }, new[] { retry.url, retry.savePath });
            Assert.Same(retry, project.mainJobAdapter.GetJob(failed.url));
            // A job already waiting is not queued twice.
            Assert.False(RetryJob.TryEnqueue(retry, "/tmp/f.zip", project.pendingDownloadJobQueue, project));
            Assert.Equal(1, project.pendingDownloadJobQueue.GetCount());
        }
    }

    /// <summary>The value store behind preferences and project properties, and the trial rule on save.</summary>
    public class SaveRuleTests
    {
        [Fact]
        public void WarehouseTakesValueTypesAndClonableObjectsAndClonesThemApart()
        {
            var store = new ObjectWarehouse();
            store.Put(1, true);
            store.Put(2, (short)3);
            store.Put(3, ProjectContext.PROJECT_MODE_ENUM.EXPLORE_WEBSITE_STRUCTURES);
            var cookies = new CookiePreference();
            store.Put(4, cookies);
            Assert.ThrowsAny<Exception>(() => store.Put(5, new object()));

            var copy = (ObjectWarehouse)store.Clone();
            copy.Put(1, false);
            ((CookiePreference)copy.Get(4)).shouldUseCustomCookies = true;

            Assert.Equal(new object[] { true, (short)3, ProjectContext.PROJECT_MODE_ENUM.EXPLORE_WEBSITE_STRUCTURES }, new[] { store.Get(1), store.Get(2), store.Get(3) });
            Assert.Equal(false, copy.Get(1));
            Assert.NotSame(cookies, copy.Get(4));
            Assert.False(cookies.shouldUseCustomCookies);
            Assert.Null(store.Get(5));
        }

        // Unlicensed (the start-up licence check has not run in a test process), a save of a
        // project whose completed-parsing count is 3 modulo 5 leaves both pending queues out.
        [Theory]
        [InlineData(3, 0)]
        [InlineData(4, 2)]
        public void UnlicensedSaveLeavesPendingWorkOutWhenCompletedParsingIsThreeModFive(int completed, int pendingAfter)
        {
            Assert.False(StaticHolder.FlagHolder.C());
            using (var dir = new TempFolder())
            {
                var project = new ProjectContext();
                for (int i = 0; i < completed; i++) project.completedParsingJobs.AppendLocked(new Job2(0, "http://127.0.0.1:1/done" + i, null, null));
                for (int i = 0; i < 2; i++)
                {
                    project.pendingParsingJobQueue.AppendLocked(new Job2(0, "http://127.0.0.1:1/page" + i, null, null));
                    project.pendingDownloadJobQueue.AppendLocked(new Job2(1, "http://127.0.0.1:1/file" + i, null, null));
                }
                string path = dir.File("trial.wsp");

                ConstraintBuilder.SaveObject(path, project, MainForm2.ConfigFileName, "c", MainForm2.AppVersion);
                var opened = (ProjectContext)ConstraintBuilder.LoadObject<ProjectContext>(path, MainForm2.ConfigFileName, "c", MainForm2.AppVersion, true, true, null);

                Assert.Equal(completed, opened.completedParsingJobs.GetCount());
                Assert.Equal(pendingAfter, opened.pendingParsingJobQueue.GetCount());
                Assert.Equal(pendingAfter, opened.pendingDownloadJobQueue.GetCount());
                // The open project keeps its work; only the file lacks it.
                Assert.Equal(2, project.pendingParsingJobQueue.GetCount());
                Assert.Equal(2, project.pendingDownloadJobQueue.GetCount());
            }
        }
    }
}

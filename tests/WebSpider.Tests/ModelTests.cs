using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Utilities;
using Velrinia.WebSpider;
using Xunit;
using AccessMode = Utilities.NetworkUtilities.AccessMode;
using AppContext = Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext;
using GeneralOptions = Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions;

namespace WebSpider.Tests
{
    /// <summary>
    /// [2/7] The jobs of the project model, through the main window in a program of its own
    /// (ProgramRun): a project opened and saved again whole (with its password), the application
    /// options written and read back (file and registry); and the header check of LoadObject.
    /// </summary>
    public class ModelTests
    {
        // Builds a project the way the wizard and a first run leave it: the application's
        // preferences cloned, a mode stored by the mode page, start jobs in the main list and the
        // pending queue, a found link under the first one in the job tree. A tree with children
        // goes with the tree flag (PreferenceKey.FollowRedirects) set, as MainForm2.ValidateJobs
        // sets it; BuildLinkTree numbers only top-level jobs without it.
        private static ProjectContext NewProject(ModelTestHost host)
        {
            var project = new ProjectContext();
            project.preferences = (Preferences)host.App.preferences.Clone();
            project.preferences.SetFollowRedirects(true);
            project.SetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, ProjectContext.PROJECT_MODE_ENUM.CREATE_WEBSITE_MIRRORS);
            foreach (string url in new[] { "http://127.0.0.1:1/a.html", "http://127.0.0.1:1/b.html" })
            {
                var job = new Job2(0, url, null, null);
                project.mainJobAdapter.AddJob(job);
                project.pendingParsingJobQueue.AppendLocked(job);
                job.treeNode = new TreeNode(url) { Tag = job };
                host.Tree.Nodes.Add(job.treeNode);
            }
            var child = new Job2(1, "http://127.0.0.1:1/a/c.html", "c", null);
            project.pendingParsingJobQueue.AppendLocked(child);
            child.treeNode = new TreeNode(child.url) { Tag = child };
            host.Tree.Nodes[0].Nodes.Add(child.treeNode);
            project.mainJobAdapter.AdvanceIndex();
            project.mainJobAdapter.ComputeBatchSize(false);
            project.mainJobAdapter.AddLinkToCurrent(ref child.url);
            project.mainJobAdapter.GetCurrentStatistics().AddParsingBytes(4096);
            return project;
        }

        private static Control[] AllControls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();

        // Runs inside the program (ProgramRun): opens $HOME/site.wsp through the File menu's
        // controller of the main window, answering the project password dialog, changes a
        // preference and saves the project with the Save command.
        private static void OpenChangeAndSave(ProgramSession s)
        {
            // The password is given from the message loop, not from the dialog handler, so a
            // refusal's message box would be seen and reported.
            s.OnDialog<LoginForm2>(login => login.BeginInvoke(new MethodInvoker(() =>
            {
                AllControls(login).OfType<TextBox>().Single(t => t.PasswordChar == '*').Text = "Pw-4711-secret";
                login.AcceptButton.PerformClick();
            })));
            MainForm file = s.Main.GetProjectState().GetOptionsView();
            s.Out("opened", file.LoadFile(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "site.wsp"), false));
            ProjectContext project = ((HostBase)s.Main).GetProjectContext();
            s.Out("tree", string.Join(",", s.Main.GetJobTree().Nodes.Cast<TreeNode>().Select(n => n.Text + "/" + n.Nodes.Count)));
            s.Out("pending", project.pendingParsingJobQueue.GetCount());
            project.preferences.SetUserAgent("Changed/2");
            project.isModified = true;
            s.Out("saved", file.SaveActiveProject());
        }

        [Fact]
        public void MainWindowOpensAProjectAndSavesItBackWhole()
        {
            using (var home = new TempHome())
            {
                var maker = new ModelTestHost();
                ProjectContext project = NewProject(maker);
                project.parsingConstrains.SetUrlExclusions(AccessMode.Write, new[] { "*.zip" });
                project.parsingConstrains.SetUrlExclusionEnabled(true);
                project.downloadConstrains.SetFileNameInclusion(AccessMode.ReadWrite, new[] { "^a.*" });
                project.downloadConstrains.SetDescriptionExclusion(AccessMode.Read, new[] { "ads" });
                project.downloadConstrains.AddFileType("video", new[] { "mp4" }, new SizeRange(1, 2, 5, 2));
                project.preferences.parsingPreference.linkTagCollection.AddTag(new LinkTag("video", "src", "base", true));
                project.preferences.parsingPreference.pageInfo.AddExtensions(new[] { "xhtml5" });
                project.preferences.savePreference.saveDirectory = home.File("out");
                project.preferences.privacyPreference.projectAuthentication = new Authentication("owner", "Pw-4711-secret", "hint");
                project.webAuthentication = new Authentication("site-user", "site-pw", null);
                project.recordStore = new EntryBatch();
                project.recordStore.Items.Add(new AccessEntry(AccessKind.Full, "http://127.0.0.1:1/login", Encoding.ASCII.GetBytes("u=1&p=2"), null, null));
                string path = home.File("site.wsp");
                Assert.True(MainForm.SaveProjectToFile(path, project, null, maker.Window));

                ProgramResult run = ProgramRun.Run(home.Path, OpenChangeAndSave);

                run.Is("opened", true);
                run.Is("tree", "http://127.0.0.1:1/a.html/1,http://127.0.0.1:1/b.html/0");
                run.Is("pending", 3);
                run.Is("saved", true);
                run.Clean();
                Assert.True(Encoding.UTF8.GetString(File.ReadAllBytes(path)).IndexOf("Pw-4711-secret", StringComparison.Ordinal) < 0, "the project password is in the file as plain text");

                var saved = (ProjectContext)ConstraintBuilder.LoadObject<ProjectContext>(path, MainForm2.ConfigFileName, "", MainForm2.AppVersion, true, true, null);
                Assert.Equal(ProjectContext.PROJECT_MODE_ENUM.CREATE_WEBSITE_MIRRORS, (ProjectContext.PROJECT_MODE_ENUM)Convert.ToInt16(saved.GetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE)));
                Assert.Equal(new[] { "http://127.0.0.1:1/a.html", "http://127.0.0.1:1/b.html" }, saved.mainJobAdapter.GetUrls());
                Assert.Equal(3, saved.pendingParsingJobQueue.GetCount());
                Assert.Same(saved.mainJobAdapter.GetJob("http://127.0.0.1:1/a.html"), saved.pendingParsingJobQueue.Peek());
                Assert.Same(saved.pendingParsingJobQueue, saved.pendingParsingJobQueue.Peek().queue);
                Assert.Equal(2, saved.linkStructureTreeSave.Count);
                Assert.Equal("http://127.0.0.1:1/a.html", saved.mainJobAdapter.GetCurrentJob().url);
                Assert.Contains("http://127.0.0.1:1/a/c.html", saved.mainJobAdapter.GetCurrentLinkSet());
                Assert.Equal(4096, saved.mainJobAdapter.GetTotalParsedBytes());

                Assert.Equal(new[] { "*.zip" }, saved.parsingConstrains.GetUrlExclusion(AccessMode.Write));
                Assert.True(saved.parsingConstrains.IsUrlExclusionEnabled());
                Assert.Equal(new[] { "^a.*" }, saved.downloadConstrains.GetFileNameInclusion(AccessMode.ReadWrite));
                Assert.Equal(new[] { "ads" }, saved.downloadConstrains.GetDescriptionExclusion(AccessMode.Read));
                Assert.Equal(5L * 1024 * 1024, saved.downloadConstrains.GetSizeRange("mp4").GetToBytes());

                LinkTag tag = saved.preferences.parsingPreference.linkTagCollection.FindTags("video").Single();
                Assert.Equal(new object[] { "src", "base", true }, new object[] { tag.uriAttName, tag.baseAttName, tag.hasDescription });
                Assert.Contains("xhtml5", saved.preferences.parsingPreference.pageInfo.GetExtensions());
                Assert.Equal("Changed/2", saved.preferences.GetUserAgent());
                Assert.True(saved.preferences.GetFollowRedirects());
                Assert.NotNull(saved.preferences.GetCookiePreference());

                Authentication password = saved.preferences.privacyPreference.projectAuthentication;
                password.Decrypt();
                Assert.Equal(new[] { "owner", "Pw-4711-secret", "hint" }, new[] { password.GetName(), password.GetPassword(), password.hint });
                // The first open moved the site login into the access entries beside the saved one.
                Assert.Null(saved.webAuthentication);
                AccessEntry form = saved.GetRecords().Single(e => e.Kind == AccessKind.Full);
                Assert.Equal("http://127.0.0.1:1/login", form.Target);
                Assert.Equal("u=1&p=2", Encoding.ASCII.GetString(form.Data));
                AccessEntry login = saved.GetRecords().Single(e => e.Kind == AccessKind.Key);
                Assert.Equal(new[] { "site-user", "site-pw" }, new[] { login.Credential.UserName, login.Credential.Password });
            }
        }

        // Runs inside the program: changes options kept in the settings file and options kept
        // only in the registry, writes them with the main window's own save (ApplyProxySettings,
        // which the exit runs) and reads them back with its own load (LoadApplicationContext, which
        // the start runs).
        private static void WriteAndReadOptions(ProgramSession s)
        {
            AppContext options = s.Main.GetApplicationContext();
            options.generalOptions.autoSaveProjectMinutes = 17;
            options.viewOptions.toolbarVisible = false;
            options.myFavoritesOptions.myFavoriteURLs = new[] { "http://127.0.0.1:1/fav" };
            options.proxyServerOptions.proxyServerEnabled = true;
            options.proxyServerOptions.address = "127.0.0.1";
            options.proxyServerOptions.port = 3128;
            options.proxyServerOptions.authentication = new Authentication("proxy-user", "proxy-pw", null);
            options.preferences.SetHeaders("X-Test: 1");
            options.generalOptions.autoSaveOnProjectCompletion = false;
            options.generalOptions.autoForceProcessToExitOnShutdownComputer = true;
            options.generalOptions.autoNotificationSettings.Options.Limit = 2525;
            options.generalOptions.autoNotificationSettings.Options.Password = "mail-pw";

            s.Main.ApplyProxySettings(options);
            s.Main.LoadApplicationContext();

            AppContext read = s.Main.GetApplicationContext();
            GeneralOptions general = read.generalOptions;
            s.Out("fresh", !ReferenceEquals(read, options));
            s.Out("file", string.Join(",", general.autoSaveProjectMinutes, read.viewOptions.toolbarVisible, read.myFavoritesOptions.myFavoriteURLs.Single(), read.preferences.GetHeaders()));
            s.Out("proxy", string.Join(",", read.proxyServerOptions.proxyServerEnabled, read.proxyServerOptions.address, read.proxyServerOptions.port, read.proxyServerOptions.authentication.IsEncryptedState()));
            read.proxyServerOptions.authentication.j();
            s.Out("proxylogin", read.proxyServerOptions.authentication.GetName() + ":" + read.proxyServerOptions.authentication.GetPassword());
            s.Out("registry", string.Join(",", general.autoSaveOnProjectCompletion, general.autoForceProcessToExitOnShutdownComputer, general.autoNotificationSettings.Options.Limit, general.autoNotificationSettings.Options.Password));
        }

        [Fact]
        public void MainWindowWritesTheOptionsAndReadsThemBack()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, WriteAndReadOptions);

                run.Is("fresh", true);
                run.Is("file", "17,False,http://127.0.0.1:1/fav,X-Test: 1");
                run.Is("proxy", "True,127.0.0.1,3128,True");
                run.Is("proxylogin", "proxy-user:proxy-pw");
                run.Is("registry", "False,True,2525,mail-pw");
                run.Clean();
            }
        }

        [Fact]
        public void LoadObjectRefusesFilesThatAreNotThisUsersProject()
        {
            using (var dir = new TempFolder())
            {
                string other = dir.File("other.wsp");
                ConstraintBuilder.SaveObject(other, new ProjectContext(), "SomeOtherProgram", "c", MainForm2.AppVersion);
                Assert.Throws<LookupException>(() => ConstraintBuilder.LoadObject<ProjectContext>(other, MainForm2.ConfigFileName, "c", MainForm2.AppVersion, true, true, null));

                string text = dir.File("notes.wsp");
                File.WriteAllText(text, "just some text, not a project");
                Assert.ThrowsAny<Exception>(() => ConstraintBuilder.LoadObject<ProjectContext>(text, MainForm2.ConfigFileName, "c", MainForm2.AppVersion, true, true, null));

                // The open path's version check sees the header first; when it declines, nothing loads.
                string mine = dir.File("mine.wsp");
                ConstraintBuilder.SaveObject(mine, new ProjectContext(), MainForm2.ConfigFileName, "c", "9.9.9");
                string seen = null;
                Assert.Null(ConstraintBuilder.LoadObject<ProjectContext>(mine, MainForm2.ConfigFileName, "c", MainForm2.AppVersion, true, true, s => { seen = s; return false; }));
                Assert.Equal("9.9.9", ConstraintBuilder.ThirdField(seen));
            }
        }
    }
}

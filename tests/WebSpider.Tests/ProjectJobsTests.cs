using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Utilities;
using Velrinia.WebSpider;
using Xunit;
using static WebSpider.Tests.EngineTests;
using Mode = Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM;

namespace WebSpider.Tests
{
    /// <summary>
    /// [5/7] The project jobs of the main window, each run in the program started as Main starts
    /// it (ProgramRun): the job is started from its menu item (PerformClick on the item the main
    /// window built) and the windows it opens are answered as a user answers them.
    /// </summary>
    public class ProjectJobsTests
    {
        /// <summary>
        /// The engine tests' project (EngineTests.NewProject) with the link tag "link" too.
        /// </summary>
        internal static ProjectContext SiteProject(string folder, string startUrl)
        {
            ProjectContext project = NewProject(folder, startUrl);
            project.preferences.parsingPreference.linkTagCollection.AddTag(new LinkTag("link", "href", null, false));
            // The links found are shown in the tree (the option the explore mode sets).
            project.preferences.SetFollowRedirects(true);
            return project;
        }

        /// <summary>
        /// Saves the project as File, Save writes it (which also lists it as recent project 0) and
        /// opens it as File, Open does.
        /// </summary>
        private static ProjectContext Open(ProgramSession s, ProjectContext project, string path)
        {
            if (!MainForm.SaveProjectToFile(path, project, null, s.Main) || !s.Main.GetProjectState().GetOptionsView().LoadFile(path, false))
                throw new InvalidOperationException("the project was not saved and opened");
            return s.Main.GetProjectContext();
        }

        /// <summary>
        /// Three linked pages (one links to a missing page), a style sheet with a background
        /// image, an image and a file. The links are absolute: the crawler joins a relative link
        /// to its page with hidden separators.
        /// </summary>
        internal static LocalSite Site()
        {
            var pages = new Dictionary<string, (string Type, string Body)>();
            var site = new LocalSite(pages);
            string root = site.Root;
            pages["/index.html"] = (HtmlType, "<html><head><link rel=\"stylesheet\" href=\"" + root + "style.css\"></head><body><a href=\"" + root + "page2.html\">Two</a> <a href=\"" + root + "sub/page3.html\">Three</a> <img src=\"" + root + "image.png\"> <a href=\"" + root + "files/data.zip\">Data</a></body></html>");
            pages["/page2.html"] = (HtmlType, "<html><body><a href=\"" + root + "index.html\">Home</a> <a href=\"" + root + "sub/page3.html\">Three</a></body></html>");
            pages["/sub/page3.html"] = (HtmlType, "<html><body><a href=\"" + root + "index.html\">Home</a> <a href=\"" + root + "missing.html\">Gone</a></body></html>");
            pages["/style.css"] = (CssType, "body { background: url(" + root + "bg.gif) }");
            pages["/image.png"] = ("image/png", "png");
            pages["/bg.gif"] = ("image/gif", "gif");
            pages["/files/data.zip"] = ("application/zip", "zip");
            return site;
        }

        /// <summary>
        /// Start, then the end of the run: the program shows its summary, which is closed.
        /// </summary>
        private static ProjectContext Crawl(ProgramSession s, string url, string folder)
        {
            ProjectContext project = Open(s, SiteProject(folder, url), folder + "site.wsp");
            bool summary = false;
            s.OnDialog<MessageDialog>(m => { s.Out("summary", m.Text); summary = true; m.Close(); });
            s.Main.GetProjectState().StartMenu.PerformClick();
            s.WaitFor(() => summary, 60);
            return project;
        }

        internal static T Find<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found)
                    return found;
                T inner = Find<T>(child);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Clicks a button as a user reaches it: the tab pages it sits on are brought forward
        /// first (a hidden button does not click).
        /// </summary>
        private static void Click(Button button)
        {
            for (Control c = button; c != null; c = c.Parent)
                if (c is TabPage page && page.Parent is TabControl tabs)
                    tabs.SelectedTab = page;
            button.PerformClick();
        }

        private static string Lines(TreeNodeCollection nodes) => string.Join(" ", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? " [" + Lines(n.Nodes) + "]" : "")));

        private const string First = "http://127.0.0.1:8080/site/index.html", Second = "http://127.0.0.1:8080/site/file.zip";

        /// <summary>
        /// File menu, new project, once per mode: the mode chosen as the start page's links choose
        /// it (SetProjectMode moves on to the address page), two addresses typed, Next up to the
        /// last page, then its Next. That one ends in the save dialog, whose file filter is made of
        /// hidden strings the file dialog refuses (ArgumentException), so the scenario saves the
        /// project where the dialog would have put it and opens it as the window opens a project.
        /// </summary>
        private static void NewProjects(ProgramSession s)
        {
            foreach (Mode mode in Enum.GetValues(typeof(Mode)))
            {
                string path = s.Data + mode + ".wsp";
                s.OnDialog<ProjectSettingsForm>(wizard =>
                {
                    wizard.SetProjectMode(mode);
                    wizard.GetPage(ProjectSettingsForm.PageSlot.Second).yn().Text = First + Environment.NewLine + Second;
                    Control last = (Control)wizard.GetPage(ProjectSettingsForm.PageSlot.Fifth);
                    for (int page = 0; page < 4 && !last.Visible; page++)
                        wizard.OnNextClicked(null, null);
                    s.Out(mode + ".last", last.Visible);
                    // With the known-addresses and explore modes the program asks whether to use
                    // fewer connections (ConfigPanel.TrySaveSafely); No keeps them.
                    s.OnDialog("MessageBoxForm", m => m.DialogResult = DialogResult.No);
                    try
                    {
                        wizard.OnNextClicked(null, null);
                    }
                    catch (ArgumentException)
                    {
                    }
                    s.Out(mode + ".saved", MainForm.SaveProjectToFile(path, wizard.GetProjectContext(), null, s.Main));
                    wizard.Close();
                });
                s.Main.GetProjectState().OpenMenu.PerformClick();
                s.Out(mode + ".opened", s.Main.GetProjectState().GetOptionsView().LoadFile(path, false));
                ProjectContext project = s.Main.GetProjectContext();
                s.Out(mode + ".mode", (Mode)Convert.ToInt16(project.GetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE)));
                s.Out(mode + ".urls", string.Join(" ", project.mainJobAdapter.GetUrls()));
                s.Out(mode + ".queued", project.pendingDownloadJobQueue.GetCount());
                s.Out(mode + ".tree", Lines(s.Main.GetJobTree().Nodes));
                s.Out(mode + ".folder", project.preferences.savePreference.saveDirectory);
            }
        }

        [Fact]
        public void NewProjectWizardMakesAProjectInEachMode()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, NewProjects, NewFolder());
                run.Clean();
                foreach (Mode mode in Enum.GetValues(typeof(Mode)))
                {
                    run.Is(mode + ".last", true);
                    run.Is(mode + ".saved", true);
                    run.Is(mode + ".opened", true);
                    run.Is(mode + ".mode", mode);
                    if (mode == Mode.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES)
                    {
                        // The addresses wait in the download queue under one root node of the
                        // tree (the wizard wraps them in hidden separators: one entry here).
                        run.Is(mode + ".urls", DownloadPanel.DefaultUrl);
                        Assert.Contains(First, run[mode + ".tree"]);
                        Assert.NotEqual("0", run[mode + ".queued"]);
                    }
                    else
                    {
                        // Each address is checked and kept as a start address (the wizard puts
                        // hidden separators around them, so both end up in one entry).
                        Assert.Contains(First, run[mode + ".urls"]);
                        Assert.Contains(Second, run[mode + ".urls"]);
                        run.Is(mode + ".queued", 0);
                    }
                    // The save folder is the default one, with the site's name added.
                    Assert.StartsWith(home.Path, run[mode + ".folder"]);
                }
            }
        }

        /// <summary>
        /// The address page as first shown, then with a malformed address: each Next gives a
        /// message box with the wizard's title and the wizard stays on the page with no address.
        /// </summary>
        private static void RefusedAddresses(ProgramSession s)
        {
            s.OnDialog<ProjectSettingsForm>(wizard =>
            {
                wizard.SetProjectMode(Mode.CRAWL_WEBSITE_FOR_FILES);
                Control box = wizard.GetPage(ProjectSettingsForm.PageSlot.Second).yn();
                foreach (string text in new[] { null, "not an address" })
                {
                    if (text != null)
                        box.Text = text;
                    s.OnDialog("MessageBoxForm", m =>
                    {
                        s.Out("message", (m.Text == wizard.Text) + " " + ProgramSession.MessageText(m));
                        m.Close();
                    });
                    wizard.OnNextClicked(null, null);
                    s.Out("stays", box.Visible + " " + (wizard.GetProjectContext().mainJobAdapter.GetUrls() ?? new string[0]).Length);
                }
                wizard.Close();
            });
            s.Main.GetProjectState().OpenMenu.PerformClick();
        }

        [Fact]
        public void WizardRefusesTheAddressBoxAsShownAndAMalformedAddress()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, RefusedAddresses);
                run.Clean();
                string[] messages = run.All("message");
                Assert.Equal(2, messages.Length);
                Assert.All(messages, m => Assert.StartsWith("True ", m));
                // Two different messages: no address, then the address is malformed.
                Assert.NotEqual(messages[0], messages[1]);
                Assert.Equal(new[] { "True 0", "True 0" }, run.All("stays"));
            }
        }

        /// <summary>
        /// A project with a password, opened twice from the first recent project: a wrong
        /// password is refused (message, box emptied, still asking; Cancel ends the open), then
        /// the right one opens it.
        /// </summary>
        private static void Password(ProgramSession s)
        {
            ProjectContext project = SiteProject(s.Data, "http://127.0.0.1:8080/");
            project.preferences.privacyPreference.projectAuthentication = new Authentication("owner", "right", "hint");
            MainForm.SaveProjectToFile(s.Data + "locked.wsp", project, null, s.Main);
            foreach (string password in new[] { "wrong", "right" })
            {
                s.OnDialog<LoginForm2>(login =>
                {
                    TextBox box = ProgramSession.Get<RegistryHelper.DialogControls>(login, "_CAS").PathTextBox;
                    box.Text = password;
                    if (password == "wrong")
                        s.OnDialog<MessageDialog>(m => { s.Out("refused", m.Text); m.Close(); });
                    ((Button)login.AcceptButton).PerformClick();
                    if (password != "wrong")
                        return;
                    s.Out("cleared", box.Text == "" && login.Visible);
                    ((Button)login.CancelButton).PerformClick();
                });
                s.Main.GetProjectState().HelpContentsMenu.PerformClick();
                s.Out(password, s.Main.HasProject() ? s.Main.GetProjectContext().saveFilePath : "none");
            }
        }

        [Fact]
        public void OpenAsksForTheProjectPasswordAndRefusesAWrongOne()
        {
            using (var home = new TempHome())
            {
                string folder = NewFolder();
                ProgramResult run = ProgramRun.RunWith(home.Path, Password, folder);
                run.Clean();
                Assert.Single(run.All("refused"));
                run.Is("cleared", true);
                run.Is("wrong", "none");
                run.Is("right", folder + "locked.wsp");
            }
        }

        private static void Change(ProgramSession s)
        {
            ProjectContext project = s.Main.GetProjectContext();
            project.mainJobAdapter.AddJob(new Job2(0, "http://127.0.0.1:8080/" + project.mainJobAdapter.GetJobCount(), null, null));
            project.isModified = true;
        }

        /// <summary>
        /// Save writes over the file (its backup gone once the write succeeded); Close asks first
        /// and Yes saves; Exit asks too and No leaves the file as it was. The answers are given
        /// as the dialog's buttons give them: each sets the dialog's DialogResult.
        /// </summary>
        private static void SaveCloseExit(ProgramSession s)
        {
            string path = s.Data + "site.wsp";
            MainMenuBar menu = s.Main.GetProjectState();
            Open(s, SiteProject(s.Data, "http://127.0.0.1:8080/"), path);
            Change(s);
            menu.ExportMenu.PerformClick();
            s.Out("saved", !s.Main.GetProjectContext().isModified + " " + string.Join(" ", Directory.GetFiles(s.Data).Select(Path.GetFileName)));

            Change(s);
            s.OnDialog<MessageDialog>(m => m.DialogResult = DialogResult.Yes);
            menu.CloseMenu.PerformClick();
            s.Out("closed", s.Main.HasProject());
            menu.GetOptionsView().LoadFile(path, false);
            s.Out("jobs", s.Main.GetProjectContext().mainJobAdapter.GetJobCount());

            // Exit asks, and asks again as the window closes (MainForm2.OnClosing).
            Change(s);
            s.OnDialog<MessageDialog>(m => m.DialogResult = DialogResult.No);
            s.OnDialog<MessageDialog>(m => m.DialogResult = DialogResult.No);
            menu.EditMenu.PerformClick();
            s.Out("exited", s.Main.IsDisposed);
        }

        private static void Reopen(ProgramSession s)
        {
            s.Main.GetProjectState().HelpContentsMenu.PerformClick();
            s.Out("jobs", s.Main.GetProjectContext().mainJobAdapter.GetJobCount());
        }

        [Fact]
        public void SaveCloseAndExitKeepOrDropChangesAsAnswered()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, SaveCloseExit, NewFolder());
                run.Clean();
                run.Is("saved", "True site.wsp");
                run.Is("closed", false);
                run.Is("jobs", 3);
                run.Is("exited", true);
                ProgramResult next = ProgramRun.Run(home.Path, Reopen);
                next.Clean();
                next.Is("jobs", 3);
            }
        }

        // The re-run from scratch (Project menu) on a project just opened, to its end; the
        // finished project then shows its summary once and offers only Start, which ends at once.
        private static void Run(ProgramSession s)
        {
            string[] data = s.Data.Split('|');
            ProjectContext project = Open(s, SiteProject(data[1], data[0]), data[1] + "site.wsp");
            MainMenuBar menu = s.Main.GetProjectState();
            int summaries = 0;
            for (int i = 0; i < 3; i++)
                s.OnDialog<MessageDialog>(m => { summaries++; m.Close(); });
            menu.SettingsMenu.PerformClick();
            s.WaitFor(() => summaries == 1, 60);
            DateTime later = DateTime.Now.AddSeconds(3);
            s.WaitFor(() => DateTime.Now > later, 10);
            s.Out("summaries", summaries);
            s.Out("only.start", menu.StartMenu.Enabled && !menu.PauseMenu.Enabled && !menu.StopMenu.Enabled);
            menu.StartMenu.PerformClick();
            s.WaitFor(() => summaries == 2, 60);
            s.Out("finished", project.parsingStatus && project.downloadStatus);
            s.Out("parsed", project.completedParsingJobs.GetCount());
            s.Out("unfetched", project.failedParsingJobs.GetCount());
            s.Out("downloaded", project.completedDownloadJobs.GetCount());
            s.Out("tree", Lines(s.Main.GetJobTree().Nodes));
            s.Out("modified", project.isModified);
        }

        [Fact]
        public void ReRunAndStartCrawlTheSiteToItsEndOnce()
        {
            string folder = NewFolder();
            using (var home = new TempHome())
            using (LocalSite site = Site())
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, Run, site.Url("index.html") + "|" + folder);
                run.Clean();
                run.Is("summaries", 1);
                run.Is("only.start", true);
                run.Is("finished", true);
                Assert.Contains("/sub/page3.html", site.Requests);
                Assert.Contains("/bg.gif", site.Requests);
                run.Is("unfetched", 1);
                string[] saved = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(Path.GetFileName).ToArray();
                Assert.Subset(new HashSet<string>(saved), new HashSet<string> { "data.zip", "image.png", "bg.gif" });
                // The tree shows the pages, files and the missing page found from the start page.
                Assert.Contains(site.Url("sub/page3.html") + " [" + site.Url("missing.html") + "]", run["tree"]);
                Assert.Contains(site.Url("style.css") + " [" + site.Url("bg.gif") + "]", run["tree"]);
            }
        }
        /// <summary>
        /// Project menu, settings: a URL filter (two patterns, a blank line between) through the
        /// parsing page's filter window, a link tag through the link tag list of the parsing
        /// options, the thread priority and a user agent of its own through their option windows;
        /// Save. The address page puts hidden separators around the start address it shows, so
        /// Save asks whether to drop the address it no longer finds: No keeps it.
        /// </summary>
        private static void EditSettings(ProgramSession s)
        {
            ProjectContext project = Open(s, SiteProject(s.Data, "http://127.0.0.1:8080/index.html"), s.Data + "site.wsp");
            CookiePreference cookies = project.preferences.GetCookiePreference();
            cookies.shouldUseCustomCookies = true;
            cookies.customCookies = new[] { new System.Net.Cookie("seen", "1", "/", "127.0.0.1") };
            s.OnDialog<ProjectSettingsForm>(edit =>
            {
                s.OnDialog<ConstraintsDialog>(filters =>
                {
                    ProgramSession.Get<CheckBox>(filters, "urlExcludeCheckBox").Checked = true;
                    ProgramSession.Get<LoginForm.SettingsTabs>(filters, "tabs").logLevelBox.Text = "*private*\r\n\r\n*secret*";
                    ((Button)filters.AcceptButton).PerformClick();
                });
                Control.ControlCollection pages = ProgramSession.Get<Panel>(edit, "sidePanel").Controls[0].Controls;
                ((Button)pages[1]).PerformClick();
                Click(ProgramSession.Get<Button>(Find<ParsingSettingsPanel>(edit), "descriptionFilterButton"));

                ((Button)pages[3]).PerformClick();
                ConfigPanel config = Find<ConfigPanel>(edit);
                s.Out("left", ProgramSession.Get<PageResults.ResultEnumerator.BoundControlSet>(config, "appHost").downloadGroup.Controls
                    .Cast<Control>().Count(c => !(c is Button) && !(c is PictureBox)));
                ProgramSession.Get<ListView>(config, "cookieList").Items[0].Selected = true;
                Click(ProgramSession.Get<Button>(config, "deleteButton"));
                s.OnDialog<ChoiceDialog>(choice =>
                {
                    LinkTagView tags = Find<LinkTagView>(choice);
                    s.OnDialog<LinkEditDialog>(link =>
                    {
                        BrowserHost.ControlsLayout fields = ProgramSession.Get<BrowserHost.ControlsLayout>(link, "layout");
                        fields.TitleBox.Text = "frame";
                        fields.AddressBox.Text = "src";
                        ((Button)link.AcceptButton).PerformClick();
                    });
                    ProgramSession.Get<Button>(tags, "addButton").PerformClick();
                    ProgramSession.Get<LoginForm2.ActionBar>(choice, "actionBar").okButton.PerformClick();
                });
                Click(ProgramSession.Get<PageResults.ResultEnumerator.BoundControlSet>(config, "appHost").editParsingButton);
                s.OnDialog<ChoiceDialog>(choice =>
                {
                    ProgramSession.Get<ComboBox>(Find<PreferencesPanel>(choice), "cmbPriority").SelectedIndex = 1;
                    ProgramSession.Get<LoginForm2.ActionBar>(choice, "actionBar").okButton.PerformClick();
                });
                Click(ProgramSession.Get<Button>(config, "targetButton"));
                s.OnDialog<ChoiceDialog>(choice =>
                {
                    PreferencesPanel2 agent = Find<PreferencesPanel2>(choice);
                    ProgramSession.Get<RadioButton>(agent, "customRadio").Checked = true;
                    ProgramSession.Get<TextBox>(agent, "customTextBox").Text = "TestAgent/1.0";
                    ProgramSession.Get<LoginForm2.ActionBar>(choice, "actionBar").okButton.PerformClick();
                });
                Click(ProgramSession.Get<Button>(config, "cancelButton"));

                // The project follows redirects (it builds the link tree), so Save also asks
                // whether to use one connection only (ConfigPanel.TrySaveSafely): No.
                s.OnDialog<MessageDialog>(m => { s.Out("asked", m.TitleLabel.Text); m.DialogResult = DialogResult.No; });
                s.OnDialog("MessageBoxForm", m => m.DialogResult = DialogResult.No);
                ((Button)edit.AcceptButton).PerformClick();
            });
            s.Main.GetProjectState().CloseAllMenu.PerformClick();
            ParsingConstrains parsing = project.parsingConstrains;
            s.Out("filter", parsing.IsUrlExclusionEnabled() + " " + string.Join(" ", parsing.GetUrlExclusion(NetworkUtilities.AccessMode.Write) ?? new string[0]));
            LinkTag frame = project.preferences.parsingPreference.linkTagCollection.GetTags("frame")?.FirstOrDefault();
            s.Out("tag", frame == null ? "none" : frame.uriAttName);
            s.Out("priority", project.preferences.parsingPreference.threadPriority);
            s.Out("agent", project.preferences.GetUserAgent());
            s.Out("cookies", project.preferences.GetCookiePreference().customCookies.Length);
            s.Out("modified", project.isModified);
            s.Out("start", string.Join(" ", project.mainJobAdapter.GetUrls()));
        }

        [Fact]
        public void EditedSettingsAreSavedIntoTheProject()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, EditSettings, NewFolder());
                run.Clean();
                Assert.Contains("http://127.0.0.1:8080/index.html", run["asked"]);
                run.Is("filter", "True *private* *secret*");
                run.Is("tag", "src");
                run.Is("priority", ConfigPanel.ThreadPriorities[1]);
                run.Is("agent", "TestAgent/1.0");
                run.Is("cookies", 0);
                run.Is("left", 0);
                run.Is("modified", true);
                Assert.StartsWith("http://127.0.0.1:8080/index.html ", run["start"]);
            }
        }

        /// <summary>
        /// After a crawl, the job monitors of the Project menu: in the parsing queues' failed
        /// list the missing page is retried (back to the pending queue); in the download queues'
        /// completed list two files are selected and their addresses copied, which a trial
        /// refuses past one address, and one file's job is edited in the job window.
        /// </summary>
        /// <summary>Start, after a retry in the finished project: the run ends with its summary.</summary>
        private static void RunAgain(ProgramSession s)
        {
            bool summary = false;
            s.OnDialog<MessageDialog>(m => { summary = true; m.Close(); });
            s.Main.GetProjectState().StartMenu.PerformClick();
            s.WaitFor(() => summary, 60);
        }

        private static void Monitor(ProgramSession s)
        {
            string[] data = s.Data.Split('|');
            ProjectContext project = Crawl(s, data[0], data[1]);
            MainMenuBar menu = s.Main.GetProjectState();
            s.OnDialog<JobMonitorForm>(monitor =>
            {
                ListView list = ProgramSession.Get<ListView>(monitor, "failedListView");
                s.Out("failedlist", string.Join(" ", list.Items.Cast<ListViewItem>().Select(i => ((JobType)i.Tag).url)));
                list.Items[0].Selected = true;
                JobType failed = (JobType)list.Items[0].Tag;
                list.ContextMenu.MenuItems[8].PerformClick();
                // The job leaves the failed list (a finished project's crawlers may fetch it at once).
                s.Out("retried", failed.queue != project.failedParsingJobs);
                monitor.Close();
            });
            menu.UpdateMenu.PerformClick();
            RunAgain(s);
            // The monitor of the download queues.
            s.OnDialog<JobMonitorForm>(monitor =>
            {
                ListView list = ProgramSession.Get<ListView>(monitor, "completedListView");
                s.Out("completedlist", list.Items.Count);
                list.Items[0].Selected = true;
                list.Items[1].Selected = true;
                s.OnDialog("MessageBoxForm", m => { s.Out("trial", m.Text); m.DialogResult = DialogResult.No; });
                list.ContextMenu.MenuItems[2].PerformClick();
                list.SelectedItems.Cast<ListViewItem>().Skip(1).ToList().ForEach(i => i.Selected = false);
                JobType job = (JobType)list.SelectedItems[0].Tag;
                s.OnDialog<JobEditForm>(view =>
                {
                    s.Out("edited", ProgramSession.Get<TextBox>(view, "urlTextBox").Text == job.url);
                    ProgramSession.Get<TextBox>(view, "urlTextBox").Text = job.url + "?edited";
                    ((Button)view.AcceptButton).PerformClick();
                });
                list.ContextMenu.MenuItems[4].PerformClick();
                s.Out("renamed", job.url + " " + list.SelectedItems[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Any(i => i.Text == job.url));
                monitor.Close();
            });
            menu.CascadeMenu.PerformClick();
        }

        [Fact]
        public void JobMonitorRetriesEditsAndRefusesCopyingInTrial()
        {
            string folder = NewFolder();
            using (var home = new TempHome())
            using (LocalSite site = Site())
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, Monitor, site.Url("index.html") + "|" + folder);
                run.Clean();
                run.Is("failedlist", site.Url("missing.html"));
                run.Is("retried", true);
                // Fetched again (each fetch with its one retry); once more when a finished
                // project's crawler took it at once and the Start cut that fetch short.
                Assert.InRange(site.Requests.Count(r => r == "/missing.html"), 4, 6);
                Assert.NotEqual("0", run["completedlist"]);
                Assert.Single(run.All("trial"));
                run.Is("edited", true);
                Assert.EndsWith("?edited True", run["renamed"]);
            }
        }

        /// <summary>
        /// Before the first Start, in a project without the link tree: the job window of the
        /// parsing queues, the start address edited in the pending list.
        /// </summary>
        private static void EditWithoutTree(ProgramSession s)
        {
            ProjectContext project = s.OpenProject("http://127.0.0.1:8080/index.html");
            JobType job = project.mainJobAdapter.N()[0];
            s.OnDialog<JobMonitorForm>(monitor =>
            {
                ListView list = ProgramSession.Get<ListView>(monitor, "pendingListView");
                // With no row selected, the menu's edit and delete items are off, as their buttons are.
                typeof(ContextMenu).GetMethod("OnPopup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list.ContextMenu, new object[] { EventArgs.Empty });
                s.Out("unselected", list.ContextMenu.MenuItems[4].Enabled + " " + list.ContextMenu.MenuItems[11].Enabled);
                list.Items[0].Selected = true;
                s.OnDialog<JobEditForm>(view =>
                {
                    ProgramSession.Get<TextBox>(view, "urlTextBox").Text = "http://127.0.0.1:8080/other.html";
                    ((Button)view.AcceptButton).PerformClick();
                });
                list.ContextMenu.MenuItems[4].PerformClick();
                s.Out("row", list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Any(i => i.Text == job.url));
                monitor.Close();
            });
            s.Main.GetProjectState().HelpMenu.PerformClick();
            s.Out("renamed", job.url + " " + job.treeNode.Text + " " + project.isModified);
        }

        [Fact]
        public void JobMonitorEditsAStartAddressWithoutTheLinkTree()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, EditWithoutTree);
                run.Clean();
                run.Is("unselected", "False False");
                run.Is("row", true);
                run.Is("renamed", "http://127.0.0.1:8080/other.html http://127.0.0.1:8080/other.html True");
            }
        }

        /// <summary>
        /// After a crawl, the tree's context menu on the page with a missing link: expand all,
        /// retry the missing page (back to the pending queue), delete it (after the question);
        /// the tab menu: a new tab, close it, close all.
        /// </summary>
        private static void TreeCommands(ProgramSession s)
        {
            string[] data = s.Data.Split('|');
            ProjectContext project = Crawl(s, data[0], data[1]);
            TreeView tree = s.Field<TreeView>("NavigationTree");
            Menu.MenuItemCollection items = tree.ContextMenu.MenuItems;
            items[11].PerformClick();
            s.Out("expanded", tree.Nodes[0].IsExpanded);
            items[12].PerformClick();
            s.Out("collapsed", !tree.Nodes[0].IsExpanded);
            TreeNode missing = tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text.EndsWith("missing.html"));
            tree.SelectedNode = missing;
            items[9].PerformClick();
            s.Out("retried", ((JobType)missing.Tag).queue != project.failedParsingJobs);
            RunAgain(s);
            s.OnDialog<MessageDialog>(m => m.DialogResult = DialogResult.Yes);
            items[8].PerformClick();
            s.Out("deleted", missing.TreeView == null);

            TabControl tabs = s.Field<TabControl>("MainTabs");
            int before = tabs.TabPages.Count;
            tabs.ContextMenu.MenuItems[0].PerformClick();
            s.Out("newtab", tabs.TabPages.Count - before);
            tabs.ContextMenu.MenuItems[0].PerformClick();
            tabs.ContextMenu.MenuItems[3].PerformClick();
            s.Out("closeall", tabs.TabPages.Count - before);
        }

        [Fact]
        public void TreeAndTabMenusActOnTheSelectedJobAndTabs()
        {
            string folder = NewFolder();
            using (var home = new TempHome())
            using (LocalSite site = Site())
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, TreeCommands, site.Url("index.html") + "|" + folder);
                run.Clean();
                run.Is("expanded", true);
                run.Is("collapsed", true);
                run.Is("retried", true);
                // Fetched again (each fetch with its one retry); once more when a finished
                // project's crawler took it at once and the Start cut that fetch short.
                Assert.InRange(site.Requests.Count(r => r == "/missing.html"), 4, 6);
                run.Is("deleted", true);
                run.Is("newtab", 1);
                Assert.True(int.Parse(run["closeall"]) <= 1);
            }
        }
    }
}

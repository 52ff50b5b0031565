/*
 * Starts the program and runs the main window, which manages a tree of crawl jobs. Main registers
 * a thread-exception handler once and handles two special command-line forms that each do one
 * action and return without a window. Otherwise it folds all arguments into one trimmed text and
 * passes it to the constructor, which builds the window, turns that text into a crawler request
 * and runs the message loop. OnClosing, the tray handlers and RestoreWindow control closing and
 * hiding to the notification area. The job methods add, process, rename and delete jobs held by
 * the project context's adapter and queues, and mirror them as NavigationTree nodes only while
 * Components.IsClosing is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
    internal sealed partial class MainForm2 : Form, IWindowHost, IPageHost, ISynchronizeInvoke, ElementSource, IWin32Window, IDisposableHost
    {
        [STAThread]
        public static void Main(string[] args)
        {
            StaticInitializer.Q();
            // The handler is kept in a static field so OnClosing can remove the same delegate, and
            // the null check keeps it from being added twice.
            if (ThreadExceptionHandler == null)
            {
                ThreadExceptionHandler = new ThreadExceptionEventHandler(ErrorForm.OnThreadException);
                Application.ThreadException += ThreadExceptionHandler;
            }
            string text = null;
            // With no arguments, text stays null and the constructor receives null.
            if (args != null && args.Length > 0)
            {
                text = NetworkUtilities.NormalizePathText<string>(args[0], 144, 'Â');
                // When the first argument matches this label, the startup entry is deleted, the
                // support page is opened, and the program ends without showing the window.
                if (OptionsPanel.MatchesText<string, string>(text, HashProvider.MenuLabelLookup(6, 28, 425940200, null), 389, 435))
                {
                    DeleteStartupEntry();
                    OpenSupportPage();
                    return;
                }
                // The second special form needs at least three arguments: args[1] and args[2] are
                // normalized and saved as registry values, and the program ends without a window.
                if (args.Length > 2 && OptionsPanel.MatchesText<string, string>(text, StringDecoder.DecodeString(1133277519, 9L, 3, 11L), 633, 591))
                {
                    SaveRegistryValues(NetworkUtilities.NormalizePathText<string>(args[1], 985, '\u038B'), NetworkUtilities.NormalizePathText<string>(args[2], 310, 'Ť'));
                    return;
                }
                // Otherwise text is rebuilt from a formatted value, and every argument, args[0]
                // included, is folded into it in order.
                text = StringCodec.FormatMessage(8, 'º', 1527787333);
                for (int i = 0; i < args.Length; i++)
                {
                    text = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(text, args[i], IntKeyResolver.MenuHeaderSource(387219336, 0, 0), 882, 785);
                }
                text = text.Trim();
            }
            // EnableVisualStyles has to run before any control is created, so it comes before the
            // constructor.
            Application.EnableVisualStyles();
            // The constructor itself calls Application.Run, so this line returns only after the
            // window has closed.
            new MainForm2(text);
        }

        /// <summary>
        /// Builds the window, runs the licence and trial checks, and then runs the message loop
        /// until the window closes. The licence code also sets the four callbacks the crawler
        /// calls, so none of these steps may be left out.
        /// </summary>
        public MainForm2(string text)
        {
            this.Components.StatusText = AppVersion;
            this.Components.WindowLocation = this.Location;
            SplashScreen.ShowSplash(GetVersion(), CultureTag, GetDisplayName(), GetTitleText(), IsRegistryReady());
            InitializeComponent();
            // LoadApplicationContext flushes only when a settings file exists, so the registry
            // key, the trial stamp and Configuration are set up here first.
            FlushSettings();
            LoadApplicationContext();
            // InitWorkerCallback runs only when loading has left the callback unset, so a callback
            // that is already set is kept.
            if (IsCallbackUnset())
            {
                InitWorkerCallback();
            }
            InitializeHostPanels();
            ApplyViewOptions();
            // SaveState removes the last toolbar button and image, so it runs after the toolbar
            // exists.
            string licensee = null;
            long sequence = 0;
            int result = SaveState(ref licensee, ref sequence);
            // SaveState fills licensee and sequence through its ref parameters. The result and
            // sequence go to ProcessCommand, and licensee, which may still be null, goes to the
            // status label.
            ProcessCommand(result, sequence);
            SetStatusLabel(licensee);
            StartWorkerThread();
            this.Crawler = ArgumentParser.FromCommandLine(text);
            // Passing three nulls refreshes the controls before any project context is bound.
            ApplyState(null, null, null);
            // A project named on the command line is opened before the message loop starts.
            if (this.Crawler != null)
            {
                GetProjectState().GetOptionsView().TryLoadFile(this.Crawler.PrimaryValue, false, this.Crawler.SecondaryValue, true);
            }
            Application.Run(this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // InitializeView waits until the window is first shown, after the constructor has
            // finished.
            InitializeView();
        }

        protected override void WndProc(ref Message msg)
        {
            // When message 17 arrives, IsVisible is set. OnClosing then lets the close go ahead
            // even if SaveWindowStateAndExit returned false.
            if (msg.Msg == 17)
            {
                this.Components.IsVisible = true;
            }
            base.WndProc(ref msg);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // SaveWindowStateAndExit calls Application.Exit, which closes this form again; that
            // inner close goes ahead without asking a second time.
            if (this.exiting)
            {
                base.OnClosing(e);
                return;
            }
            bool canExit;
            this.exiting = true;
            try
            {
                canExit = MainForm.SaveWindowStateAndExit(this);
            }
            finally
            {
                // The flag is reset in finally, so an exception from SaveWindowStateAndExit cannot
                // make later closes skip the check.
                this.exiting = false;
            }
            // When the close goes ahead, the handler added in Main is detached, so exceptions
            // raised during shutdown no longer reach ErrorForm.OnThreadException.
            if (this.Components.IsVisible || canExit)
            {
                e.Cancel = false;
                Application.ThreadException -= ThreadExceptionHandler;
            }
            else
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        private void OnMinimizeToTray(object sender, EventArgs e)
        {
            // A minimized window is hidden only when the tray icon is showing, so it can always be
            // brought back from either the taskbar or the tray.
            if (this.Components.TrayIcon.Visible && this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
            }
        }

        public void RestoreWindow()
        {
            ControlCollectionHelper.RemoveControl<Control>(this, 914, 926);
            this.ShowInTaskbar = true;
            // Only a minimized window is set to Normal, so a maximized window stays maximized when
            // it is restored.
            if (this.WindowState == FormWindowState.Minimized)
            {
                base.WindowState = FormWindowState.Normal;
            }
            base.Activate();
            base.BringToFront();
        }

        public void ApplyTrayState(bool toTray, bool option)
        {
            // Where there is no notification area the icon cannot show, so the window stays up.
            if (toTray && SystemTray.IsPresent())
            {
                SettingsPanel.RefreshControl<Control>(this, 39, 111);
                this.Components.TrayIcon.Visible = true;
            }
            else
            {
                RestoreWindow();
                this.Components.TrayIcon.Visible = false;
            }
        }

        private void OnTrayRestoreClick(object sender, EventArgs e)
        {
            RestoreWindow();
        }

        public static int ComputeHash(string text)
        {
            return ActiveSession.GetOptionValue(text);
        }

        public int GetUrlHash(JobType job)
        {
            // The hash covers only the path extracted from the job's URL. AddJobsToTree uses the
            // same hash as a node's image index.
            return ComputeHash(CrawlController.ExtractPath(job.url));
        }

        private void AddJobsToTree(short kind, IList<ConfigEntry> entries, JobQueue queue, JobType parent)
        {
            // A null parent adds nothing at all: no node is created and nothing is queued.
            if (parent == null)
            {
                return;
            }
            // The count is read once, so entries added to the list during the loop are not
            // visited.
            int count = entries.Count;
            if (this.Components.IsClosing)
            {
                // BeginUpdate and EndUpdate bracket the loop so the tree redraws once. For
                // example, three entries give three queued jobs and, when the flag is set, three
                // child nodes under parent.treeNode.
                this.NavigationTree.BeginUpdate();
            }
            for (int i = 0; i < count; i++)
            {
                ConfigEntry entry = entries[i];
                TreeNode treeNode = null;
                if (this.Components.IsClosing)
                {
                    int imageIndex = ComputeHash(entry.EncodedName);
                    treeNode = new TreeNode(entry.Name, imageIndex, imageIndex);
                }
                Job2 jobType = new Job2(kind, entry.Name, entry.Value, treeNode);
                if (this.Components.IsClosing)
                {
                    IntKeyResolver.P<TreeNode, object>(treeNode, jobType, 'ɢ', 'ȉ');
                }
                queue.AppendLocked(jobType);
                if (this.Components.IsClosing)
                {
                    parent.treeNode.Nodes.Add(treeNode);
                }
            }
            if (this.Components.IsClosing)
            {
                this.NavigationTree.EndUpdate();
            }
        }

        private void AddJobNode(JobType job)
        {
            if (job == null)
            {
                return;
            }
            TreeNode treeNode = new TreeNode(job.url, 0, 0);
            // The job is attached to its node, and the node is stored on the job, so later methods
            // can get from either one to the other.
            IntKeyResolver.P<TreeNode, object>(treeNode, job, '\u001F', 't');
            job.treeNode = treeNode;
            this.NavigationTree.Nodes.Add(treeNode);
        }

        private void ProcessJob(JobType job)
        {
            if (job == null)
            {
                return;
            }
            bool wasTerminal = false;
            // If the project is in a terminal state, it is moved to state 1 for the call and set
            // to 2 afterwards. The view is refreshed on both sides of the call.
            if (this.projectContext.IsInTerminalState())
            {
                this.GetProjectContext().currentState = 1;
                this.ApplyState(this.GetProjectContext(), this.GetHostBinding(), this.GetContentBinding());
                wasTerminal = true;
            }
            try
            {
                JobType result = this.projectContext.mainJobAdapter.Q(job, this.Components.IsClosing) as JobType;
                // The adapter's result is compared by reference. Only when it is the very same job
                // is it processed again and its URL passed to T.
                bool isSame = ReferenceEquals(result, job);
                if (this.Components.IsClosing)
                {
                    // With the tree in use, the job's node is visited with the result; without the
                    // tree, the job is relocated to the result.
                    this.VisitNodes(job.treeNode, result);
                }
                else
                {
                    if (isSame)
                    {
                        this.ProcessJob(result, false);
                    }
                    this.RelocateJob(job, result);
                }
                this.projectContext.isModified = true;
                if (isSame)
                {
                    this.projectContext.mainJobAdapter.T(job.url);
                }
            }
            catch
            {
                // Any exception is swallowed. The only recovery is resetting the job's node state,
                // and only when that node has an attached object.
                if (job.treeNode != null && ReaderState.Ha.f<TreeNode>(job.treeNode, 852, 784) != null)
                {
                    TimeoutSettings.EnsureNodeState<TreeNode>(job.treeNode, 'Ĩ', 361);
                }
            }
            if (wasTerminal)
            {
                this.GetProjectContext().currentState = 2;
            }
            this.ApplyState(this.GetProjectContext(), this.GetHostBinding(), this.GetContentBinding());
        }

        private void RenameJob(JobType job, string newUrl)
        {
            // When the new URL matches the old one, the adapter is left unchanged and only the
            // node text and the modified flag are updated.
            if (!OptionsPanel.MatchesText<string, string>(job.url, newUrl, 255, 201))
            {
                JobType registered = this.projectContext.mainJobAdapter.Q(job, this.Components.IsClosing) as JobType;
                // Without the link tree, no start job's link set holds the address before a run
                // or after one (the sets are cleared at completion): there is no set to update.
                if (registered != null)
                {
                    // The old URL is passed to P and the new URL to J, both against the registered
                    // job. The order follows the adapter's calls, and both arguments are passed by
                    // reference.
                    this.projectContext.mainJobAdapter.P(ref job.url, registered);
                    this.projectContext.mainJobAdapter.J(ref newUrl, registered);
                }
            }
            // The URL is assigned even when the adapter had no registered job, so the job and its
            // node always show the new address.
            job.url = newUrl;
            if (job.treeNode != null)
            {
                StringConcatenator.H<TreeNode, string>(job.treeNode, job.url, 'Ť', 269);
            }
            this.projectContext.isModified = true;
        }

        private void DeleteJob(JobType job)
        {
            if (job == null || job.treeNode == null)
            {
                return;
            }
            if (!this.projectContext.mainJobAdapter.I(job))
            {
                return;
            }
            try
            {
                if (this.projectContext != null && this.projectContext.IsDownloadFilesAtKnownAddresses())
                {
                    // With the tree in use, the node is visited and the method returns before
                    // child jobs are purged. Without the tree, the job is processed and running
                    // jobs are stopped first.
                    if (this.Components.IsClosing)
                    {
                        this.VisitNodes(job.treeNode, job);
                        return;
                    }
                    this.ProcessJob(job, false);
                    this.projectContext.StopJobs();
                }
                this.PurgeChildJobs(job);
            }
            catch
            {
                if (job.treeNode != null && ReaderState.Ha.f<TreeNode>(job.treeNode, 92, 24) != null)
                {
                    // If deletion throws and the node has an attached object, the node is removed
                    // from the tree anyway.
                    job.treeNode.Remove();
                }
            }
        }

        private void PurgeChildJobs(JobType job)
        {
            foreach (TreeNode treeNode in job.treeNode.Nodes)
            {
                // Nodes with no attached object are skipped.
                if (NodeWrapper.GetNodeOrDefault<TreeNode>(treeNode, 114, 75) == null)
                {
                    continue;
                }
                Job2 child = NodeWrapper.GetNodeOrDefault<TreeNode>(treeNode, 939, 914) as Job2;
                if (child != null)
                {
                    // Clearing lastModified before the job is re-queued on the pending download
                    // queue means the child is treated as having no known modification time.
                    child.lastModified = null;
                }
                this.projectContext.pendingDownloadJobQueue.AppendLocked(child);
            }
        }
    }
}

/*
 * Implements the main form's side of the crawler host interfaces, so the crawler and its dialogs
 * ask it for window text, icons, registry-backed paths, saved settings and the form's own
 * controls. Jobs come in through HandleJob and RequeueJob. Each runnable job is appended to the
 * project's pending parse or download queue, and that queue's status flag is cleared. HandleJob
 * either walks the job tree or, through ScheduleJob and RouteJob, queues finished jobs again from
 * the completed queues. The job methods use projectContext without a null check, so a project must
 * be loaded first, as HasProject reports.
 */
namespace Utilities
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Windows.Forms;
    using Velrinia;
    using Velrinia.Application.WebSpiderFamily.UserInterface.Model;
    using Velrinia.WebSpider;

    internal sealed partial class MainForm2 : Form, IWindowHost, IPageHost, ISynchronizeInvoke, ElementSource, IWin32Window, IDisposableHost
    {
        public String GetWindowTitle()
        {
            return (MainForm2.DefaultTypeName);
        }

        public String GetStatusMessage()
        {
            return (MainForm2.RegistryEntryName);
        }

        public String GetHelpText()
        {
            return (MainForm2.EmptyPlaceholder);
        }

        public String GetAppTitle()
        {
            return (MainForm2.CopyrightText);
        }

        public Boolean IsProjectRunning()
        {
            // Goes through the menu bar's options view; the returned flag is passed on unchanged.
            return GetProjectState().GetOptionsView().SaveActiveProject();
        }

        public bool IsRegistryReady()
        {
            // Returns false only when the local-machine key is open and holds a value under the
            // looked-up name; a missing key or a missing value both give true.
            if (MainForm2.LocalMachineKey != null && MainForm2.LocalMachineKey.GetValue(HashProvider.MenuLabelLookup(3, 0x1f, 0x19635494, null)) != null)
            {
                return (false);
            }
            return (true);
        }

        public Icon LoadIcon()
        {
            return (Utilities2.GetFormIcon<Form>(this, '\u000b', '\u007f'));
        }

        public Boolean InitializeProject(Velrinia.WebSpider.ProjectContext project, ParsingCoordinator parser, ProjectHost2 host)
        {
            // Hands the whole call to MainForm, so project, parser and host reach it as given.
            return MainForm.SaveProjectAs(project, parser, host);
        }

        public bool ConfirmExit(JobMonitorForm form)
        {
            // When idle, the form's own copy step decides the result.
            if (!isBusy)
            {
                return (form.CopySelectedUrls());
            }
            // Even while busy, a form with at most one active item is treated like the idle case.
            if (form.GetActiveItemCount() <= 1)
            {
                return (form.CopySelectedUrls());
            }
            // With several active items while busy, the user gets a Yes/No prompt built from the
            // form's title and fixed text. Yes only shows the console, and both answers return
            // false.
            if (DialogResult.Yes == StringDecoder3.ShowMessage<String, String, IWin32Window>(form, PreferencePage.JoinLines(new string[]{ form.titleText, IntKeyResolver.MenuHeaderSource(0x17147808, 0x16, 0), MainForm2.ConfigFile, IntKeyResolver.MenuHeaderSource(0x1714780C, 0x13, 4), MainForm2.HeaderText, IntKeyResolver.MenuHeaderSource(0x17147800, 0x12, 8), MainForm2.FooterText }, 0x70, '#'), GetProjectName(), MessageBoxButtons.YesNo, '̜', 0x379))
            {
                ConsolePresenter.Show();
            }
            return (false);
        }

        public bool CanClose(JobMonitorForm form)
        {
            bool result = false;
            return result;
        }

        public bool ConfirmReset(JobMonitorForm form)
        {
            // Unlike ConfirmExit, there is no item-count check here: any busy state leads to the
            // prompt.
            if (!isBusy)
            {
                return (form.SaveUrlsToFile());
            }
            if (DialogResult.Yes == StringDecoder3.ShowMessage<String, String, IWin32Window>(form, PreferencePage.JoinLines(new string[]{ form.headerText, IntKeyResolver.MenuHeaderSource(0x1714780A, 0xc, 2), MainForm2.ConfigFile, IntKeyResolver.MenuHeaderSource(0x1714780D, 0x1d, 5), MainForm2.HeaderText, IntKeyResolver.MenuHeaderSource(0x1714780F, 0xa, 7), MainForm2.FooterText }, 0xfe, '\u00ad'), GetProjectName(), MessageBoxButtons.YesNo, '̓', 0x326))
            {
                ConsolePresenter.Show();
            }
            // Returns false whichever button is chosen; only Yes opens the console.
            return (false);
        }

        public void SubmitJob(Velrinia.WebSpider.JobType job)
        {
            String path = null;
            // A null job is ignored, so callers can pass a tree node's tag without checking it.
            if (job == null)
            {
                return;
            }
            // Maps the job's URL to the local file the crawler would save it under, using the
            // project's save and mirroring preferences; parse jobs are flagged so the path can
            // differ from a download's.
            path = DownloadWorker.ResolveSavePath(job.url, GetProjectContext().preferences.savePreference, (job.queue.jobType == QueueType.PARSE), DownloadWorker.PathSeparator, projectContext.preferences.GetMirroringPreference());
            // When no local copy exists, the user can choose to open the remote URL instead; No
            // cancels with nothing shown.
            if (!TimeoutOptions.FileExists<String>(CrawlController.NormalizeUrl(path), 0x3c2, '\u03aa'))
            {
                if (DialogResult.Yes != StringDecoder3.ShowMessage<String, String, IWin32Window>(this, Caption, AppFolderName, MessageBoxButtons.YesNo, 'C', 0x26))
                {
                    return;
                }
                path = job.url;
            }
            // Navigates the output browser to either the local file or the URL, then brings its
            // tab forward.
            AppendOutput(path);
            SelectDefaultTab();
        }

        void EnqueueJob(Velrinia.WebSpider.JobType job)
        {
            // Jobs that report they cannot run are dropped silently.
            if (job.CanRun())
            {
                if (job.queue.jobType == QueueType.PARSE)
                {
                    projectContext.pendingParsingJobQueue.AppendLocked(job);
                    // Clearing the status after appending marks the parse side as having pending
                    // work again.
                    projectContext.parsingStatus = false;
                }
                else if (job.queue.jobType == QueueType.DOWNLOAD)
                {
                    projectContext.pendingDownloadJobQueue.AppendLocked(job);
                    projectContext.downloadStatus = false;
                }
                else
                {
                    // Any queue type other than PARSE or DOWNLOAD is treated as an error and
                    // throws instead of being dropped.
                    throw new Exception(ControlStyler.ConcatPair<Object, Object>(IntKeyResolver.MenuHeaderSource(0x171476A4, 0x1d, 5), job.queue.jobType, 0x1a8, 0x1c5));
                }
            }
        }

        void ProcessTreeJobs(Velrinia.WebSpider.JobType job, bool includeChildren)
        {
            // Depth-first: the parent is queued before any of its children, and each level of the
            // tree adds one level of recursion.
            EnqueueJob(job);
            if (!includeChildren)
            {
                return;
            }
            // A job without a tree node has no children to visit, even when includeChildren is
            // true.
            if (job.treeNode != null)
            {
                IEnumerator nodes = ControlHelpers.GetNodeEnumerator<TreeNodeCollection>(PenFactory.GetChildNodes<TreeNode>(job.treeNode, 0x1e, 0x68), 0xb3, 0xcc);
                try
                {
                    while (nodes.MoveNext())
                    {
                        TreeNode node = (TreeNode) nodes.Current;
                        // Each child node's Tag is cast to a job, so every node under a job node
                        // has to carry a JobType or null, which EnqueueJob would reject.
                        ProcessTreeJobs((Velrinia.WebSpider.JobType) NodeWrapper.GetTag<TreeNode>(node, 0x104, 0x13d), includeChildren);
                    }
                }
                finally
                {
                    // Disposes the enumerator in the same way a foreach loop would, even when a
                    // nested call throws.
                    IDisposable disposable = nodes as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
        }

        void RouteJob(Velrinia.WebSpider.JobType job, Boolean includeChildren)
        {
            // Both completed queues are scanned, parse first and then download; the job passed in
            // is not queued by itself.
            JobQueue[] _queues = new JobQueue[]{ projectContext.completedParsingJobs, projectContext.completedDownloadJobs };
            var _children = new List<Velrinia.WebSpider.JobType> ();
            // The job's link set limits which completed jobs are chosen when includeChildren is
            // true.
            var _hashset = projectContext.mainJobAdapter.GetLinkSetForJob (job);

            foreach(var _queue in _queues) {
                // The list is reused for each queue, so it is cleared before each scan.
                _children.Clear ();
				// The adapter's lock is held only while the shared queue cursor is reset and read.
				lock (projectContext.mainJobAdapter.SyncRoot) {
					_queue.Reset ();

					while (_queue.MoveNext ()) {
						var _child = _queue.CurrentJob;
						var _childurl = _child.url;

						// With includeChildren false, every completed job in the queue is taken.
						// With it true, only jobs whose URL is in the job's link set are taken.
						if(includeChildren && !Velrinia.WebSpider.MainJobAdapter.SetContains (_hashset, ref _childurl))
							continue;
						  
						_children.Add (_child);
					}
				}

				// Enqueuing happens after the lock is released, so appending to the pending queues
				// never runs while the completed queue is being walked.
				foreach (var _child in _children)
					EnqueueJob (_child);
			}
        }

        void ScheduleJob(Velrinia.WebSpider.JobType job)
        {
            if (projectContext.mainJobAdapter.ContainsJob(job))
            {
                // Children are filtered by the link set only when the adapter holds more than one
                // job; with exactly one, every completed job is queued again.
                RouteJob(job, (projectContext.mainJobAdapter.GetJobCount() > 1));
                return;
            }
            // A job unknown to the adapter is queued as it is.
            EnqueueJob(job);
        }

        public void HandleJob(Velrinia.WebSpider.JobType job, bool includeChildren)
        {
            // While the components report IsClosing, the tree walk is used; otherwise the
            // adapter-based path is used.
            if (Components.IsClosing)
            {
                ProcessTreeJobs(job, includeChildren);
                return;
            }
            ScheduleJob(job);
        }

        public void RequeueJob(Velrinia.WebSpider.JobType job)
        {
            // Same routing as EnqueueJob, but guarded by CheckQueueStatus instead of CanRun.
            if (job.CheckQueueStatus())
            {
                if (job.queue.jobType == QueueType.PARSE)
                {
                    projectContext.pendingParsingJobQueue.AppendLocked(job);
                    projectContext.parsingStatus = false;
                }
                else if (job.queue.jobType == QueueType.DOWNLOAD)
                {
                    projectContext.pendingDownloadJobQueue.AppendLocked(job);
                    projectContext.downloadStatus = false;
                }
                else
                {
                    throw new Exception(ControlStyler.ConcatPair<Object, Object>(StringDecoder.DecodeString(0x438C72B8, 9, 8, 9), job.queue.jobType, 0xbc, 0xd1));
                }
            }
        }

        /// <summary>
        /// Tells the crawler to fetch a start page again when its server has set cookies for it,
        /// since the first answer may have been a cookie check with few links.
        /// </summary>
        public bool h(String url, System.Net.CookieContainer cookies)
        {
            // True only for a non-null container with at least one cookie for this URL; a
            // malformed URL makes the Uri constructor throw.
            return (cookies != null && cookies.GetCookies(new Uri(url)).Count > 0);
        }

        public Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext GetAppContext()
        {
            return (this.AppState);
        }

        public ReflectionHelpers.ContentLoader GetStatistics()
        {
            return (SpiderSettings);
        }

        public ReflectionHelpers.ConfigModel GetConfiguration()
        {
            return (Configuration);
        }

        public ReflectionHelpers.JobCallback GetNavigator()
        {
            return (FilterRules);
        }

        public ReflectionHelpers.ImageCatalog GetLogger()
        {
            return (HistoryStore);
        }

        /// <summary>
        /// Runs on this form's thread, through the workers' Invoke, once parsing and downloading
        /// have both finished. The workers wait for it, so it only shows that no job is left; the
        /// completion, which stops and joins the workers, is left to the progress timer.
        /// </summary>
        public ThreadEventWrapper GetCompletionHandler()
        {
            return (new ThreadEventWrapper(ShowJobsDone));
        }

        private void ShowJobsDone()
        {
            // Only logs the project's URL through the components' logger; no queue or worker state
            // is changed here.
            Components.Logger.ShowProjectUrl(projectContext);
        }

        public void ResetSession()
        {
            try
            {
                // Only the first running instance can show the status view, and only when the draw
                // from 1 to 8 gives 8, which is a one-in-eight chance.
                if (AppLauncher.IsFirstInstance())
                {
                    if (8 == new Random().Next(1, 9))
                    {
                        GetProjectState().GetStatusView().Show(true);
                    }
                }
            }
            catch
            {
            }
        }

        public String ReadInstallPath()
        {
            Microsoft.Win32.RegistryKey one = null;
            String result = null;
            try
            {
                // Opens a subkey under the current-user key read-only, then the subkey named by
                // the base title, and reads the cache-folder value from it.
                one = DownloadManager.OpenRegistryKey<String, Microsoft.Win32.RegistryKey>(CurrentUserKey, ConstraintBuilder.DecodeHelpers.DecodeEntry(0x7, 0x5, 5, 0x11AE08A6), false, 0xee, 0x86);
                if (one != null)
                {
                    Microsoft.Win32.RegistryKey two = CultureScope.OpenSubKey<String, Microsoft.Win32.RegistryKey>(one, BuildBaseTitle(), 'ȭ', 0x227);
                    Object three = MessageDialog.GetRegistryValue<Microsoft.Win32.RegistryKey, String>(two, MainForm2.CacheFolder, 'Ȝ', 0x264);
                    // Both keys are closed before the value is used, inner key first.
                    HoverToolBar.CloseKey<Microsoft.Win32.RegistryKey>(two, 0x3a7, 0x3ef);
                    HoverToolBar.CloseKey<Microsoft.Win32.RegistryKey>(one, 0x3e1, 0x3a9);
                    if (three != null)
                    {
                        result = ((String) three);
                    }
                    else
                    {
                        // A missing value, like a missing key, falls back to the executable's
                        // path.
                        result = PropertyStore.GetExecutablePath('E', 0x13);
                    }
                }
                else
                {
                    result = PropertyStore.GetExecutablePath('E', 0x13);
                }
            }
            catch
            {
                // Any registry error falls back to the running executable's path.
                result = Application.ExecutablePath;
            }
            // Cuts after the last separator, keeping it. For example, a folder\app.exe path ends
            // up as the folder path with its trailing separator.
            return (result.Substring(0, result.LastIndexOf(PathConstants.Separator) + 1));
        }

        public String GetHomeUrl()
        {
            return (AboutText);
        }

        public String GetHomeUrlKey()
        {
            // Appends a fixed suffix to the home URL to form its key.
            return (ErrorBase.ConcatStrings<String, String>(GetHomeUrl(), StringCodec.ResolveString(0, '\u00d6', 0x5B102848), '\u0164', '\u0145'));
        }

        public String GetSystemInfo()
        {
            return (BuildSystemInfo());
        }

        /// <summary>
        /// Product version, operating system and runtime, encoded for use in a URL.
        /// </summary>
        public static String BuildSystemInfo()
        {
            return (HttpUtility.UrlEncode(String.Concat(BuildVersionTag(), ";", Environment.OSVersion.ToString(), ";", Environment.Version.ToString())));
        }

        public static string GetAppDataFolder()
        {
            // The folder sits under the user's Personal (documents) folder.
            return (OptionsPanel2.GetSpecialFolderPath(Environment.SpecialFolder.Personal, '\u0104', 0x140) + PathConstants.Separator + AppFolderName);
        }

        public Boolean HasProject()
        {
            if (projectContext == null)
            {
                return (false);
            }
            return (true);
        }

        public MainMenuBar GetProjectState()
        {
            return (this.Components.Preferences);
        }

        public ToolbarForm GetTaskQueue()
        {
            return (Components.Connector);
        }

        public ImageList GetIconList()
        {
            return (Components.SmallImages);
        }

        public TreeView GetJobTree()
        {
            return (NavigationTree);
        }

        public void SetTreeVisible(bool visible)
        {
            ControlHelpers4.SetVisible<Control>(NavigationTree, visible, 0x1d3, 0x1f9);
            // The splitter is hidden and shown together with the tree, so it never appears without
            // the panel it resizes.
            splitter.Visible = (visible);
        }

        /// <summary>
        /// For status strip.
        /// </summary>
        public StatusStrip GetStatusStrip()
        {
            return (this.Components.StatusBar);
        }

        public String GetStatusText()
        {
            return (ControlFinder.ControlFinder.GetText<Control>(this.Components.StatusBar, 0x388, 0x3a7));
        }

        public SpiderBrowser GetOutput()
        {
            return (Components.Handler);
        }

        public void AppendOutput(String url)
        {
            Components.Handler.Navigate(url);
        }

        public void SelectDefaultTab()
        {
            // Brings the navigation tab to the front of the main tab control.
            CookieCrawler.SelectTab<TabPage, TabControl>(MainTabs, NavigationTab, 0x97, 0xc8);
        }

        public void SelectTab()
        {
            // Brings the components' main tab to the front instead of the navigation tab.
            CookieCrawler.SelectTab<TabPage, TabControl>(MainTabs, Components.MainTab, 0x1b8, 0x1e7);
        }

        public void LoadApplicationContext()
        {
            String result = null;
            // The settings file is the application title inside the app-data folder.
            result = SettingsForm.ConcatText<Object, Object, Object>(GetAppDataFolder(), PathConstants.Separator, Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext.AppConstants.ApplicationTitle, 0x258, '\u024f');
            // With no saved file, fresh defaults are used and the method returns at once, skipping
            // both the settings flush and the registry load in the finally block.
            if (!TimeoutOptions.FileExists<String>(result, 0x5a, '2'))
            {
                this.AppState = new Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext();
                return;
            }
            try
            {
                try
                {
                    this.AppState = (Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext) ConstraintBuilder.LoadObject<Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext>(result, MainForm2.ConfigFileName, ProjectSettingsForm.GetProductVersion<Control>(this, '\u01a5', 0x1a9), GetDisplayName(), true, true, (ConstraintBuilder.PageHandler) null);
                }
                catch (Exception exception)
                {
                    // A load failure is logged and replaced by defaults, so the app can still
                    // start with unreadable saved settings.
                    PenFactory.WriteLog<String>(PageResults.GetExceptionMessage<Exception>(exception, 0x208, '\u0272'), 0x1ba, '\u01ec');
                    this.AppState = new Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext();
                }
            }
            finally
            {
                if (LocalMachineKey == null)
                {
                    // FlushSettings is called when no local-machine key is open.
                    FlushSettings();
                }
                if (this.AppState == null)
                {
                    // Also covers a load that returns null without throwing.
                    this.AppState = new Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext();
                }
                else
                {
                    // Registry values are applied to whatever was loaded, including the defaults
                    // created after a failed load.
                    this.AppState.LoadFromRegistry(LocalMachineKey);
                }
            }
        }
    }
}

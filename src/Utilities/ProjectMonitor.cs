/*
 * Tracks a running crawl project from the UI thread and keeps its view current using five WinForms
 * timers. The constructor binds the view's tables and the window host, then calls Initialize to
 * take the project, its queues, the parsing coordinator and the download manager, and then calls
 * SetupTimers; the timers start only when UpdateTimerStates is called and stop in StopTimers. The
 * snapshot and refresh timers adjust worker counts and refill the per-worker tables. The main
 * timer adds up statistics and then calls FinishProject, which runs the completion sequence once
 * per start under a lock on state.tag. The status timer checks free disk space and, at a
 * spaced-out interval, caps the parsing setting. The shared LoadState object holds the lock
 * object, the parsing worker table, the runner, the interval counters and the completion flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Management;
using System.IO;
using Utilities;
namespace Utilities
{
	public class ProjectMonitor
	{
		/// <summary>
		/// Set once in the static constructor. TitleText titles the low-disk dialog, UrlBase starts
		/// the completion summary, ShutdownKeyword replaces that summary when nothing was
		/// downloaded, and CaptionText captions the empty-result prompt.
		/// </summary>
		public static readonly string TitleText;
		public static readonly string UrlBase;
		public static readonly string ShutdownKeyword;
		public static readonly string CaptionText;
		/// <summary>
		/// Intervals in milliseconds for SnapshotTimer, RefreshTimer, MainTimer and StatusTimer, in
		/// that order. Field initializers run before the constructor body, so SetupTimers sees
		/// these values. StatusIntervalMs is also the divisor in ResetCheckInterval.
		/// </summary>
		public readonly int PollIntervalMs = 100;
		public readonly int UiRefreshMs = 100;
		public readonly int InitialDelayMs = 1000;
		public readonly int StatusIntervalMs = 10000;
		protected ProjectView host;
		/// <summary>
		/// Despite its name, this table holds the job-count grid that UpdateJobCounts writes, while
		/// the parsing worker table lives in state.Table.
		/// </summary>
		protected System.Data.DataTable ParsingTable;
		protected System.Data.DataTable DownloadTable;
		protected Velrinia.WebSpider.ProjectContext Project;
		protected Velrinia.WebSpider.DownloadPreference DownloadSettings;
		protected Velrinia.WebSpider.ParsingPreference ParsingSettings;
		protected Velrinia.WebSpider.JobQueue PendingParsingQueue;
		protected Velrinia.WebSpider.JobQueue PendingDownloadQueue;
		protected ParsingCoordinator Provider;
		protected SiteCrawler ActiveJob;
		/// <summary>
		/// Worker entry lists taken from the coordinator and the download manager. Each is null
		/// when its source is null, and the matching tick handler then returns early.
		/// </summary>
		protected System.Collections.Generic.List<ControlHelpers3> ParsingJobs;
		protected DownloadManager Collection;
		protected System.Collections.Generic.List<ControlHelpers3> DownloadJobs;
		protected System.Windows.Forms.Timer MainTimer;
		protected System.Windows.Forms.Timer SnapshotTimer;
		protected System.Windows.Forms.Timer RefreshTimer;
		protected System.Windows.Forms.Timer AutoSaveTimer;
		protected System.Windows.Forms.Timer StatusTimer;
		/// <summary>
		/// Divisor for the average rate in UpdateStatistics. Initialize seeds it from the project's
		/// elapsed time, and each UpdateStatistics call adds one.
		/// </summary>
		protected int ElapsedTicks;
		protected Velrinia.WebSpider.JobType RootJob;
		protected Velrinia.Application.WebSpiderFamily.UserInterface.Model.MemoryOptions MemorySettings;
		protected System.Management.ManagementObject DiskObject;
		protected ProjectHost2 Context;
		/// <summary>
		/// Totals of pending, completed and failed jobs, written by UpdateJobCounts on each
		/// statistics pass.
		/// </summary>
		public int ParsingJobTotal;
		public int DownloadJobTotal;
		/// <summary>
		/// Shared state: tag is the FinishProject lock, Table the parsing worker table, Owner the
		/// runner, index and version the status-check counters, and isDirty the completion guard.
		/// </summary>
		private ConnectionSettings.LoadState state = new ConnectionSettings.LoadState();
		/// <summary>
		/// Context must be assigned before SetupTimers, which reads the auto-save minutes through
		/// it. Initialize is called here without LoadProject's lock.
		/// </summary>
		public ProjectMonitor(ProjectView view, ProjectHost2 windowHost)
		{
			// Private lock object for FinishProject. It is separate from the lock on this that
			// LoadProject takes.
			object syncRoot = new object();
			state.tag = syncRoot;
			host = view;
			Context = windowHost;
			ParsingTable = view.GetProjectData();
			DownloadTable = view.GetDownloadTable();
			System.ComponentModel.MarshalByValueComponent projectTable = view.GetProjectTable();
			// The as cast leaves Table null if the component is not a DataTable; FillJobTable then
			// throws inside its own try and writes nothing.
			state.Table = (object)projectTable as System.Data.DataTable;
			Initialize(((HostBase)windowHost).GetProjectContext(), ((HostBase)windowHost).GetHostBinding(), ((HostBase)windowHost).GetContentBinding());
			SetupTimers();
		}
		/// <summary>
		/// Only drops references. It runs on the finalizer thread and stops no timers.
		/// </summary>
		~ProjectMonitor()
		{
			ReleaseResources();
		}
		/// <summary>
		/// Brings the parsing worker count to the saved setting and then refills the parsing table.
		/// For example, a setting of 5 with 3 workers gives a delta of 2.
		/// </summary>
		protected void OnSnapshotTick(object sender, System.EventArgs e)
		{
			if (ParsingJobs == null)
			{
				return;
			}
			int delta = ParsingSettings.GetSavedValue() - ParsingJobs.Count;
			FillJobTable(state.Table, delta, (WorkerBase)Provider);
		}
		/// <summary>
		/// Clearing DownloadJobs makes OnRefreshTick return early afterwards.
		/// </summary>
		protected void ReleaseResources()
		{
			Project = null;
			DownloadSettings = null;
			PendingParsingQueue = null;
			PendingDownloadQueue = null;
			Provider = null;
			ActiveJob = null;
			Collection = null;
			DownloadJobs = null;
			RootJob = null;
		}
		/// <summary>
		/// Serializes concurrent reloads on this object so that two Initialize runs cannot
		/// interleave their field writes.
		/// </summary>
		public void LoadProject(Velrinia.WebSpider.ProjectContext project, ParsingCoordinator coordinator, DownloadManager manager)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				Initialize(project, coordinator, manager);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Steps run in order: Project must be set before EnsureRunner and UpdateRunner use it. A
		/// null project releases the references and returns. Any exception is swallowed, leaving
		/// the fields partly reassigned.
		/// </summary>
		protected void Initialize(Velrinia.WebSpider.ProjectContext project, ParsingCoordinator coordinator, DownloadManager manager)
		{
			try
			{
				Project = project;
				if (project == null)
				{
					ReleaseResources();
					return;
				}
				DownloadSettings = Project.preferences.downloadPreference;
				ParsingSettings = Project.preferences.parsingPreference;
				System.TimeSpan elapsed = project.GetElapsedTime();
				// Converts the project's elapsed time into the starting tick count through
				// ControlLocator.R.
				ElapsedTicks = (int)ControlLocator.R(ref elapsed, '\u0088', '÷');
				PendingParsingQueue = Project.GetPendingParsingQueue();
				PendingDownloadQueue = Project.GetPendingDownloadQueue();
				// Creates the runner on the first load only; UpdateRunner below hands each later
				// project to that same runner.
				EnsureRunner();
				Provider = coordinator;
				if (Provider == null)
				{
					ActiveJob = null;
					ParsingJobs = null;
				}
				else
				{
					ActiveJob = Provider.GetFirstJob();
					ParsingJobs = Provider.GetJobs();
				}
				Collection = manager;
				if (Collection == null)
				{
					DownloadJobs = null;
				}
				else
				{
					DownloadJobs = Collection.WorkerSnapshot();
				}
				UpdateRunner();
				RootJob = Project.GetCurrentJob();
				InitializeDiskMonitor();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Owner is never reset in this class, so at most one runner is created per monitor.
		/// </summary>
		private void EnsureRunner()
		{
			if (state.Owner == null)
			{
				state.Owner = new ProjectRunner(host.CreateDelegate(), Project) as ProjectRunner;
			}
		}
		private void UpdateRunner()
		{
			state.Owner.UpdateProject(Project);
		}
		/// <summary>
		/// Sets how many status ticks pass between parsing-limit checks. For example, a timestamp
		/// second of 37 gives (5 + 7) * 60000 / 10000 = 72 ticks. The full range is 30 to 84 ticks.
		/// SetupTimers calls this once.
		/// </summary>
		private void ResetCheckInterval()
		{
			System.DateTime now = CrawlController.GetTimestamp(177, 'ù');
			state.index = (5 + now.Second % 10) * 60 * 1000 / StatusIntervalMs;
		}
		/// <summary>
		/// Post-increments the counter and fires when its old value has reached index, then resets
		/// it to 0. With index 30 it fires on call 31, and again every 31 calls after that.
		/// </summary>
		private bool IsCheckDue()
		{
			int previous = state.version;
			state.version = previous + 1;
			if (previous >= state.index)
			{
				state.version = 0;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Reads the project through Context rather than the Project field. A saved parsing value
		/// above ConnectionLimit is reset to 1; for example, 12 becomes 1, while 10 is left alone.
		/// </summary>
		private void ApplyParsingLimit()
		{
			if (Context == null)
			{
				return;
			}
			Velrinia.WebSpider.ProjectContext project = ((HostBase)Context).GetProjectContext();
			if (project != null && project.preferences.parsingPreference.GetSavedValue() > MonitorLimits.ConnectionLimit)
			{
				project.preferences.parsingPreference.SetSavedValue(1);
			}
		}
		/// <summary>
		/// MemorySettings is assigned before any path work, so it stays set even when building the
		/// object fails. Any failure leaves DiskObject null, which turns off the disk check in
		/// OnStatusTick.
		/// </summary>
		protected void InitializeDiskMonitor()
		{
			try
			{
				MemorySettings = Context.GetApplicationContext().memoryOptions;
				string saveDirectory = Project.preferences.savePreference.saveDirectory;
				int colon = saveDirectory.IndexOf(':');
				// Takes the text before the first colon as the drive, or the whole string if there
				// is no colon; for example, "D:\Sites" gives "D".
				string drive = saveDirectory.Substring(0, colon == -1 ? saveDirectory.Length : colon);
				string path = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(ConfigHolder.TypeLookup.h(4, typeof(EntryKind), null, 2095205748), drive, ExecAction.DecryptString(3, null, 531695039, 4), 981, 950);
				this.DiskObject = new System.Management.ManagementObject(path);
			}
			catch
			{
				this.DiskObject = null;
			}
		}
		/// <summary>
		/// Creates and wires all five timers but starts none of them; UpdateTimerStates does that.
		/// </summary>
		protected void SetupTimers()
		{
			MainTimer = new System.Windows.Forms.Timer();
			MainTimer.Interval = InitialDelayMs;
			MainTimer.Tick += new System.EventHandler(OnParsingTick);
			SnapshotTimer = new System.Windows.Forms.Timer();
			SnapshotTimer.Interval = PollIntervalMs;
			SnapshotTimer.Tick += new System.EventHandler(OnSnapshotTick);
			RefreshTimer = new System.Windows.Forms.Timer();
			RefreshTimer.Interval = UiRefreshMs;
			RefreshTimer.Tick += new System.EventHandler(this.OnRefreshTick);
			AutoSaveTimer = new System.Windows.Forms.Timer();
			AutoSaveTimer.Interval = MinutesToMilliseconds(Context.GetApplicationContext().generalOptions.autoSaveProjectMinutes);
			AutoSaveTimer.Tick += new System.EventHandler(this.OnAutoSaveTick);
			StatusTimer = new System.Windows.Forms.Timer();
			StatusTimer.Interval = StatusIntervalMs;
			StatusTimer.Tick += new System.EventHandler(OnStatusTick);
			ResetCheckInterval();
		}
		/// <summary>
		/// Unchecked int arithmetic, so the result is correct only up to 35791 minutes; for
		/// example, 5 gives 300000. A result of 0 or less makes Timer.Interval throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static int MinutesToMilliseconds(uint minutes)
		{
			return 60000 * (int)minutes;
		}
		/// <summary>
		/// Starts the timer only when enabled is true and the project reports a terminal state; in
		/// every other case it stops it.
		/// </summary>
		public void SetAutoSaveEnabled(bool enabled)
		{
			if (enabled && Project.IsInTerminalState())
			{
				AutoSaveTimer.Start();
				return;
			}
			AutoSaveTimer.Stop();
		}
		public void SetAutoSaveInterval(uint minutes)
		{
			AutoSaveTimer.Interval = MinutesToMilliseconds(minutes);
		}
		/// <summary>
		/// Get re-reads the management object before its property is unboxed as ulong. A value
		/// below freeDiskSpaceLimitBytes moves the host to the ready state and shows a dialog. All
		/// exceptions are swallowed, and one thrown in the disk branch also skips this tick's limit
		/// check.
		/// </summary>
		protected void OnStatusTick(object sender, System.EventArgs e)
		{
			try
			{
				if (this.DiskObject != null)
				{
					this.DiskObject.Get();
					if ((ulong)this.DiskObject.Properties[ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 8, 13L, 296617659)].Value < MemorySettings.freeDiskSpaceLimitBytes)
					{
						ProjectStateMachine.SetStateReady(Context);
						MessageDialog.ShowSimpleDialog(Context, ExpressionHelpers.GetSystemIcon('ĭ', 324), Context.GetProjectName(), TitleText, null);
					}
				}
				if (IsCheckDue())
				{
					this.ApplyParsingLimit();
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// The timer is stopped around the save and restarted afterwards, which also restarts its
		/// interval. If SaveActiveProject throws, the timer stays stopped.
		/// </summary>
		protected void OnAutoSaveTick(object sender, System.EventArgs e)
		{
			Context.SetStatusText(StringTables2.StringTable.NameNine);
			AutoSaveTimer.Stop();
			Context.GetProjectState().GetOptionsView().SaveActiveProject();
			Context.SetStatusText(StringTables2.StringTable.TransformText(Project.GetElapsedTime().ToString()));
			AutoSaveTimer.Start();
		}
		/// <summary>
		/// A positive delta calls yt delta times and a negative one calls yL -delta times; for
		/// example, -2 gives two yL calls, for n = -2 and n = -1. Zero returns before the status
		/// text is touched. In the other cases the previous status text is put back afterwards.
		/// </summary>
		public void ProcessJobs(int delta, WorkerBase workers)
		{
			if (delta == 0)
			{
				return;
			}
			object previousStatus = Context.GetStatusText();
			Context.SetStatusText(StringTables2.StringTable.NameThirteen);
			if (delta > 0)
			{
				for (int n = 0; n < delta; n++)
				{
					workers.yt();
				}
			}
			else
			{
				for (int n = delta; n < 0; n++)
				{
					workers.yL();
				}
			}
			Context.SetStatusText((string)previousStatus);
		}
		/// <summary>
		/// Needs at least entries.Count rows with five columns. Columns are 0 url, 1 level, 2 total
		/// bytes, 3 bytes received and 4 percent. An exception skips EndInit and leaves the rows
		/// written so far in place.
		/// </summary>
		private void FillJobTable(System.Data.DataTable table, int delta, WorkerBase workers)
		{
			try
			{
				table.BeginInit();
				ProcessJobs(delta, workers);
				System.Collections.Generic.List<ControlHelpers3> entries = (System.Collections.Generic.List<ControlHelpers3>)workers.yK();
				for (int n = 0; n < entries.Count; n++)
				{
					ControlHelpers3 entry = entries[n];
					// Numbers entries from 1. The url overwrites this label when the entry's job
					// is a JobType.
					table.Rows[n][0] = ControlStyler.ConcatPair<object, object>(StringDecoder3.DecodeString(5, 1820854650, null), (object)(n + 1), 957, 976);
					object job = entry.Job;
					if (job is Velrinia.WebSpider.JobType)
					{
						table.Rows[n][0] = (job as Velrinia.WebSpider.JobType).url;
						table.Rows[n][1] = (object)(job as Velrinia.WebSpider.JobType).level;
						table.Rows[n][3] = (object)entry.BytesReceived;
						// A ByteCount of -1 means no total is known, so columns 2 and 4 get fixed
						// text instead of numbers.
						if (entry.ByteCount != -1L)
						{
							table.Rows[n][2] = (object)entry.ByteCount;
							// A whole-number percentage from BytesReceived*100/ByteCount, truncated.
							// Example: 250 and 1000 give 25. A ByteCount of -1 skips this branch,
							// and the double division means a zero ByteCount does not throw.
							table.Rows[n][4] = (object)string.Concat((object)(int)(entry.BytesReceived * 100d / entry.ByteCount), (object)ConfigHolder.TypeLookup.h(2, typeof(PreferencesPanel2), null, 2095205715));
						}
						else
						{
							table.Rows[n][2] = (object)ExecAction.DecryptString(delta, null, 531697366, 8);
							table.Rows[n][4] = (object)ConstraintBuilder.DecodeHelpers.DecodeEntry(5, delta, 10L, 296617633);
						}
					}
					else
					{
						// Entries without a JobType job get fixed text in columns 1 to 4.
						table.Rows[n][1] = StringCodec.ResolveString(1, 'î', 1527787340);
						table.Rows[n][2] = StringCodec.ResolveString(8, '\u0002', 1527787333);
						table.Rows[n][3] = StringCodec.ResolveString(5, '{', 1527787336);
						table.Rows[n][4] = StringCodec.ResolveString(2, '\u0002', 1527787343);
					}
				}
				table.EndInit();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Same pattern as OnSnapshotTick but driven by connectionNumber. For example, a value of 4
		/// with 6 workers gives -2.
		/// </summary>
		protected void OnRefreshTick(object sender, System.EventArgs e)
		{
			if (DownloadJobs == null)
			{
				return;
			}
			int delta = this.DownloadSettings.connectionNumber - DownloadJobs.Count;
			FillJobTable(DownloadTable, delta, (WorkerBase)Collection);
		}
		/// <summary>
		/// UpdateStatistics runs only when the project has statistics of any kind.
		/// </summary>
		public void RefreshStatisticsIfAvailable()
		{
			if (Project.GetStatistics() == null)
			{
				return;
			}
			UpdateStatistics();
		}
		/// <summary>
		/// Grid rows 0 to 3 hold pending, completed, failed and total, for parsing in column 0 and
		/// downloading in column 1. For example, 4 + 10 + 1 gives a total of 15. The completed and
		/// failed locals are reused for the download column. An exception keeps the cells written
		/// so far.
		/// </summary>
		protected void UpdateJobCounts()
		{
			try
			{
				int pendingParsing;
				int pendingDownload;
				int completed;
				int failed;
				ParsingTable.Rows[0][0] = (object)(pendingParsing = Project.pendingParsingJobQueue.ReadSize());
				ParsingTable.Rows[1][0] = (object)(completed = Project.completedParsingJobs.ReadSize());
				ParsingTable.Rows[2][0] = (object)(failed = Project.failedParsingJobs.ReadSize());
				int parsingTotal;
				ParsingJobTotal = parsingTotal = pendingParsing + completed + failed;
				ParsingTable.Rows[3][0] = (object)parsingTotal;
				ParsingTable.Rows[0][1] = (object)(pendingDownload = Project.pendingDownloadJobQueue.ReadSize());
				ParsingTable.Rows[1][1] = (object)(completed = Project.completedDownloadJobs.ReadSize());
				ParsingTable.Rows[2][1] = (object)(failed = Project.failedDownloadJobs.ReadSize());
				int downloadTotal;
				DownloadJobTotal = downloadTotal = pendingDownload + completed + failed;
				ParsingTable.Rows[3][1] = (object)downloadTotal;
				long transferRate = Project.GetTransferRate();
				long jobCount = Project.GetJobCount();
				// SetBytesDone receives GetJobCount, SetBytesTotal receives GetTransferRate, and
				// SetBytesReceived receives their sum.
				host.SetBytesDone(jobCount);
				host.SetBytesTotal(transferRate);
				host.SetBytesReceived(jobCount + transferRate);
			}
			catch
			{
			}
		}
		/// <summary>
		/// Each guard returns early. The prompt is reached only when nothing was parsed or
		/// downloaded, mainJobAdapter.r() is 1, the first H() entry starts with the decoded prefix,
		/// IsConnected and Equality.r() are both true, and the user answers Yes.
		/// </summary>
		private void DiagnoseEmptyResult()
		{
			int flags = 0;
			int reserved = 0;
			if (Project.completedParsingJobs.GetCount() != 0)
			{
				return;
			}
			if (Project.completedDownloadJobs.GetCount() != 0)
			{
				return;
			}
			if (Project.mainJobAdapter.r() != 1)
			{
				return;
			}
			if (!DelimiterSettingsDialog.StartsWithText<string, string>(Project.mainJobAdapter.H()[0], ControlHelpers2.ResourceDecoder.DecodeString(0, 1336373201, 5L), 946, 1007))
			{
				return;
			}
			if (!ConnectionManager.IsConnected(ref flags, ref reserved))
			{
				return;
			}
			if (!Equality.r())
			{
				return;
			}
			if (System.Windows.Forms.DialogResult.Yes != MessageDialog.ShowMessageDialog(Context, null, Helpers.GetEnvironmentText('ϓ', 'ϱ'), CaptionText, null, StringDecoder3.DecodeString(7, 1820854601, null), StringCodec.ResolveString(2, '\u0014', 1527785860)))
			{
				return;
			}
			string message;
			// Equality.d() chooses which of the two messages the output view navigates to.
			if (Equality.d())
			{
				message = StringDecoder3.DecodeString(1, 1820854420, null);
			}
			else
			{
				message = StringDecoder3.DecodeString(5, 1820854618, null);
			}
			Context.GetOutput().Navigate(message);
			Context.SelectDefaultTab();
		}
		/// <summary>
		/// The note appears only for simple projects, and its wording depends on whether r() is
		/// below 2. Yes opens the formatted save path and No opens the save directory. Each button
		/// is enabled only if its target exists, and an exception leaves both as they were.
		/// </summary>
		private System.Windows.Forms.DialogResult ShowCompletionDialog(MessageDialog dialog, string summary)
		{
			bool simple = IsSimpleProject(Project);
			bool singleStart = Project.mainJobAdapter.r() < 2;
			string note = null;
			if (simple)
			{
				note = ErrorBase.ConcatStrings<string, string>(StringCodec.ResolveString(0, '\t', 1527785008), singleStart ? StringDecoder.DecodeString(1133280616, 1L, 3, 0L) : StringDecoder.DecodeString(1133280610, 6L, 2, 4L), 'à', 'Á');
			}
			string details = ConfigHolder.TypeLookup.h(6, typeof(ProjectRunner), summary, 2095205722);
			dialog.ConfigureContent(ErrorBase.ConcatStrings<string, string>(ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 11, 3L, 296617642), Context.GetProjectName(), '̔', '̵'), null, summary, null, null, null, note, details, StringCodec.ResolveString(7, 'ç', 1527785857), new System.EventHandler(OnOpenFileClick), new System.EventHandler(OnOpenFolderClick), new System.EventHandler(MessageDialog.OnCancelClicked));
			dialog.AcceptButton = dialog.YesButton;
			dialog.AlignYesButton();
			dialog.ShowInTaskbar = false;
			ControlLocator.D<System.Windows.Forms.Form>(dialog, false, 594, 628);
			try
			{
				dialog.YesButton.Enabled = System.IO.File.Exists(GetFormattedSaveDirectory());
				dialog.NoButton.Enabled = System.IO.Directory.Exists(GetSaveDirectory());
			}
			catch
			{
			}
			return dialog.ShowDialog((System.Windows.Forms.IWin32Window)Context);
		}
		/// <summary>
		/// FinishProject calls this only when auto-shutdown is on, and carries out the action
		/// unless the result is Cancel.
		/// </summary>
		public System.Windows.Forms.DialogResult ConfirmShutdown()
		{
			string actionName = Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.GetCompletionActionName(Context.GetApplicationContext().generalOptions.autoShutdownActionOptionOnProjectCompletion);
			string title = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(actionName, StringDecoder3.DecodeString(0, 1820854483, null), MainForm2.BuildVersionTag(), 360, 267);
			string message = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(StringDecoder.DecodeString(1133280593, 3L, 4, 3L), StringTrimmer.q<string>(actionName, 33, 'I'), ConfigHolder.TypeLookup.h(1, typeof(DownloadWorker), null, 2095205679), 989, 958);
			return MessageDialog.ShowMessageDialogWithOptions(Context, ExpressionHelpers.GetSystemIcon('π', 937), title, message, null, actionName + ExtensionHelpers.k(387214697, 15, 7), null, true, 25);
		}
		/// <summary>
		/// Runs one last pass of both worker tables and the statistics; the handlers ignore their
		/// arguments.
		/// </summary>
		private void RefreshAll()
		{
			OnSnapshotTick(null, null);
			OnRefreshTick(null, null);
			UpdateStatistics();
		}
		/// <summary>
		/// Runs only when the project exists and both status flags are true. The first call sets
		/// isDirty and stops MainTimer so later ticks do not repeat the sequence; later calls
		/// return true until UpdateTimerStates clears isDirty. The result is false when the project
		/// is unfinished or the sequence ran without showing a summary. The other timers keep
		/// running.
		/// </summary>
		internal bool FinishProject()
		{
			System.Threading.Monitor.Enter(state.tag);
			bool result = false;
			if (Project != null && Project.parsingStatus && Project.downloadStatus)
			{
				if (state.isDirty)
				{
					result = true;
				}
				else
				{
					state.isDirty = true;
					MainTimer.Stop();
					RefreshAll();
					object page = Context.GetPageState();
					// A page in Explicit argument mode forces a save and an exit and suppresses
					// the summary.
					bool fromCommandLine = page is ArgumentParser && ((ArgumentParser)page).Mode == ArgumentParser.ParseMode.Explicit;
					bool showSummary = !fromCommandLine;
					Project.currentState = 6;
					((IDesignerContext)Context).ApplyState(Project, Provider, Collection);
					if (Context.GetApplicationContext().generalOptions.autoSaveOnProjectCompletion || fromCommandLine)
					{
						Context.GetProjectState().GetOptionsView().SaveActiveProject();
					}
					// Fills in default settings so that the Enabled check below cannot hit null.
					if (Context.GetApplicationContext().generalOptions.autoNotificationSettings == null)
					{
						Context.GetApplicationContext().generalOptions.autoNotificationSettings = new Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.NotificationSettings();
					}
					if (Context.GetApplicationContext().generalOptions.autoNotificationSettings.Enabled && Context.GetApplicationContext().generalOptions.autoNotificationSettings.Options.UseProxy)
					{
						Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.NotificationSettings.NotificationOptions options = Context.GetApplicationContext().generalOptions.autoNotificationSettings.Options;
						SettingsForm.TryRunJob((object)Context as System.Windows.Forms.Form, (IWindowHost)Context, false, options.UserName, options.Limit, options.CertificateData, options.Password, options.Signature);
					}
					if (Context.GetApplicationContext().generalOptions.autoShutdownSystemOnCompletion && this.ConfirmShutdown() != System.Windows.Forms.DialogResult.Cancel)
					{
						bool force = Context.GetApplicationContext().generalOptions.autoForceProcessToExitOnShutdownComputer;
						// Each action calls a different MemberKeys member. Every case except
						// Shutdown passes force, and Suspend and Hibernate share q with true and
						// false respectively.
						switch (Context.GetApplicationContext().generalOptions.autoShutdownActionOptionOnProjectCompletion)
						{
							case Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.CompletionAction.DoNothing:
							Equality.MemberKeys.A(force);
							break;
							case Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.CompletionAction.Prompt:
							Equality.MemberKeys.p(force);
							break;
							case Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.CompletionAction.Suspend:
							Equality.MemberKeys.q(true, force);
							break;
							case Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.CompletionAction.Shutdown:
							Equality.MemberKeys.A();
							break;
							case Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.CompletionAction.Hibernate:
							Equality.MemberKeys.q(false, force);
							break;
							case Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.CompletionAction.Logoff:
							Equality.MemberKeys.Q(force);
							break;
							default:
							break;
						}
						showSummary = false;
					}
					if (Context.GetApplicationContext().generalOptions.autoExitProgramOnCompletion || fromCommandLine)
					{
						MainForm.SaveWindowStateAndExit(Context);
						showSummary = false;
					}
					if (showSummary)
					{
						MessageDialog dialog = new MessageDialog();
						// The summary is the base text plus the status table, and is replaced
						// outright when no download completed.
						string summary = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(UrlBase, ExtensionHelpers.k(387217417, 6, 1), BuildStatusSummary(Project, dialog, true), 58, 89);
						if (Project.completedDownloadJobs.GetCount() == 0)
						{
							summary = ShutdownKeyword;
						}
						ShowCompletionDialog(dialog, summary);
						DiagnoseEmptyResult();
						if ((object)Context is System.Windows.Forms.Form)
						{
							SessionSettings2.ActivateOrClose<System.Windows.Forms.Form>((System.Windows.Forms.Form)(object)Context, 'Ʌ', 614);
							SettingsPanel.RefreshControl<System.Windows.Forms.Control>((System.Windows.Forms.Form)(object)Context, 87, 16);
						}
						Project.parsingStatus = true;
						Project.downloadStatus = true;
						result = true;
					}
					// Runs on every first completion, whether or not a summary was shown.
					StopActiveJobs();
				}
			}
			System.Threading.Monitor.Exit(state.tag);
			return result;
		}
		/// <summary>
		/// Acts only for an ArgumentParser page with a non-empty ExtractedValue. For each entry
		/// whose B is set, it takes a command line from p, extracts an argument value, and calls
		/// I(null) on the entry when that value matches.
		/// </summary>
		protected void StopActiveJobs()
		{
			object page = Context.GetPageState();
			if (!(page is ArgumentParser) || ItemList.IsEmptyString<string>(((ArgumentParser)page).ExtractedValue, 'ε', 1010))
			{
				return;
			}
			object entries = AppSession.Pm();
			foreach (NativeReader entry in (System.Collections.Generic.List<NativeReader>)entries)
			{
				if (!entry.B)
				{
					continue;
				}
				string commandLine = WizardDialog.j(entry.p);
				if (ItemList.IsEmptyString<string>(commandLine, 'Ͻ', 954))
				{
					continue;
				}
				string value = ArgumentParser.ExtractArgumentValue(ConfigHolder.TypeLookup.h(4, typeof(NodeWrapper), null, 2095204423), commandLine);
				if (value != null && OptionsPanel.MatchesText<string, string>(((ArgumentParser)page).ExtractedValue, value, 679, 657))
				{
					entry.I(null);
				}
			}
		}
		/// <summary>
		/// Passes the path to the host output, selects the default tab and restores the window;
		/// errors are swallowed.
		/// </summary>
		public void SaveProjectFile(string path)
		{
			try
			{
				Context.AppendOutput(path);
				Context.SelectDefaultTab();
				Context.RestoreWindow();
			}
			catch
			{
			}
		}
		/// <summary>
		/// The save directory with a decoded suffix appended, used both to enable the Yes button
		/// and by OnOpenFileClick.
		/// </summary>
		public string GetFormattedSaveDirectory()
		{
			return ErrorBase.ConcatStrings<string, string>(((HostBase)Context).GetProjectContext().preferences.savePreference.saveDirectory, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(17, 1361769086, 4, 7), 'Ƙ', 'ƹ');
		}
		public string GetSaveDirectory()
		{
			return ((HostBase)Context).GetProjectContext().preferences.savePreference.saveDirectory;
		}
		/// <summary>
		/// Setting DialogResult on the owning form closes the modal dialog before the path is
		/// passed on.
		/// </summary>
		private void OnOpenFileClick(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.Form)(object)SessionSettings.GetParentControl<System.Windows.Forms.Control>((System.Windows.Forms.Button)sender, 'ǂ', 'Ǽ')).DialogResult = System.Windows.Forms.DialogResult.OK;
			SaveProjectFile(GetFormattedSaveDirectory());
		}
		private void OnOpenFolderClick(object sender, System.EventArgs e)
		{
			((System.Windows.Forms.Form)(object)SessionSettings.GetParentControl<System.Windows.Forms.Control>((System.Windows.Forms.Button)sender, 'V', 'h')).DialogResult = System.Windows.Forms.DialogResult.OK;
			SaveProjectFile(GetSaveDirectory());
		}
		/// <summary>
		/// Slots 1 and 4 of both arrays stay null. Byte figures are divided by 1024 and rounded to
		/// one decimal; for example, 2048 gives 2. A detailed call passes 7 to FormatTable, and any
		/// other call passes -1.
		/// </summary>
		public static string BuildStatusSummary(Velrinia.WebSpider.ProjectContext project, MessageDialog dialog, bool detailed)
		{
			string elapsedLabel = ExecAction.DecryptString(14, null, 531695032, 6);
			string parsedLabel = ControlHelpers2.ResourceDecoder.DecodeString(8, 1336373200, 13L);
			string parsedSizeLabel = StringDecoder3.DecodeString(8, 1820854272, null);
			string downloadedLabel = StringDecoder.DecodeString(1133280564, 3L, 6, 2L);
			string rateLabel = CollectionCloner.V(7, 28, 425941357, null);
			System.TimeSpan elapsed = project.mainJobAdapter.OU();
			string elapsedText = elapsed.ToString();
			int parsedCount = project.completedParsingJobs.GetCount();
			string parsedText = parsedCount.ToString();
			string parsedSizeText = ControlStyler.ConcatPair<object, object>((object)ComponentCollection.ComponentEnumerator.RoundValue(project.GetJobCount() / 1024d, 1, 206, 149), StringDecoder3.DecodeString(8, 1820854301, null), 98, 15);
			int downloadedCount = project.completedDownloadJobs.GetCount();
			string downloadedText = downloadedCount.ToString();
			string rateText = ControlStyler.ConcatPair<object, object>((object)ComponentCollection.ComponentEnumerator.RoundValue(project.GetTransferRate() / 1024d, 1, 607, 516), StringDecoder3.DecodeString(4, 1820854289, null), 965, 936);
			string[] labels = new string[7];
			labels[0] = elapsedLabel;
			labels[2] = parsedLabel;
			labels[3] = parsedSizeLabel;
			labels[5] = downloadedLabel;
			labels[6] = rateLabel;
			string[] values = new string[7];
			values[0] = elapsedText;
			values[2] = parsedText;
			values[3] = parsedSizeText;
			values[5] = downloadedText;
			values[6] = rateText;
			return dialog.FormatTable(labels, values, detailed ? 7 : -1);
		}
		/// <summary>
		/// True only when the mode property is present, has the enum value 0, and the download
		/// connection count is above zero.
		/// </summary>
		public static bool IsSimpleProject(Velrinia.WebSpider.ProjectContext project)
		{
			object mode = project.GetAdditionalProperty(Velrinia.WebSpider.ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);
			if (mode == null)
			{
				return false;
			}
			if ((Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM)mode != 0)
			{
				return false;
			}
			return project.preferences.downloadPreference.connectionNumber > 0;
		}
		/// <summary>
		/// Called once per MainTimer tick and from RefreshAll, adding one fixed second each time.
		/// Each worker's count is summed and then Reset, so the sum covers only bytes since the
		/// previous pass. The average divides total bytes by ticks; for example, 600000 over 60
		/// gives 10000, and zero ticks report 0.
		/// </summary>
		protected void UpdateStatistics()
		{
			object statistics = Project.GetStatistics();
			if (!(statistics is Velrinia.WebSpider.MainJobStatistics))
			{
				return;
			}
			ElapsedTicks++;
			((Velrinia.WebSpider.MainJobStatistics)statistics).AddElapsedTime(new System.TimeSpan(0, 0, 1));
			host.ShowProjectUrl(Project);
			host.SetElapsedTime(Project.GetElapsedTime());
			int bytes = 0;
			if (ParsingJobs != null)
			{
				for (int n = 0; n < ParsingJobs.Count; n++)
				{
					ControlHelpers3 entry = ParsingJobs[n];
					bytes += entry.count;
					entry.Reset();
				}
			}
			if (DownloadJobs != null)
			{
				for (int n = 0; n < DownloadJobs.Count; n++)
				{
					ControlHelpers3 entry = DownloadJobs[n];
					bytes += entry.count;
					entry.Reset();
				}
			}
			(statistics as Velrinia.WebSpider.MainJobStatistics).totalBytesRead += bytes;
			host.SetSizeInKb(bytes);
			if (ElapsedTicks != 0)
			{
				host.SetTotalSize(Project.GetTotalBytes() / ElapsedTicks);
			}
			else
			{
				host.SetTotalSize(0L);
			}
			UpdateJobCounts();
			Context.ConfirmClose();
		}
		/// <summary>
		/// Updates the statistics first so that FinishProject sees this tick's figures.
		/// </summary>
		protected void OnParsingTick(object sender, System.EventArgs e)
		{
			UpdateStatistics();
			FinishProject();
		}
		/// <summary>
		/// Clears isDirty so that FinishProject can complete again, then starts any stopped timer.
		/// Auto-save starts only when the autoSaveProject option is set.
		/// </summary>
		public void UpdateTimerStates()
		{
			state.isDirty = false;
			if (!MainTimer.Enabled)
			{
				MainTimer.Start();
			}
			if (!SnapshotTimer.Enabled)
			{
				SnapshotTimer.Start();
			}
			if (!RefreshTimer.Enabled)
			{
				RefreshTimer.Start();
			}
			if (!StatusTimer.Enabled)
			{
				StatusTimer.Start();
			}
			if (AutoSaveTimer.Enabled)
			{
				return;
			}
			if (!Context.GetApplicationContext().generalOptions.autoSaveProject)
			{
				return;
			}
			AutoSaveTimer.Start();
		}
		/// <summary>
		/// True while the timers that follow a running project are on.
		/// </summary>
		public bool IsRunning()
		{
			return MainTimer.Enabled;
		}
		/// <summary>
		/// Stops all five timers, including auto-save, without touching isDirty.
		/// </summary>
		public void StopTimers()
		{
			if (MainTimer.Enabled)
			{
				MainTimer.Stop();
			}
			if (SnapshotTimer.Enabled)
			{
				SnapshotTimer.Stop();
			}
			if (RefreshTimer.Enabled)
			{
				RefreshTimer.Stop();
			}
			if (StatusTimer.Enabled)
			{
				StatusTimer.Stop();
			}
			if (!AutoSaveTimer.Enabled)
			{
				return;
			}
			AutoSaveTimer.Stop();
		}
		static ProjectMonitor()
		{
			// Bootstrap.Q is called before any of the four strings is looked up.
			Bootstrap.Q();
			TitleText = ConfigHolder.TypeLookup.h(7, typeof(StatusLabelHolder), null, 2095205860);
			UrlBase = ConfigHolder.TypeLookup.h(0, typeof(ValueFormatter), null, 2095202829);
			ShutdownKeyword = ConfigHolder.TypeLookup.h(0, typeof(Equality.yK), null, 2095203020);
			CaptionText = Helpers.GetEnvironmentText('ʂ', 'ʠ') + CollectionCloner.V(3, 26, 425941360, null);
		}
		internal sealed class MonitorLimits
		{
			public static readonly int RetryLimit;
			public static readonly int MaxDepth;
			public static readonly int QueueBatchSize;
			public static readonly int MemoryThresholdBytes;
			public static readonly int ConnectionLimit;
			public static readonly int TimeoutMs;
			static MonitorLimits()
			{
				Bootstrap.Q();
				RetryLimit = 3;
				MaxDepth = 10;
				QueueBatchSize = 50;
				MemoryThresholdBytes = 2000000;
				// ApplyParsingLimit resets any saved parsing value above this one to 1.
				ConnectionLimit = 10;
				TimeoutMs = 150000;
			}
		}
	}
}

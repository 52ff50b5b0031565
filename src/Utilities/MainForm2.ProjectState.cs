/*
 * Keeps this form, its crawl components and the saved settings in step with the application and
 * project state. ApplyState is the central path: holding SyncRoot, it takes a project context,
 * makes sure a parser and a downloader exist, drives them according to the project's currentState,
 * and then passes the result to the logger, preferences, toolbar, status label and tray text.
 * ApplyViewOptions and ApplyState read the AppState object, which SetApplicationContext sets.
 * ApplyProxySettings saves the application context to a file and then writes it to the registry,
 * even when the save fails.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using Velrinia.WebSpider;

using ApplicationContext = Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext;

namespace Utilities
{
	internal sealed partial class MainForm2 : Form, IWindowHost, IPageHost, ISynchronizeInvoke, ElementSource, IWin32Window, IDisposableHost
	{
		/// <summary>
		/// The inner catch turns a failed save into a message dialog, so the exception does not
		/// reach the caller. The outer finally then runs the registry write whether or not the save
		/// succeeded.
		/// </summary>
		public void ApplyProxySettings(ApplicationContext appContext)
		{
			try
			{
				try
				{
					// The authentication call runs only when the proxy is enabled and an
					// authentication object exists. A disabled proxy skips this step but is still
					// saved below.
					if (appContext.proxyServerOptions.proxyServerEnabled)
					{
						// Load the authentication credential information.
						if (appContext.proxyServerOptions.authentication != null)
						{
							appContext.proxyServerOptions.authentication.s();
						}
					}

					// The target name joins the app data folder, the separator and the application
					// title. Version, product version and display name are passed along with the
					// context.
					ConstraintBuilder.SaveObject(
						string.Concat(GetAppDataFolder(), PathConstants.Separator, ApplicationContext.AppConstants.ApplicationTitle),
						appContext,
						GetVersion(),
						this.ProductVersion,
						GetDisplayName());
				}
				catch (Exception e)
				{
					// The dialog text is a decoded prefix followed by the exception message.
					MessageDialog.ShowSimpleDialog(null,
						ExpressionHelpers.GetSystemIcon('\u0382', 1002),
						AppFolderName,
						StringDecoder.DecodeString(1133277831, 6L, 6, 0L) + e.Message,
						null);
				}
			}
			finally
			{
				appContext.SaveToRegistry(LocalMachineKey);
			}
		}

		/// <summary>
		/// Does nothing until SetApplicationContext has stored a context. The saved position and
		/// size are applied before the saved window state.
		/// </summary>
		public void ApplyViewOptions()
		{
			if (AppState == null)
			{
				return;
			}

			this.Location = AppState.windowPosition;
			this.ClientSize = AppState.windowSize;
			this.WindowState = AppState.windowState;

			Components.Connector.Visible = AppState.viewOptions.toolbarVisible;
			NavigationTree.Visible = AppState.viewOptions.linkStructureTreeVisible;
			Components.ContentPanel.Visible = AppState.viewOptions.contentPanelVisible;
			Components.StatusBar.Visible = AppState.viewOptions.statusBarVisible;

			ApplyTrayState(AppState.viewOptions.minimizedToSystemTray, false);

			// Uses the same proxy-enabled and non-null guard as ApplyProxySettings before the
			// authentication call.
			if (AppState.proxyServerOptions.proxyServerEnabled)
			{
				if (AppState.proxyServerOptions.authentication != null)
				{
					AppState.proxyServerOptions.authentication.j();
				}
			}
		}

		public void SetStatusText(string message)
		{
			Components.ConnectionStatusLabel.Text = message;
		}

		private void SetStatusLabel(String str)
		{
			PaddingLabel.Text = BuildStatusText(str);
		}

		private String BuildStatusText(String str)
		{
			if (Finished)
			{
				Components.TimeLabel.Visible = true;
				return CopyrightText;
			}

			return ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 7, 14L, 296618192) + str;
		}

		private void ResetStatus()
		{
			SetStatusText(StringDecoder3.DecodeString(3, 1820856611, null));
		}

		/// <summary>
		/// Stores the reference itself; ApplyViewOptions, ApplyState and GetApplicationContext all
		/// read this same object.
		/// </summary>
		public void SetApplicationContext(ApplicationContext appContext)
		{
			AppState = appContext;
		}

		public ProjectContext GetProjectContext()
		{
			return projectContext;
		}

		public ApplicationContext GetApplicationContext()
		{
			return AppState;
		}

		/// <summary>
		/// Returns whatever ApplyState last placed in Components.Router, which is null after a
		/// project is closed.
		/// </summary>
		public ParsingCoordinator GetHostBinding()
		{
			return Components.Router;
		}

		public DownloadManager GetContentBinding()
		{
			return Components.Watcher;
		}

		/// <summary>
		/// Each step is skipped when its component is null, so this can run after ApplyState has
		/// cleared Router and Watcher. ApplyState calls it when closing a project and in states 5
		/// and 6.
		/// </summary>
		public void ReleaseBindings()
		{
			if (Components.Router != null)
			{
				Components.Router.SetState(ParsingCoordinator.ParserState.Paused);
			}

			if (Components.Watcher != null)
			{
				Components.Watcher.Execute(DownloadManager.ManagerState.b);
			}

			if (Components.Logger != null)
			{
				Components.Logger.StopPresenter();
				Components.Logger.ResetView();
			}
		}

		/// <summary>
		/// Returns true at the first main job whose tree node has children, after calling A(true)
		/// on the preferences. For example, if the second of three jobs has a node with two
		/// children, the third is never examined. With no such job, the result of preferences.E()
		/// is returned.
		/// </summary>
		private bool ValidateJobs(ProjectContext projectContext)
		{
			JobType[] jobs = projectContext.mainJobAdapter.N() as JobType[];

			for (int i = 0; i < jobs.Length; i++)
			{
				JobType job = jobs[i];
				if (job.treeNode != null)
				{
					if (job.treeNode.Nodes.Count > 0)
					{
						projectContext.preferences.A(true);
						return true;
					}
				}
			}

			return projectContext.preferences.E();
		}

		/// <summary>
		/// Components.IsClosing is also overwritten by ApplyState with the ValidateJobs result.
		/// </summary>
		public void SetDirty(bool dirty)
		{
			Components.IsClosing = dirty;
		}

		public ArgumentParser GetPageState()
		{
			return Crawler;
		}

		public void SetCurrentPage(ArgumentParser page)
		{
			Crawler = page;
		}

		/// <summary>
		/// Returns false when the logger or its presenter is missing.
		/// </summary>
		public bool HasActiveDownload()
		{
			if (Components.Logger != null)
			{
				if (Components.Logger.GetPresenter() != null)
				{
					return Components.Logger.GetPresenter().IsRunning();
				}
			}

			return false;
		}

		/// <summary>
		/// The whole body runs inside Monitor.Enter/Exit on SyncRoot with a finally block, so the
		/// lock is released even if a step throws. When parser or downloader is null, a new one
		/// bound to this form is created.
		/// </summary>
		public void ApplyState(ProjectContext projectContext, ParsingCoordinator parser, DownloadManager downloader)
		{
			Monitor.Enter(SyncRoot);
			try
			{

			object statusText = null;

			// Closing: the bindings are released and cleared, and SelectedIndex becomes -1. The
			// parser and downloader arguments are not cleared and still reach the refresh calls at
			// the end.
			if (projectContext == null)
			{
				ReleaseBindings();
				this.projectContext = null;
				Components.Router = null;
				Components.Watcher = null;
				NavigationTree.Nodes.Clear();

				statusText = StringTables2.Defaults.DefaultName;
				SelectedIndex = -1;
			}
			else
			{
				this.projectContext = projectContext;
				Components.IsClosing = ValidateJobs(projectContext);

				// ApplyProjectMode runs only when the form is busy and the caller supplied neither
				// component, before replacements are created.
				if (isBusy && parser == null && downloader == null)
				{
					ApplyProjectMode();
				}

				if (parser == null)
				{
					parser = new ParsingCoordinator(this);
				}

				if (downloader == null)
				{
					downloader = new DownloadManager(this);
				}

				Components.Router = parser;
				Components.Watcher = downloader;

				short state = projectContext.currentState;
				bool downloadActive = false;

				// Only states 0 and 2 look at the queues: a queue with pending jobs clears its
				// status flag. Only these states read the presenter's running flag; for every
				// other state downloadActive stays false.
				if (state == 0 || state == 2)
				{
					if (this.projectContext.pendingParsingJobQueue.N() > 0)
					{
						this.projectContext.parsingStatus = false;
					}

					if (this.projectContext.pendingDownloadJobQueue.N() > 0)
					{
						this.projectContext.downloadStatus = false;
					}

					downloadActive = Components.Logger.GetPresenter().IsRunning();
				}

				// While a download is running, no state transition happens and SelectedIndex is
				// left unchanged. The refresh calls after this block still run, with a null status
				// text.
				if (!downloadActive)
				{
					// States 4, 5, 7 and 8 fall in both groups, so they get Closed/e and then
					// Completed/L. State -1 gets neither.
					if (state == 1 || state == 3 || state == 6 || state == 4 || state == 5 || state == 7 || state == 8)
					{
						Components.Router.SetState(ParsingCoordinator.ParserState.Closed);
						Components.Watcher.Execute(DownloadManager.ManagerState.e);
					}

					if (state == 0 || state == 2 || state == 4 || state == 5 || state == 7 || state == 8)
					{
						Components.Router.SetState(ParsingCoordinator.ParserState.Completed);
						Components.Watcher.Execute(DownloadManager.ManagerState.L);
					}

					// In trial mode a start (state 0 or 2) runs only while ConfirmClose finds the
					// project under the trial limits; past them it has stopped the project.
					if (!isBusy || (state != 0 && state != 2) || !ConfirmClose())
					{
						// The switch reads currentState again rather than the local copy. The
						// branches for states 0, 2, 5, 6, 7 and 8 mark the project as modified.
						switch (projectContext.currentState)
						{
							case -1:
								statusText = StringTables2.StringTable.NameOne;
								break;

							case 0:
								parser.SetState(ParsingCoordinator.ParserState.Idle);
								downloader.Execute(DownloadManager.ManagerState.q);
								projectContext.isModified = true;
								statusText = StringTables2.StringTable.NameTwo;
								break;

							case 1:
								parser.SetState(ParsingCoordinator.ParserState.Starting);
								downloader.Execute(DownloadManager.ManagerState.i);
								statusText = StringTables2.StringTable.NameThree;
								break;

							case 2:
								parser.SetState(ParsingCoordinator.ParserState.Running);
								downloader.Execute(DownloadManager.ManagerState.f);
								// As in states 7 and 8, the crawlers and downloaders then run again.
								parser.SetState(ParsingCoordinator.ParserState.Idle);
								downloader.Execute(DownloadManager.ManagerState.q);
								projectContext.isModified = true;
								// States 2, 5, 7 and 8 are reset to 0 after their action, so
								// the next call treats the project as state 0; SelectedIndex then
								// shows 0 too.
								projectContext.currentState = 0;
								statusText = StringTables2.StringTable.NameTwo;
								break;

							case 3:
								parser.SetState(ParsingCoordinator.ParserState.Paused);
								downloader.Execute(DownloadManager.ManagerState.b);
								statusText = StringTables2.StringTable.NameFour;
								break;

							case 4:
								parser.SetState(ParsingCoordinator.ParserState.Paused);
								downloader.Execute(DownloadManager.ManagerState.b);
								statusText = StringTables2.StringTable.NameFive;
								break;

							// The job tree is cleared after the bindings are released. Then the
							// parser is set to Stopping and the downloader is given A.
							case 5:
								ReleaseBindings();
								GetJobTree().Nodes.Clear();
								parser.SetState(ParsingCoordinator.ParserState.Stopping);
								downloader.Execute(DownloadManager.ManagerState.A);
								projectContext.isModified = true;
								projectContext.currentState = 0;
								statusText = StringTables2.StringTable.NameTwo;
								break;

							case 6:
								ReleaseBindings();
								// The current main job is deleted before parsing resumes.
								DeleteJob(projectContext.GetCurrentJob());
								parser.SetState(ParsingCoordinator.ParserState.Resuming);
								downloader.Execute(DownloadManager.ManagerState.M);
								projectContext.isModified = true;
								// A completed project stays in state 6, where only Start is offered.
								projectContext.currentState = 6;
								statusText = StringTables2.StringTable.NameTwo;
								break;

							// The running flag is read before any job is handled. Example: with no
							// current job and a next job waiting, that job is handled, Paused/b
							// and Y are applied, and then Idle/q leaves the project in state 0.
							case 7:
							{
								bool running = !projectContext.IsInTerminalState();

								// With no current job, the next job is handled and the suspended
								// parsing and download job lists are passed to Y; otherwise
								// parsing starts first if the project is in a terminal state.
								if (projectContext.GetCurrentJob() == null)
								{
									JobType nextJob = projectContext.GetNextJob();
									if (nextJob != null)
									{
										HandleJob(nextJob, true);
									}

									parser.SetState(ParsingCoordinator.ParserState.Paused);
									downloader.Execute(DownloadManager.ManagerState.b);
									projectContext.suspendedParsingJobs.Y();
									projectContext.suspendedDownloadJobs.Y();
								}
								else
								{
									if (!running)
									{
										parser.SetState(ParsingCoordinator.ParserState.Starting);
										downloader.Execute(DownloadManager.ManagerState.i);
									}

									HandleJob(projectContext.GetCurrentJob(), true);
									Components.Router.SetState(ParsingCoordinator.ParserState.Completed);
									Components.Watcher.Execute(DownloadManager.ManagerState.L);
								}

								parser.SetState(ParsingCoordinator.ParserState.Idle);
								downloader.Execute(DownloadManager.ManagerState.q);
								projectContext.isModified = true;
								projectContext.currentState = 0;
								statusText = StringTables2.StringTable.NameTwo;
								break;
							}

							// With no jobs, Paused/b and Y are applied. Otherwise every main job
							// is handled in array order, after Starting/i if the project is in a
							// terminal state. Components.Router and Watcher are the same objects
							// as parser and downloader here, set earlier.
							case 8:
							{
								bool running = !projectContext.IsInTerminalState();
								JobType[] jobs = projectContext.mainJobAdapter.N() as JobType[];

								if (jobs == null || jobs.Length < 1)
								{
									parser.SetState(ParsingCoordinator.ParserState.Paused);
									downloader.Execute(DownloadManager.ManagerState.b);
									projectContext.suspendedParsingJobs.Y();
									projectContext.suspendedDownloadJobs.Y();
								}
								else
								{
									if (!running)
									{
										parser.SetState(ParsingCoordinator.ParserState.Starting);
										downloader.Execute(DownloadManager.ManagerState.i);
									}

									for (int i = 0; i < jobs.Length; i++)
									{
										HandleJob(jobs[i], true);
									}

									Components.Router.SetState(ParsingCoordinator.ParserState.Completed);
									Components.Watcher.Execute(DownloadManager.ManagerState.L);
								}

								parser.SetState(ParsingCoordinator.ParserState.Idle);
								downloader.Execute(DownloadManager.ManagerState.q);
								projectContext.isModified = true;
								projectContext.currentState = 0;
								statusText = StringTables2.StringTable.NameTwo;
								break;
							}

							// Any other value leaves statusText null, and SelectedIndex takes that
							// value.
							default:
								break;
						}

						// After the switch this gives 0 for states 2, 5, 7 and 8, 6 for state 6,
						// and -1 for state -1.
						SelectedIndex = projectContext.currentState;
					}
				}
			}

			// These refresh calls run on every path, including the close path and the
			// skipped-switch path. statusText may be null there.
			UpdateTitle(projectContext == null ? null : projectContext.saveFilePath);
			Components.Logger.OnProjectChanged(projectContext, parser, downloader);
			Components.Preferences.Refresh(projectContext, parser, downloader);
			Components.Connector.UpdateButtonStates(projectContext, parser, downloader);
			SetStatusText(statusText as string);

			SetTitle(statusText as string);
			}
			finally
			{
				Monitor.Exit(SyncRoot);
			}
		}

		/// <summary>
		/// The export menu item and the Save As button are always switched together.
		/// </summary>
		public void SetMenuEnabled(bool enabled)
		{
			Components.Preferences.ExportMenu.Enabled = enabled;
			Components.Connector.SaveAsButton.Enabled = enabled;
		}

		/// <summary>
		/// The window caption shows the project file name before the product name, or the product
		/// name alone when no saved project is open.
		/// </summary>
		public void UpdateTitle(string path)
		{
			// For example, a path of "jobs\site.wsp" gives "site.wsp - " followed by the project
			// name.
			this.Text = path == null ? GetProjectName() : string.Concat(System.IO.Path.GetFileName(path), " - ", GetProjectName());
		}

		/// <summary>
		/// The tooltip is the version tag, then a string from the CharMap lookup, then the title. A
		/// null title adds nothing, because string.Concat treats null as empty.
		/// </summary>
		public void SetTitle(string title)
		{
			Components.TrayIcon.Text = string.Concat(
				BuildVersionTag(),
				CharMap.TypeNameLookup.h(4, typeof(MethodHandler), null, 2095204546),
				title);
		}
	}
}

/*
 * Runs a host window's project lifecycle. It routes menu and toolbar clicks to project actions,
 * loads a project file and rebuilds its job tree, writes the project back to disk, and saves
 * window state on exit. The link tree travels between load and save as a list of levels.
 * BuildLinkTree flattens the host's job tree into project.pendingUnits before serialization, and
 * PopulateTree rebuilds nodes from linkStructureTreeSave or pendingUnits after loading.
 * Authentication objects are encrypted inside BuildLinkTree just before writing and decrypted
 * after a load or a successful save. Most entry points first go through PromptSaveChanges and stop
 * on Cancel, and all shared state is reached through the host kept in hostHolder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities {
	
	
	public class MainForm : BaseForm {
		
		public static readonly string WarningTitle = ExtensionHelpers.MenuHeaderSource(387219181, 14, 8);
		
		public static readonly string ProductTitle = ExtensionHelpers.MenuHeaderSource(387219110, 16, 1);
		
		public static readonly string ErrorTitle = ExtensionHelpers.MenuHeaderSource(387217748, 27, 4);
		
		/// <summary>
		/// Set once in the constructor as a looked-up label followed by the project name;
		/// OpenProjectFile shows it when loading throws.
		/// </summary>
		public readonly string errorCaption;
		
		/// <summary>
		/// Application data folder plus a decoded suffix; both file dialogs create this directory
		/// before pointing at it.
		/// </summary>
		public static readonly string DefaultDirectory = MainForm2.GetAppDataFolder() + StringDecoder.DecodeString(1133278506, 0L, 2, 7L);
		
		/// <summary>
		/// Every instance method reaches the host through hostHolder.model, so it must be set (the
		/// constructor does this) before any handler runs.
		/// </summary>
		private DelimiterSettingsDialog.ModelHolder hostHolder = new DelimiterSettingsDialog.ModelHolder();
		
		public MainForm(ProjectHost2 host) {
			this.hostHolder.model = host;
			this.errorCaption = CollectionCloner.MenuLabelLookup(7, 17, 425939171, null) + host.GetProjectName();
		}
		
		/// <summary>
		/// Joins six parts, two of them the host's description, with PreferencePage.JoinLines; the
		/// open and save dialogs use the result as their Filter string.
		/// </summary>
		public static string BuildMessage(ProjectHost2 host) {
			return PreferencePage.JoinLines(new string[] {
						ExecAction.MenuLabelSource(0, null, 531697597, 6),
						host.GetProjectName(),
						ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 6, 7L, 296620023),
						host.GetDescription(),
						StringDecoder3.MenuTextSource(3, 1820859111, null),
						host.GetDescription()}, 537, 'Ɋ');
		}
		
		public override void HandleClick(object sender, System.EventArgs e) {
			HandleMenuClick(sender, e);
		}
		
		/// <summary>
		/// Matches the sender by reference, first against items of the MainMenuBar cast from
		/// GetProjectState, then against buttons of the ToolbarForm cast from GetTaskQueue. The
		/// first match runs its action and returns, and a sender matching nothing does nothing.
		/// </summary>
		public void HandleMenuClick(object sender, System.EventArgs e) {
			MainMenuBar menu = (MainMenuBar)hostHolder.model.GetProjectState();
			ToolbarForm toolbar = (ToolbarForm)(object)hostHolder.model.GetTaskQueue();
			
			if ((sender == menu.NewMenu)) {
				this.OpenHelpLink();
				return;
			}
			if ((sender == menu.OpenMenu) || (sender == toolbar.NewButton)) {
				this.RequestExit();
				return;
			}
			if ((sender == menu.SaveMenu) || (sender == toolbar.OpenButton)) {
				this.ShowOpenDialog();
				return;
			}
			if ((sender == menu.CloseMenu) || (sender == toolbar.SaveButton)) {
				this.ExitApplication(true);
				return;
			}
			if ((sender == menu.ExportMenu) || (sender == toolbar.SaveAsButton)) {
				this.HasUnsavedChanges();
				return;
			}
			if ((sender == menu.PrintMenu) || (sender == toolbar.PrintButton)) {
				// Print menu and print button both hand the host's project context and binding to
				// SaveProject, which delegates to host.InitializeProject.
				SaveProject(((HostBase)hostHolder.model).GetProjectContext(), ((HostBase)hostHolder.model).GetHostBinding(), hostHolder.model);
				return;
			}
			if ((sender == menu.HelpContentsMenu)) {
				// The four help menu items map in order to recent-project slots 0 through 3.
				this.OpenRecentProject(0);
				return;
			}
			if ((sender == menu.HelpIndexMenu)) {
				this.OpenRecentProject(1);
				return;
			}
			if ((sender == menu.HelpSearchMenu)) {
				this.OpenRecentProject(2);
				return;
			}
			if ((sender == menu.HelpTopicsMenu)) {
				this.OpenRecentProject(3);
				return;
			}
			if ((sender == menu.EditMenu)) {
				// EditMenu is the last case, so it needs no return; SaveWindowStateAndExit may end
				// the application.
				SaveWindowStateAndExit(hostHolder.model);
			}
		}
		
		public void OpenHelpLink() {
			System.Diagnostics.Process.Start(PropertyStore.GetExecutablePath('\u0004', 82));
		}
		
		public void J() {
			this.ShowOpenDialog();
		}
		
		public void G() {
			this.OpenHelpLink();
		}
		
		public DialogResult PromptSaveChanges() {
			return this.ShowSavePrompt(false);
		}
		
		/// <summary>
		/// Returns No without showing anything when the host has no project or the project is
		/// unmodified, so callers carry on without asking. Otherwise confirm picks
		/// ShowSaveConfirmation and false picks ShowSaveChangesDialog; PromptSaveChanges always
		/// passes false.
		/// </summary>
		public DialogResult ShowSavePrompt(bool confirm) {
			if (!hostHolder.model.HasProject()) {
				return DialogResult.No;
			}
			if (!((HostBase)hostHolder.model).GetProjectContext().isModified) {
				return DialogResult.No;
			}
			if (confirm) {
				return ShowSaveConfirmation(hostHolder.model);
			}
			return ShowSaveChangesDialog(hostHolder.model);
		}
		
		/// <summary>
		/// Closes the current project in the host. With prompt set, Yes calls HasUnsavedChanges and
		/// ignores its result, Cancel returns false and leaves the project open, and any other
		/// answer goes on. It then sets status text, applies a null state and sends the output view
		/// home.
		/// </summary>
		public bool ExitApplication(bool prompt) {
			if (prompt) {
				DialogResult result = this.PromptSaveChanges();
				if ((result == DialogResult.Yes)) {
					this.HasUnsavedChanges();
				}
				else {
					if ((result == DialogResult.Cancel)) {
						return false;
					}
				}
			}
			hostHolder.model.SetStatusText(StringTables2.StringTable.NameTwelve);
			((IDesignerContext)hostHolder.model).ApplyState(null, null, null);
			hostHolder.model.GetOutput().NavigateHome();
			// Forces a full collection and waits for finalizers, so objects released by
			// ApplyState(null, ...) are reclaimed before the method returns.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			return true;
		}
		
		/// <summary>
		/// Asks about unsaved changes first, then reads the recent entry at index and releases host
		/// bindings before opening it. A null path makes OpenProjectFile return false.
		/// </summary>
		public void OpenRecentProject(int index) {
			DialogResult result = this.PromptSaveChanges();
			if ((result == DialogResult.Yes)) {
				this.HasUnsavedChanges();
			}
			else {
				if ((result == DialogResult.Cancel)) {
					return;
				}
			}
			string projectPath = hostHolder.model.GetApplicationContext().GetRecentProject(index);
			hostHolder.model.ReleaseBindings();
			this.OpenProjectFile(projectPath);
		}
		
		public bool LoadFile(string projectPath, bool prompt) {
			return this.TryLoadFile(projectPath, prompt, null, false);
		}
		
		/// <summary>
		/// With prompt set, Cancel returns false before anything is loaded. After a successful load
		/// the tab is selected and the save directory is appended to the output.
		/// </summary>
		public bool TryLoadFile(string projectPath, bool prompt, string openedAction, bool keepPage) {
			if (prompt) {
				DialogResult result = this.PromptSaveChanges();
				if ((result == DialogResult.Yes)) {
					this.HasUnsavedChanges();
				}
				else {
					if ((result == DialogResult.Cancel)) {
						return false;
					}
				}
			}
			bool loaded = this.OpenProjectFile(projectPath, openedAction, keepPage);
			if (loaded) {
				hostHolder.model.SelectTab();
				hostHolder.model.AppendOutput(((HostBase)hostHolder.model).GetProjectContext().preferences.savePreference.GetSaveDirectory());
			}
			return loaded;
		}
		
		/// <summary>
		/// Asks about unsaved changes before showing the dialog, so the later LoadFile call passes
		/// prompt false and does not ask a second time.
		/// </summary>
		public void ShowOpenDialog() {
			DialogResult result = this.PromptSaveChanges();
			if ((result == DialogResult.Yes)) {
				this.HasUnsavedChanges();
			}
			else {
				if ((result == DialogResult.Cancel)) {
					return;
				}
			}
			
			OpenFileDialog dialog = new OpenFileDialog();
			ControlFinder.DialogOptions.Apply<FileDialog>(dialog, true, 'Ɇ', 557);
			UrlFetcher.ApplyDialogOptions<FileDialog>(dialog, true, 377, 321);
			StringConcatenator.ApplyDialogFlag<FileDialog>(dialog, true, 'ß', 196);
			dialog.DefaultExt = hostHolder.model.GetDescription();
			dialog.Filter = BuildMessage(hostHolder.model);
			// FilterIndex is 1-based, so 2 selects the second description/pattern pair in the
			// Filter built by BuildMessage.
			dialog.FilterIndex = 2;
			string initialDirectory = DefaultDirectory;
			// Directory.CreateDirectory does nothing when the folder exists, so the dialog always
			// starts in an existing folder.
			Directory.CreateDirectory(initialDirectory);
			dialog.InitialDirectory = initialDirectory;
			dialog.Title = ExtensionHelpers.MenuHeaderSource(387219153, 6, 5);
			if ((dialog.ShowDialog() == DialogResult.OK)) {
				this.LoadFile(dialog.FileName, false);
			}
		}
		
		/// <summary>
		/// Null project is ignored. Each of the two authentication objects is encrypted only when
		/// it is not already, so repeated calls are harmless. preferences.privacyPreference is
		/// dereferenced without a check.
		/// </summary>
		private static void EncryptAuthentication(ProjectContext project) {
			if ((project == null)) {
				return;
			}
			if ((project.webAuthentication != null)) {
				if (!project.webAuthentication.IsEncryptedState()) {
					project.webAuthentication.Encrypt();
				}
			}
			if ((project.preferences.privacyPreference.projectAuthentication != null)) {
				if (!project.preferences.privacyPreference.projectAuthentication.IsEncryptedState()) {
					project.preferences.privacyPreference.projectAuthentication.Encrypt();
				}
			}
		}
		
		/// <summary>
		/// Mirror of EncryptAuthentication: each object is decrypted only while it reports an
		/// encrypted state.
		/// </summary>
		private static void DecryptAuthentication(ProjectContext project) {
			if ((project == null)) {
				return;
			}
			if ((project.webAuthentication != null)) {
				if (project.webAuthentication.IsEncryptedState()) {
					project.webAuthentication.Decrypt();
				}
			}
			if ((project.preferences.privacyPreference.projectAuthentication != null)) {
				if (project.preferences.privacyPreference.projectAuthentication.IsEncryptedState()) {
					project.preferences.privacyPreference.projectAuthentication.Decrypt();
				}
			}
		}
		
		/// <summary>
		/// A project with no authentication passes at once. Otherwise a login dialog owned by the
		/// host must return OK, and any other result makes OpenProjectFile stop with a failure
		/// status.
		/// </summary>
		protected bool ShowAuthenticationDialog(ProjectContext project) {
			Authentication authentication = project.preferences.privacyPreference.projectAuthentication;
			if ((authentication == null)) {
				return true;
			}
			
			LoginForm2 loginForm = new LoginForm2(authentication);
			if ((loginForm.ShowDialog(hostHolder.model) == DialogResult.OK)) {
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Each level is a list of LinkStructureTreeSavedObject. Level 0 items become top nodes,
		/// and each later item's parentIndex points into the level before it. Levels come from
		/// linkStructureTreeSave when it has entries, otherwise from pendingUnits (each element's
		/// Items). Example: levels [[A,B],[C with parentIndex 1]] put A and B at the top and C
		/// under B.
		/// </summary>
		protected void PopulateTree(ProjectContext project) {
			
			DecryptAuthentication(project);
			IList levels = null;
			if (((project.linkStructureTreeSave != null) 
						&& (project.linkStructureTreeSave.Count != 0))) {
				levels = project.linkStructureTreeSave;
			}
			else {
				levels = project.pendingUnits;
			}
			
			if (((levels != null) 
						&& (levels.Count > 0))) {
				TreeNodeCollection linkStructRootNodes = hostHolder.model.GetJobTree().Nodes;
				linkStructRootNodes.Clear();
				// When IsDownloadFilesAtKnownAddresses is true, a root node for
				// DownloadPanel.DefaultUrl holds every top-level item. Only then do top-level
				// nodes get an image from GetUrlHash; otherwise they use image 0.
				bool hasRootNode = project.IsDownloadFilesAtKnownAddresses();
				if (hasRootNode) {
					string rootUrl = DownloadPanel.DefaultUrl;
					TreeNode rootNode = new TreeNode(rootUrl);
					JobType rootJob = project.mainJobAdapter.GetJob(rootUrl);
					rootJob.treeNode = rootNode;
					rootNode.Tag = rootJob;
					linkStructRootNodes.Add(rootNode);
					linkStructRootNodes = rootNode.Nodes;
				}
				
				bool hasSavedTreeNodes = ((project.linkStructureTreeSave != null) 
							&& (project.linkStructureTreeSave.Count > 0));
				// Uses the same source choice as levels above, so level 0 and later levels always
				// come from one list.
				IList firstLevel = hasSavedTreeNodes ? (IList)project.linkStructureTreeSave[0] : (IList)project.pendingUnits[0].Items;
				foreach (LinkStructureTreeSavedObject savedItem in firstLevel) {
					JobType job = (savedItem.job != null) ? savedItem.job : project.ResolveJob(savedItem.jLoc);
					int imageIndex;
					if (hasRootNode) {
						imageIndex = hostHolder.model.GetUrlHash(job);
					}
					
					else {
						imageIndex = 0;
					}
					
					TreeNode savedNodeItem = new TreeNode(job.url, imageIndex, imageIndex);
					savedNodeItem.Tag = job;
					job.treeNode = savedNodeItem;
					linkStructRootNodes.Add(savedNodeItem);
				}
				
				int cntr;
				// Levels are built in order from 1 up. The parent item's job must already have its
				// treeNode set by the previous level, or parentJob.treeNode would be null.
				for (cntr = 1; (cntr < levels.Count); cntr = (cntr + 1)) {
					IList levelItems = hasSavedTreeNodes ? (IList)project.linkStructureTreeSave[cntr] : (IList)project.pendingUnits[cntr].Items;
					IList parentItems = hasSavedTreeNodes ? (IList)project.linkStructureTreeSave[cntr - 1] : (IList)project.pendingUnits[cntr - 1].Items;
					foreach (LinkStructureTreeSavedObject savedItem in levelItems) {
						JobType job = (savedItem.job != null) ? savedItem.job : project.ResolveJob(savedItem.jLoc);
						int imageIndex = hostHolder.model.GetUrlHash(job);
						TreeNode savedNodeItem = new TreeNode(job.url, imageIndex, imageIndex);
						savedNodeItem.Tag = job;
						job.treeNode = savedNodeItem;
						
						// parentIndex is a position in the previous level's list, not a node index
						// in the tree.
						LinkStructureTreeSavedObject parentItem = (LinkStructureTreeSavedObject)parentItems[savedItem.parentIndex];
						JobType parentJob = (parentItem.job != null) ? parentItem.job : project.ResolveJob(parentItem.jLoc);
						parentJob.treeNode.Nodes.Add(savedNodeItem);
					}
				}
				
				// Both transfer lists are cleared and dropped once the tree is built, so the tree
				// nodes hold the only copy until the next save flattens them again.
				if ((project.linkStructureTreeSave != null)) {
					project.linkStructureTreeSave.Clear();
					project.linkStructureTreeSave = null;
				}
				if ((project.pendingUnits != null)) {
					project.pendingUnits.Clear();
					project.pendingUnits = null;
				}
			}
			
			// Runs even when there were no levels, so loaded save and temp directories always get
			// a trailing separator.
			project.preferences.savePreference.saveDirectory = ConfigPanel.EnsureTrailingSlash(project.preferences.savePreference.saveDirectory);
			project.preferences.savePreference.tmpDirectory = ConfigPanel.EnsureTrailingSlash(project.preferences.savePreference.tmpDirectory);
		}
		
		/// <summary>
		/// Reads a version field from the file through ConstraintBuilder.ThirdField and returns
		/// true only when it is newer than MainForm2.AppVersion. Any exception gives false, with
		/// projectVersion left empty if the read itself failed.
		/// </summary>
		internal static bool TryGetFullPath(string projectPath, out string projectVersion) {
			projectVersion = string.Empty;
			try {
				projectVersion = ConstraintBuilder.ThirdField(projectPath);
				return (MainForm2.CompareVersions(projectVersion, MainForm2.AppVersion) > 0);
			}
			
			catch {
				return false;
			}
		}
		
		/// <summary>
		/// Parses the text before the first dot: "3.2.1" gives 3. No dot, or a dot at index 0,
		/// gives -1. A non-numeric prefix such as "x.1" gives 0, because int.TryParse sets its
		/// output to 0 on failure.
		/// </summary>
		internal static int ParseMajorVersion(string version) {
			int dotIndex = version.IndexOf('.');
			int majorVersion = -1;
			if ((dotIndex > 0)) {
				int.TryParse(version.Substring(0, dotIndex), out majorVersion);
			}
			return majorVersion;
		}
		
		/// <summary>
		/// Compares the major number of the file's second field with the major number of the
		/// application's version text. It returns true only when the file's is larger, and any
		/// exception gives false.
		/// </summary>
		internal static bool TryParseVersion(string projectPath, out int majorVersion) {
			majorVersion = -1;
			try {
				majorVersion = ParseMajorVersion(ConstraintBuilder.SecondField(projectPath));
				return (ParseMajorVersion(ComponentCollection.GetVersionText(316, 257)) < majorVersion);
			}
			
			catch {
				return false;
			}
		}
		
		/// <summary>
		/// Passed to LoadObject as its PageHandler. Each of the two version checks may show a
		/// warning, Cancel on either returns false, and otherwise the result is true.
		/// </summary>
		internal bool CheckVersion(string projectPath) {
			string projectVersion = string.Empty;
			if (TryGetFullPath(projectPath, out projectVersion)) {
				string message = PreferencePage.JoinLines(new string[] {
							ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 15, 10L, 296620003),
							projectVersion,
							StringCodec.ResolveString(0, '|', 1527787056),
							MainForm2.AppFolderName,
							StringCodec.ResolveString(0, '¢', 1527787240)}, 618, 'ȹ');
				if ((MessageDialog.ShowMessage(hostHolder.model, ExpressionHelpers.GetSystemIcon('n', 7), MainForm2.BuildVersionTag(), message, null, ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371571, 8L)) 
							== DialogResult.Cancel)) {
					return false;
				}
			}
			
			int majorVersion = -1;
			if (TryParseVersion(projectPath, out majorVersion)) {
				string message = PreferencePage.JoinLines(new string[] {
							ExecAction.MenuLabelSource(7, null, 531697579, 7),
							majorVersion.ToString(),
							ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 14, 14L, 296619068),
							MainForm2.AppFolderName,
							ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 7, 0L, 296619044)}, 390, 'Ǖ');
				if ((MessageDialog.ShowMessage(hostHolder.model, ExpressionHelpers.GetSystemIcon('ς', 939), MainForm2.BuildVersionTag(), message, null, ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371568, 13L)) 
							== DialogResult.Cancel)) {
					return false;
				}
			}
			
			return true;
		}
		
		private bool OpenProjectFile(string projectPath) {
			return this.OpenProjectFile(projectPath, null, false);
		}
		
		/// <summary>
		/// Order matters. The current project is closed without a prompt before the new file is
		/// read, so a later failure leaves no project open. The new project then goes through
		/// version checks, authentication, tree rebuild, and being marked clean with its path
		/// recorded.
		/// </summary>
		private bool OpenProjectFile(string projectPath, string openedAction, bool keepPage) {
			if ((projectPath == null)) {
				return false;
			}
			
			try {
				this.ExitApplication(false);
				hostHolder.model.SetStatusText(StringTables2.StringTable.NameTen);
				ProjectContext currentProject = (ProjectContext)ConstraintBuilder.LoadObject<ProjectContext>(projectPath, hostHolder.model.GetVersion(), hostHolder.model.GetTitleText(), hostHolder.model.GetDisplayName(), true, true, new ConstraintBuilder.PageHandler(this.CheckVersion));
				if ((currentProject == null)) {
					return false;
				}
				
				if (!this.ShowAuthenticationDialog(currentProject)) {
					hostHolder.model.SetStatusText(StringTables2.StringTable.NameFourteen);
					return false;
				}
				
				this.PopulateTree(currentProject);
				// Cleared after PopulateTree, because rebuilding the tree and normalizing
				// directories changes the project object.
				currentProject.isModified = false;
				currentProject.saveFilePath = projectPath;
				if (!keepPage) {
					hostHolder.model.SetCurrentPage(null);
				}
				
				if ((openedAction != null)) {
					try {
						// An explicit openedAction overrides the auto-run setting. If parsing
						// fails, the error is shown and currentState keeps its loaded value.
						currentProject.currentState = Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.GetOpenedActionCode(Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.ParseOpenedAction(openedAction));
					}
					catch (Exception ex) {
						MessageDialog.ShowSimpleDialog(hostHolder.model, ExpressionHelpers.GetSystemIcon('χ', 943), Helpers.GetEnvironmentText('̟', '̽'), ex.Message, null);
					}
				}
				else {
					if (hostHolder.model.GetApplicationContext().generalOptions.autoRunOpenedProject) {
						currentProject.currentState = Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions.GetOpenedActionCode(hostHolder.model.GetApplicationContext().generalOptions.autoActionOptionOnProjectOpened);
					}
					else {
						// -1 marks that nothing should run automatically after opening.
						currentProject.currentState = -1;
					}
				}
				
				hostHolder.model.GetApplicationContext().AddRecentProject(projectPath);
				((IDesignerContext)hostHolder.model).ApplyState(currentProject, null, null);
				hostHolder.model.SelectTab();
				string saveDirectory = currentProject.GetPreferences().savePreference.GetSaveDirectory();
				// The save directory is created if missing before it is shown in the output.
				if (!Directory.Exists(saveDirectory)) {
					Directory.CreateDirectory(saveDirectory);
				}
				hostHolder.model.AppendOutput(saveDirectory);
			}
			
			catch (Exception) {
				// Any exception during loading ends here with a failure status and the
				// errorCaption dialog, and returns false.
				hostHolder.model.SetStatusText(StringTables2.StringTable.NameFourteen);
				MessageDialog.ShowSimpleDialog(hostHolder.model, SystemIcons.Error, hostHolder.model.GetProjectName(), this.errorCaption, null);
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Stops if the user cancels closing the current project. Otherwise it shows
		/// ProjectSettingsForm, and OK clears the host's current page.
		/// </summary>
		public void RequestExit() {
			if (!this.ExitApplication(true)) {
				return;
			}
			
			if ((new ProjectSettingsForm(hostHolder.model).ShowDialog(hostHolder.model) == DialogResult.OK)) {
				hostHolder.model.SetCurrentPage(null);
			}
		}
		
		public static bool SaveProject(ProjectContext project, ParsingCoordinator coordinator, ProjectHost2 host) {
			return host.InitializeProject(project, coordinator, host);
		}
		
		/// <summary>
		/// The dialog is prefilled with the project's current path. Cancel returns false, and the
		/// title is updated before writing, so it changes even if the save then fails.
		/// </summary>
		public static bool SaveProjectAs(ProjectContext project, ParsingCoordinator coordinator, ProjectHost2 host) {
			SaveFileDialog dialog = new SaveFileDialog();
			ControlFinder.DialogOptions.Apply<FileDialog>(dialog, true, 'Ĺ', 338);
			StringDecoder3.ApplySaveDialogFlag<SaveFileDialog>(dialog, false, '\u0087', '\u009B');
			dialog.DefaultExt = host.GetDescription();
			dialog.Filter = BuildMessage(host);
			dialog.FilterIndex = 2;
			string initialDirectory = DefaultDirectory;
			Directory.CreateDirectory(initialDirectory);
			dialog.InitialDirectory = initialDirectory;
			dialog.FileName = project.saveFilePath;
			dialog.Title = ExecAction.MenuLabelSource(12, null, 531697255, 7);
			if ((dialog.ShowDialog() != DialogResult.OK)) {
				return false;
			}
			
			host.UpdateTitle(dialog.FileName);
			return SaveProjectToFile(dialog.FileName, project, coordinator, host);
		}
		
		/// <summary>
		/// Inverse of PopulateTree: walks the host's job tree breadth-first into
		/// project.pendingUnits, one list per depth. Example: top nodes A and B, with B having
		/// children C and D, produce [[A,B],[C(1),D(1)]]. The walk ends at the first depth with no
		/// children.
		/// </summary>
		protected static void BuildLinkTree(ProjectContext project, ParsingCoordinator coordinator, ProjectHost2 host) {
			if ((project == null)) {
				return;
			}
			
			EncryptAuthentication(project);
			bool hasRootNode = project.IsDownloadFilesAtKnownAddresses();
			project.SyncQueuePreferences();
			TreeNodeCollection linkStructRootNodes = host.GetJobTree().Nodes;
			// With a root node, the saved levels start at the root's children, matching how
			// PopulateTree nests top items under the root.
			if (hasRootNode) {
				linkStructRootNodes = linkStructRootNodes[0].Nodes;
			}
			
			// An empty tree returns after encrypting and syncing queue preferences but before
			// touching pendingUnits, so any earlier content stays there.
			if ((linkStructRootNodes.Count <= 0)) {
				return;
			}
			
			List<LinkStructureTreeSavedObject> currentLevel = new List<LinkStructureTreeSavedObject>();
			int i;
			for (i = 0; (i < linkStructRootNodes.Count); i = (i + 1)) {
				JobType job = (JobType)linkStructRootNodes[i].Tag;
				currentLevel.Add(new LinkStructureTreeSavedObject(i, job));
			}
			
			if ((project.pendingUnits == null)) {
				project.pendingUnits = new List<LinkStructureTree>();
			}
			else {
				project.pendingUnits.Clear();
			}
			project.pendingUnits.Add(new LinkStructureTree(currentLevel));
			
			while (true) {
				List<LinkStructureTreeSavedObject> nextLevel = new List<LinkStructureTreeSavedObject>();
				int parentIndex;
				// Parents with no resolved job or no tree node add no children, but still occupy
				// their position, so later parentIndex values stay aligned.
				for (parentIndex = 0; (parentIndex < currentLevel.Count); parentIndex = (parentIndex + 1)) {
					JobType parentJob = project.ResolveJob(currentLevel[parentIndex].jLoc);
					if (((parentJob == null) 
								|| (parentJob.treeNode == null))) {
						continue;
					}
					foreach (TreeNode childNode in parentJob.treeNode.Nodes) {
						nextLevel.Add(new LinkStructureTreeSavedObject(parentIndex, (JobType)childNode.Tag));
					}
				}
				
				if ((nextLevel.Count == 0)) {
					return;
				}
				
				project.pendingUnits.Add(new LinkStructureTree(nextLevel));
				currentLevel = nextLevel;
			}
		}
		
		/// <summary>
		/// Moves an existing file aside to a unique name before writing and deletes that backup
		/// only after SaveObject succeeds. A project in a terminal state is switched to state 1 for
		/// the write and to state 2 afterwards. It is then marked modified again, so it still
		/// counts as unsaved.
		/// </summary>
		public static bool SaveProjectToFile(string saveFilePath, ProjectContext project, ParsingCoordinator coordinator, ProjectHost2 host) {
			if (((saveFilePath == null) 
						|| (project == null))) {
				return false;
			}
			
			Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext context = host.GetApplicationContext();
			string backupFilePath = null;
			try {
				string previousStatusText = host.GetStatusText();
				host.SetStatusText(StringTables2.StringTable.NameEleven);
				if (File.Exists(saveFilePath)) {
					backupFilePath = DownloadWorker.MakeUniqueName(saveFilePath);
					File.Move(saveFilePath, backupFilePath);
				}
				
				bool stateChanged = false;
				if (project.IsInTerminalState()) {
					project.currentState = 1;
					((IDesignerContext)host).ApplyState(project, coordinator, ((HostBase)host).GetContentBinding());
					stateChanged = true;
					host.SetStatusText(StringTables2.StringTable.NameEleven);
				}
				
				// Must run before SaveObject, since it fills pendingUnits and encrypts
				// authentication for serialization; DecryptAuthentication below restores the
				// in-memory form.
				BuildLinkTree(project, coordinator, host);
				context.AddRecentProject(saveFilePath);
				ConstraintBuilder.SaveObject<ProjectContext>(saveFilePath, project, host.GetVersion(), host.GetTitleText(), host.GetDisplayName());
				if ((backupFilePath != null)) {
					File.Delete(backupFilePath);
				}
				
				if ((project.linkStructureTreeSave != null)) {
					project.linkStructureTreeSave.Clear();
					project.linkStructureTreeSave = null;
				}
				
				project.isModified = false;
				project.saveFilePath = saveFilePath;
				DecryptAuthentication(project);
				if (stateChanged) {
					project.currentState = 2;
					((IDesignerContext)host).ApplyState(project, coordinator, ((HostBase)host).GetContentBinding());
					project.isModified = true;
				}
				
				host.SetStatusText(previousStatusText);
			}
			
			catch (Exception ex) {
				host.GetProjectState().GetOptionsView();
				string restoreErrorMessage = null;
				// On failure the partial file is deleted and the backup moved back. A failure of
				// that restore becomes the dialog's extra detail, and the status text is not
				// restored on this path.
				if ((backupFilePath != null)) {
					try {
						File.Delete(saveFilePath);
						File.Move(backupFilePath, saveFilePath);
					}
					catch (Exception restoreException) {
						restoreErrorMessage = restoreException.Message;
					}
				}
				
				MessageDialog.ShowSimpleDialog(host, SystemIcons.Error, host.GetProjectName(), ErrorTitle + ExtensionHelpers.MenuHeaderSource(387219339, 20, 3) + ex.Message, restoreErrorMessage);
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Returns the host's IsProjectRunning result.
		/// </summary>
		public bool HasUnsavedChanges() {
			return hostHolder.model.IsProjectRunning();
		}
		
		/// <summary>
		/// Writes straight to the known path when there is one and its normalized text does not
		/// match the resolved string. Otherwise it falls back to SaveProject on the host.
		/// </summary>
		public bool SaveActiveProject() {
			string saveFilePath = ((HostBase)hostHolder.model).GetProjectContext().saveFilePath;
			if (((saveFilePath != null) 
						&& !OptionsPanel.MatchesText<string, string>(NetworkUtilities.NormalizePathText<string>(saveFilePath, 864, '̲'), StringCodec.ResolveString(2, 'j', 1527787343), 470, 480))) {
				return SaveProjectToFile(saveFilePath, ((HostBase)hostHolder.model).GetProjectContext(), ((HostBase)hostHolder.model).GetHostBinding(), hostHolder.model);
			}
			
			return SaveProject(((HostBase)hostHolder.model).GetProjectContext(), ((HostBase)hostHolder.model).GetHostBinding(), hostHolder.model);
		}
		
		public static DialogResult ShowSaveConfirmation(ProjectHost2 host) {
			return MessageDialog.ShowPromptWithOption(host, null, host.GetProjectName(), ProductTitle, null, ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 8, 0L, 296619151), ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371526, 5L), true);
		}
		
		public static DialogResult ShowSaveChangesDialog(ProjectHost2 host) {
			return MessageDialog.ShowDialogWithTaskbarOption(host, null, host.GetProjectName(), ProductTitle, ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 10, 13L, 296619187), ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371529, 14L), ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371524, 12L), true, 0, true);
		}
		
		/// <summary>
		/// Asks to save a modified project unless it is in state 6 and auto-exit on completion is
		/// enabled. Yes saves through the options view, and Cancel returns false without exiting.
		/// </summary>
		public static bool SaveWindowStateAndExit(ProjectHost2 host) {
			Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext context = host.GetApplicationContext();
			ProjectContext currentProject = ((HostBase)host).GetProjectContext();
			
			if (((currentProject != null) 
						&& currentProject.isModified)) {
				bool exitsOnCompletion = ((currentProject.currentState == 6) 
							&& context.generalOptions.autoExitProgramOnCompletion);
				if (!exitsOnCompletion) {
					DialogResult result = ShowSaveConfirmation(host);
					if ((result == DialogResult.Yes)) {
						host.GetProjectState().GetOptionsView().SaveActiveProject();
					}
					else {
						if ((result == DialogResult.Cancel)) {
							return false;
						}
					}
				}
			}
			
			host.ReleaseBindings();
			// Window position, client size and state are stored only when the host is a Form,
			// before proxy settings are applied and the application exits.
			Form form = (object)host as Form;
			if ((form != null)) {
				context.windowPosition = form.Location;
				context.windowSize = form.ClientSize;
				context.windowState = form.WindowState;
			}
			
			host.ApplyProxySettings(context);
			System.Windows.Forms.Application.Exit();
			return true;
		}
	}
}

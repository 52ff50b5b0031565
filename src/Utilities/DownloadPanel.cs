/*
 * A WinForms panel for collecting the start URLs of a download project, in one of two modes:
 * crawling from given pages, or fetching files at known addresses. The text box is filled by
 * typing, drag and drop, a favorites menu, a paste dialog or a selected file, and every route
 * merges text through one helper. Before the host commits the URLs, ValidateInput rewrites the box
 * into normalized lines. In crawl mode the lines then become jobs in the project's job adapter. In
 * known-address mode they are handed to the host along with a job keyed by DefaultUrl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
	/// <summary>
	/// Wizard-style page for the URL step; the host drives it through the IConfigView members,
	/// which forward to the public methods below.
	/// </summary>
	public class DownloadPanel : UserControl, IConfigView
	{
		/// <summary>
		/// URL of the placeholder job used in known-address mode; ProcessJobs finds that job by
		/// this value, and SaveUrls ignores a crawl URL list whose first entry equals it.
		/// </summary>
		public static readonly string DefaultUrl;

		/// <summary>
		/// Text that SaveUrls treats like an untouched box, replacing it with the project's stored
		/// URLs.
		/// </summary>
		public static readonly string PlaceholderText;

		private static readonly string MSG_MAKE_SURE_URL_IS_CORRECT;

		private static readonly string MSG_MAKE_SURE_AT_LEAST_ONE_URL_IS_CORRECT;

		private static readonly string MSG_REMOVE_URL_FROM_PROJECT;

		private static readonly string WARNING_MSG_TAKE_CARE;

		private Label infoLabel;

		private IContainer components;

		private HeaderGroupBox groupBox3;

		private PictureBox pictureBox;

		private PictureBox pictureBox2;

		private LinkLabel linkLabel;

		private Button buttonLoadMsgPanelTemplate;

		private Button buttonAddFavoriteURL;

		/// <summary>
		/// Starts as Crawl, the enum's zero value, until ApplyProjectMode or SetMode changes it; it
		/// picks the branch in nearly every method.
		/// </summary>
		private DownloadMode projectmode;

		/// <summary>
		/// Shared holder for the text box, buttons, tooltips and project references;
		/// InitializeComponent creates its controls, so nothing may read them before that call.
		/// </summary>
		private ProjectSettingsForm.DialogControls controls;

		/// <summary>
		/// Bootstrap.Q runs before any static text field is assigned, so the assignments below come
		/// after it.
		/// </summary>
		static DownloadPanel()
		{
			Bootstrap.Q();
			DefaultUrl = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(25, 1361772046, 0, 5);
			PlaceholderText = StringCodec.ResolveString(4, 'm', 1527785906);
			MSG_MAKE_SURE_URL_IS_CORRECT = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(25, 1361772531, 11, 4);
			MSG_MAKE_SURE_AT_LEAST_ONE_URL_IS_CORRECT = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(4, 1361772484, 14, 0);
			MSG_REMOVE_URL_FROM_PROJECT = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(11, 1361772445, 10, 4);
			WARNING_MSG_TAKE_CARE = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(2, 1361772358, 3, 7);
		}

		public DownloadPanel(ProjectHost2 host, ProjectContext context)
		{
			InitializeComponent();
			// Lifts the TextBox length limit (32767 characters by default) so long URL lists are
			// not cut off.
			controls.UrlBox.MaxLength = int.MaxValue;
			SetToolTips();
			// Places the caret after the initial text instead of selecting it.
			controls.UrlBox.Select(controls.UrlBox.Text.Length, 0);
			controls.Host = host;
			controls.Project = context;
			this.ActiveControl = controls.UrlBox;
			// Host must already be set here. With no favorites list, the template button gets
			// another icon and a tooltip that replaces the one SetToolTips gave it.
			if (controls.Host.GetApplicationContext().myFavoritesOptions.myFavoriteURLs == null)
			{
				buttonLoadMsgPanelTemplate.Image = controls.Icons.Images[0];
				controls.Tips.SetToolTip(buttonLoadMsgPanelTemplate, ControlHelpers2.ResourceDecoder.DecodeString(4, 1336370226, 9L));
			}
			ApplyProjectMode(context);
			ControlStyler2.ApplyThemeToCollection(this.Controls);
		}

		protected void ApplyProjectMode(ProjectContext leContext)
		{
			object leObject1 = leContext.GetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);
			if (leObject1 != null)
			{
				// Any project mode other than known addresses maps to Crawl; if the property is
				// null, the current mode is kept.
				projectmode = (ProjectContext.PROJECT_MODE_ENUM)leObject1 == ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES
					? DownloadMode.KnownAddresses
					: DownloadMode.Crawl;
			}
			// ShowDefaultMessage also overwrites the text box, so known-address projects start
			// with its default text.
			if (projectmode == DownloadMode.KnownAddresses)
				ShowDefaultMessage();
			else
				ShowStatusMessage();
		}

		protected void SetToolTips()
		{
			controls.Tips.SetToolTip(controls.UrlBox, StringDecoder3.DecodeString(0, 1820852629, null));
			controls.Tips.SetToolTip(buttonLoadMsgPanelTemplate, ExtensionHelpers.k(387213742, 26, 8));
			controls.Tips.SetToolTip(controls.PrevButton, ExtensionHelpers.k(387213397, 5, 8));
			controls.Tips.SetToolTip(controls.NextButton, ExtensionHelpers.k(387213415, 14, 6));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out every child control and wires all event handlers. Layout is
		/// suspended while the controls are added and resumed at the end, so positions are applied
		/// once.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DownloadPanel));
			controls.HeaderPanel = new Panel();
			controls.Icons = new ImageList(components);
			controls.Tips = new ToolTip(components);
			controls.Settings = new HeaderGroupBox();
			buttonAddFavoriteURL = new Button();
			linkLabel = new LinkLabel();
			controls.StatusLabel = new Label();
			pictureBox2 = new PictureBox();
			groupBox3 = new HeaderGroupBox();
			controls.NextButton = new Button();
			controls.PrevButton = new Button();
			buttonLoadMsgPanelTemplate = new Button();
			pictureBox = new PictureBox();
			controls.UrlBox = new TextBox();
			infoLabel = new Label();
			controls.HeaderPanel.SuspendLayout();
			controls.Settings.SuspendLayout();
			((ISupportInitialize)pictureBox2).BeginInit();
			groupBox3.SuspendLayout();
			((ISupportInitialize)pictureBox).BeginInit();
			this.SuspendLayout();

			controls.HeaderPanel.Controls.Add(controls.Settings);
			controls.HeaderPanel.Controls.Add(groupBox3);
			controls.HeaderPanel.Dock = DockStyle.Fill;
			controls.HeaderPanel.Location = new Point(0, 0);
			controls.HeaderPanel.Name = ExecAction.DecryptString(9, null, 531695779, 0);
			controls.HeaderPanel.Size = new Size(416, 383);
			controls.HeaderPanel.TabIndex = 1;

			controls.Icons.ImageStream = (ImageListStreamer)resources.GetObject(ExtensionHelpers.k(387213312, 28, 4));
			controls.Icons.TransparentColor = Color.Transparent;
			controls.Icons.Images.SetKeyName(0, StringCodec.ResolveString(6, 'û', 1527787339));

			controls.Settings.Controls.Add(buttonAddFavoriteURL);
			controls.Settings.Controls.Add(linkLabel);
			controls.Settings.Controls.Add(controls.StatusLabel);
			controls.Settings.Controls.Add(pictureBox2);
			controls.Settings.FlatStyle = FlatStyle.Flat;
			controls.Settings.Location = new Point(16, 249);
			controls.Settings.Name = StringCodec.ResolveString(6, 'È', 1527787444);
			controls.Settings.Size = new Size(384, 132);
			controls.Settings.TabIndex = 2;
			controls.Settings.TabStop = false;
			controls.Settings.Text = ControlHelpers2.ResourceDecoder.DecodeString(6, 1336370268, 15L);

			buttonAddFavoriteURL.Location = new Point(252, 79);
			buttonAddFavoriteURL.Name = ExecAction.DecryptString(7, null, 531696967, 8);
			buttonAddFavoriteURL.Size = new Size(100, 23);
			buttonAddFavoriteURL.TabIndex = 8;
			buttonAddFavoriteURL.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 1, 0L, 296616541);
			buttonAddFavoriteURL.UseVisualStyleBackColor = true;
			buttonAddFavoriteURL.Click += new EventHandler(onDefineFavoriteWebURLClicked);

			linkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
			linkLabel.LinkColor = TimeoutSettings.GetDefaultColor(547, 551);
			linkLabel.Location = new Point(48, 105);
			linkLabel.Name = StringDecoder.DecodeString(1133278536, 11L, 3, 10L);
			linkLabel.Size = new Size(328, 25);
			linkLabel.TabIndex = 7;
			linkLabel.TabStop = true;
			linkLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 15, 2L, 296616567);
			linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelWebURLClicked);

			controls.StatusLabel.Location = new Point(48, 24);
			controls.StatusLabel.Name = ConfigHolder.TypeLookup.h(7, typeof(DownloadConstrains), null, 2095205020);
			controls.StatusLabel.Size = new Size(328, 49);
			controls.StatusLabel.TabIndex = 6;
			controls.StatusLabel.Text = StringDecoder3.DecodeString(8, 1820852482, null);

			pictureBox2.Image = (Image)resources.GetObject(ConfigHolder.TypeLookup.h(8, typeof(ConstraintBuilder.DecodeHelpers), null, 2095203491));
			pictureBox2.Location = new Point(8, 24);
			pictureBox2.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(24, 1361769609, 6, 5);
			pictureBox2.Size = new Size(32, 40);
			pictureBox2.TabIndex = 5;
			pictureBox2.TabStop = false;

			groupBox3.Controls.Add(controls.NextButton);
			groupBox3.Controls.Add(controls.PrevButton);
			groupBox3.Controls.Add(buttonLoadMsgPanelTemplate);
			groupBox3.Controls.Add(pictureBox);
			groupBox3.Controls.Add(controls.UrlBox);
			groupBox3.Controls.Add(infoLabel);
			groupBox3.FlatStyle = FlatStyle.Flat;
			groupBox3.Location = new Point(15, 20);
			groupBox3.Name = ExtensionHelpers.k(387218627, 25, 0);
			groupBox3.Size = new Size(384, 219);
			groupBox3.TabIndex = 1;
			groupBox3.TabStop = false;
			groupBox3.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(22, 1361772263, 5, 2);

			controls.NextButton.FlatAppearance.BorderSize = 0;
			controls.NextButton.FlatStyle = FlatStyle.Flat;
			controls.NextButton.Image = LocalizedStrings.GetImage5();
			controls.NextButton.Location = new Point(355, 138);
			controls.NextButton.Name = StringCodec.ResolveString(5, 'h', 1527787315);
			controls.NextButton.Size = new Size(24, 24);
			controls.NextButton.TabIndex = 8;
			controls.NextButton.UseVisualStyleBackColor = true;
			controls.NextButton.Click += new EventHandler(onloadWebProjectFile);

			controls.PrevButton.FlatAppearance.BorderSize = 0;
			controls.PrevButton.FlatStyle = FlatStyle.Flat;
			controls.PrevButton.Image = LocalizedStrings.GetImage4();
			controls.PrevButton.Location = new Point(355, 109);
			controls.PrevButton.Name = StringCodec.ResolveString(7, 'C', 1527787292);
			controls.PrevButton.Size = new Size(24, 24);
			controls.PrevButton.TabIndex = 7;
			controls.PrevButton.UseVisualStyleBackColor = true;
			controls.PrevButton.Click += new EventHandler(pasteOtherURLs);

			buttonLoadMsgPanelTemplate.FlatAppearance.BorderSize = 0;
			buttonLoadMsgPanelTemplate.FlatStyle = FlatStyle.Flat;
			buttonLoadMsgPanelTemplate.Image = (Image)LocalizedStrings.GetImage3();
			buttonLoadMsgPanelTemplate.Location = new Point(355, 80);
			buttonLoadMsgPanelTemplate.Margin = new Padding(0);
			buttonLoadMsgPanelTemplate.Name = StringCodec.ResolveString(2, '¡', 1527787324);
			buttonLoadMsgPanelTemplate.Size = new Size(25, 25);
			buttonLoadMsgPanelTemplate.TabIndex = 6;
			buttonLoadMsgPanelTemplate.UseVisualStyleBackColor = true;
			buttonLoadMsgPanelTemplate.Click += new EventHandler(onButtonLoadTemplateClicked);

			pictureBox.Image = (Image)resources.GetObject(StringDecoder3.DecodeString(0, 1820852468, null));
			pictureBox.Location = new Point(8, 24);
			pictureBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(25, 1361769964, 8, 4);
			pictureBox.Size = new Size(32, 32);
			pictureBox.TabIndex = 3;
			pictureBox.TabStop = false;

			controls.UrlBox.AcceptsReturn = true;
			controls.UrlBox.AllowDrop = true;
			controls.UrlBox.Location = new Point(48, 80);
			controls.UrlBox.Multiline = true;
			controls.UrlBox.Name = CollectionCloner.V(7, 22, 425939408, null);
			controls.UrlBox.ScrollBars = ScrollBars.Vertical;
			controls.UrlBox.Size = new Size(305, 123);
			controls.UrlBox.TabIndex = 1;
			controls.UrlBox.Text = StringCodec.ResolveString(4, '\u0080', 1527787337);
			controls.UrlBox.WordWrap = false;
			controls.UrlBox.DragDrop += new DragEventHandler(goDir);
			controls.UrlBox.DragEnter += new DragEventHandler(dirEnter);

			infoLabel.Location = new Point(48, 24);
			infoLabel.Name = CollectionCloner.V(8, 17, 425939571, null);
			infoLabel.Size = new Size(328, 56);
			infoLabel.TabIndex = 0;
			infoLabel.Text = resources.GetString(ExtensionHelpers.k(387213332, 7, 0));

			this.Controls.Add(controls.HeaderPanel);
			this.Name = ExecAction.DecryptString(12, null, 531699893, 0);
			this.Size = new Size(416, 383);
			controls.HeaderPanel.ResumeLayout(false);
			controls.Settings.ResumeLayout(false);
			((ISupportInitialize)pictureBox2).EndInit();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((ISupportInitialize)pictureBox).EndInit();
			this.ResumeLayout(false);
		}

		protected void ShowStatusMessage()
		{
			groupBox3.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361772263, 5, 2);
			infoLabel.Text = ControlHelpers2.ResourceDecoder.DecodeString(5, 1336370322, 14L);
		}

		protected void ShowDefaultMessage()
		{
			controls.UrlBox.Text = StringCodec.ResolveString(4, 'T', 1527787337);
			groupBox3.Text = CollectionCloner.V(8, 13, 425942068, null);
			infoLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(6, 1361772254, 10, 6);
		}

		public void SetMode(DownloadMode ppMX)
		{
			projectmode = ppMX;
			// Crawl is 0, so any nonzero value behaves as KnownAddresses.
			if ((short)ppMX != 0)
				ShowDefaultMessage();
			else
				ShowStatusMessage();
		}

		public void ReleaseView()
		{
			Dispose(true);
		}

		void IConfigView.yo()
		{
			ReleaseView();
		}

		Control IConfigView.yn()
		{
			return GetTextBox();
		}

		string IConfigView.yx()
		{
			return GetModeTitle();
		}

		string IConfigView.yy()
		{
			return GetModeLabel();
		}

		void IConfigView.yw()
		{
			SaveUrls();
		}

		bool IConfigView.ye()
		{
			return SubmitUrls();
		}

		bool IConfigView.yh()
		{
			return ProcessSelection();
		}

		public Control GetTextBox()
		{
			return controls.UrlBox;
		}

		public string GetModeTitle()
		{
			if (projectmode != DownloadMode.Crawl)
				return CollectionCloner.V(3, 20, 425942090, null);
			else
				return ExecAction.DecryptString(10, null, 531699903, 7);
		}

		public string GetModeLabel()
		{
			if (projectmode != DownloadMode.Crawl)
				return StringDecoder.DecodeString(1133274786, 8L, 3, 14L);
			else
				return ConfigHolder.TypeLookup.h(4, typeof(HoverToolBar), null, 2095203509);
		}

		public void ClearSession()
		{
			controls.Project.mainJobAdapter.ClearAll();
			if (controls.Project.IsDownloadFilesAtKnownAddresses())
				controls.Project.pendingDownloadJobQueue.Y();
			controls.Project.webAuthentication = null;
		}

		public void SaveUrls()
		{
			string currentText = controls.UrlBox.Text;
			// Repopulates the box from the project only if it still holds one of these two texts,
			// so user edits are never overwritten.
			if (currentText == StringCodec.ResolveString(6, '\u0017', 1527787339) || currentText == PlaceholderText)
			{
				if (projectmode == DownloadMode.Crawl)
				{
					string[] initialUrls = controls.Project.mainJobAdapter.GetUrls();
					if (initialUrls != null && initialUrls[0] != DefaultUrl)
					{
						controls.UrlBox.Lines = initialUrls;
					}
				}
				else
				{
					// The array is sized from N() before the enumeration starts; each MoveNext
					// step writes one URL at the next index.
					string[] queuedUrls = new string[controls.Project.pendingDownloadJobQueue.N()];
					int index = 0;
					controls.Project.pendingDownloadJobQueue.Reset();
					while (controls.Project.pendingDownloadJobQueue.MoveNext())
					{
						queuedUrls[index] = controls.Project.pendingDownloadJobQueue.h.url;
						index++;
					}
					controls.UrlBox.Lines = queuedUrls;
				}
			}

			// Runs in both modes and whether or not the box was refilled, calling j only when A
			// returns true.
			if (controls.Project.webAuthentication != null && controls.Project.webAuthentication.A())
			{
				controls.Project.webAuthentication.j();
			}
		}

		public bool ProcessSelection()
		{
			if (!ValidateInput())
			{
				return false;
			}

			string[] URLsInTextArea = controls.UrlBox.Lines;
			string[] existingUrls = controls.Project.mainJobAdapter.GetUrls();
			// Crawl mode first reconciles the project's existing jobs against the edited lines,
			// then adds any new lines as jobs.
			if (projectmode == DownloadMode.Crawl)
			{
				if (existingUrls != null)
				{
					// An existing URL found among the box lines is kept without asking; comparison
					// is exact string equality.
					foreach (string existingUrl in existingUrls)
					{
						bool found = false;
						foreach (string URL in URLsInTextArea)
						{
							if (existingUrl == URL)
								found = true;
						}
						if (found)
							continue;

						DialogResult dialogresult = MessageDialog.ShowPrompt(ProjectSettingsForm.FindContainerControl(this), null,
							ControlHelpers2.ResourceDecoder.DecodeString(6, 1336370620, 1L),
							PageResults.FilteredEnumerator.ConcatOrReplace(MSG_REMOVE_URL_FROM_PROJECT, ControlHelpers2.ResourceDecoder.DecodeString(2, 1336370590, 12L), existingUrl, 499, 400),
							null,
							StringDecoder.DecodeString(1133277490, 12L, 1, 13L),
							ControlHelpers2.ResourceDecoder.DecodeString(8, 1336370669, 8L));
						// Yes notifies the host's navigator with the job before removing it from
						// the adapter. Any other answer but Cancel keeps the job.
						if (dialogresult == DialogResult.Yes)
						{
							controls.Host.Invoke(controls.Host.GetNavigator(), new object[] { controls.Project.mainJobAdapter.FindJobByUrl(existingUrl) });
							controls.Project.mainJobAdapter.RemoveJobByUrl(existingUrl);
						}
						else if (dialogresult == DialogResult.Cancel)
						{
							// Cancel stops immediately: removals already confirmed stay done, and
							// no new jobs are added.
							return false;
						}
					}
				}

				foreach (string urlMaybe in URLsInTextArea)
				{
					if (!controls.Project.mainJobAdapter.ContainsUrl(urlMaybe))
					{
						// Each new line becomes a Job2 built with the same arguments CreateJob
						// uses, only with the typed URL.
						controls.Project.mainJobAdapter.AddJob(new Job2((short)0, urlMaybe, (string)null, (TreeNode)null));
					}
				}
			}

			if (projectmode == DownloadMode.KnownAddresses)
			{
				ProcessJobs();
			}
			return true;
		}

		public bool SubmitUrls()
		{
			// Unlike ProcessSelection, the session is cleared first, so submission starts from an
			// empty adapter, pending queue and authentication even if validation then fails.
			ClearSession();
			if (!ValidateInput())
			{
				return false;
			}

			if (projectmode == DownloadMode.Crawl)
			{
				string[] URLsInTextArea = controls.UrlBox.Lines;
				foreach (string urlMaybe in URLsInTextArea)
				{
					if (!controls.Project.mainJobAdapter.ContainsUrl(urlMaybe))
					{
						controls.Project.mainJobAdapter.AddJob(new Job2((short)0, urlMaybe, (string)null, (TreeNode)null));
					}
				}
			}

			if (projectmode == DownloadMode.KnownAddresses)
			{
				EnqueueJob();
			}
			return true;
		}

		internal static JobType CreateJob()
		{
			return new Job2((short)0, DefaultUrl, (string)null, (TreeNode)null);
		}

		/// <summary>
		/// Clears the host's job tree and adds a fresh DefaultUrl job to the adapter. It then
		/// advances the adapter and recomputes the batch size, passes the job to the host's
		/// configuration target, and hands off to ProcessJobs.
		/// </summary>
		protected void EnqueueJob()
		{
			controls.Host.GetJobTree().Nodes.Clear();
			MainJobAdapter mainJobAdapter = controls.Project.mainJobAdapter;
			JobType job = CreateJob();
			mainJobAdapter.AddJob(job);
			controls.Project.mainJobAdapter.AdvanceIndex();
			controls.Project.mainJobAdapter.ComputeBatchSize(false);
			controls.Host.Invoke(controls.Host.GetConfiguration(), new object[] { job });
			ProcessJobs();
		}

		protected void ProcessJobs()
		{
			// The DefaultUrl job carries the known-address entries. When it is missing, EnqueueJob
			// creates it and calls back here; the two calls end once this lookup finds the job.
			JobType job = controls.Project.mainJobAdapter.FindJobByUrl(DefaultUrl) as JobType;
			if (job == null)
			{
				EnqueueJob();
				return;
			}

			List<ConfigEntry> entries = new List<ConfigEntry>();
			string[] lines = controls.UrlBox.Lines;
			for (int i = 0; i < lines.Length; i++)
			{
				// One ConfigEntry per line of the box, including any blank lines it holds at this
				// point.
				entries.Add(new ConfigEntry(lines[i], (string)null));
			}
			controls.Host.Invoke(controls.Host.GetStatistics(), new object[] { (short)1, entries, controls.Project.pendingDownloadJobQueue, job });
		}

		/// <summary>
		/// Rewrites the box as a side effect: each kept line is replaced by its NormalizeUrl form.
		/// Callers read UrlBox.Lines only after this returns true.
		/// </summary>
		public bool ValidateInput()
		{
			controls.UrlBox.Text = NetworkUtilities.NormalizePathText(controls.UrlBox.Text, 958, 'Ϭ');
			// Only crawl mode rejects a box equal to this value; known-address mode continues to
			// the per-line checks.
			if (projectmode == DownloadMode.Crawl && controls.UrlBox.Text == StringCodec.ResolveString(2, 'î', 1527787343))
			{
				MessageBox.Show(this, MSG_MAKE_SURE_AT_LEAST_ONE_URL_IS_CORRECT, ProjectSettingsForm.FindContainerControl(this).Text, MessageBoxButtons.OK);
				this.ActiveControl = controls.UrlBox;
				return false;
			}

			string checkedUrls = StringCodec.ResolveString(0, '}', 1527787341);
			string[] linkss = controls.UrlBox.Lines;
			foreach (string URL2BeChecked in linkss)
			{
				// Lines that normalize to this value are skipped rather than reported.
				if (NetworkUtilities.NormalizePathText(URL2BeChecked, 246, '¤') == StringCodec.ResolveString(0, 'J', 1527787341))
				{
					continue;
				}
				string normalized = NormalizeUrl(URL2BeChecked);
				// The first line that fails stops validation; the box keeps its earlier text
				// because the rewrite below is skipped.
				if (normalized == null)
				{
					MessageBox.Show(this,
						PageResults.FilteredEnumerator.ConcatOrReplace(MSG_MAKE_SURE_URL_IS_CORRECT, StringDecoder.DecodeString(1133278926, 12L, 3, 4L), URL2BeChecked, 241, 146),
						ProjectSettingsForm.FindContainerControl(this).Text, MessageBoxButtons.OK);
					return false;
				}
				checkedUrls = checkedUrls + normalized + StringDecoder.DecodeString(1133278925, 1L, 0, 1L);
			}
			// Each normalized URL was followed by a separator; Trim removes whitespace at the ends
			// of the joined text.
			controls.UrlBox.Text = checkedUrls.Trim();
			return true;
		}

		/// <summary>
		/// Returns a cleaned URL, or null when the result cannot be parsed as a Uri or any step
		/// throws.
		/// </summary>
		public static string NormalizeUrl(string url)
		{
			url = NetworkUtilities.NormalizePathText(url, 633, 'ȫ');
			// Input starting with one fixed prefix gets another fixed text put in front of it
			// before parsing.
			if (url.StartsWith(StringCodec.ResolveString(2, '0', 1527784588)))
			{
				url = StringCodec.ResolveString(8, 'Ö', 1527785918) + url;
			}
			try
			{
				url = StringDecoder.HelperException.TrimText(url, new char[] { '/' }, 695, 'ʽ');
				int lastSlash = url.LastIndexOf('/');
				// Two IndexOf calls for different characters can only be equal when both are -1,
				// so this block runs only for URLs with no query and no fragment.
				if (url.IndexOf('?') == url.IndexOf('#'))
				{
					if (url.IndexOf(':') + 2 == lastSlash
						|| lastSlash == -1
						|| url.Substring(lastSlash).IndexOf('.') == -1)
					{
						url = url + '/';
					}
				}
				// Used only as a check: constructing the Uri throws for a malformed URL, and the
				// catch turns that into null.
				new Uri(url);
				return url;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Common merge point for drag and drop, pasted lists and file contents. A box equal to
		/// either of two texts is replaced; otherwise the new text is appended after a separator.
		/// </summary>
		private void AddOTextToOtherTextBoxes(string txt)
		{
			string separator = StringDecoder.DecodeString(1133278925, 5L, 0, 0L);
			controls.UrlBox.Text = NetworkUtilities.NormalizePathText(controls.UrlBox.Text, 212, '\u0086');
			if (controls.UrlBox.Text == StringCodec.ResolveString(5, 'ã', 1527785907)
				|| controls.UrlBox.Text == StringCodec.ResolveString(4, 'è', 1527787337))
			{
				controls.UrlBox.Text = txt + separator;
			}
			else
			{
				controls.UrlBox.Text = controls.UrlBox.Text + separator + txt + separator;
			}
		}

		private void onButtonLoadTemplateClicked(object sender, EventArgs e)
		{
			if (controls.Host.GetApplicationContext().myFavoritesOptions.myFavoriteURLs == null)
			{
				return;
			}

			// The favorites menu is built only on the first click and reused after that.
			if (buttonLoadMsgPanelTemplate.ContextMenu == null)
			{
				buttonLoadMsgPanelTemplate.ContextMenu = new ContextMenu();
				EventHandler ppmenu1 = new EventHandler(onClickFavoriteURL);
				string[] ppsource47 = controls.Host.GetApplicationContext().myFavoritesOptions.myFavoriteURLs;
				for (int i = 0; i < ppsource47.Length; i++)
				{
					buttonLoadMsgPanelTemplate.ContextMenu.MenuItems.Add(new MenuItem(ppsource47[i], ppmenu1));
				}
			}
			// Opens the menu directly below the button.
			buttonLoadMsgPanelTemplate.ContextMenu.Show(buttonLoadMsgPanelTemplate, new Point(0, buttonLoadMsgPanelTemplate.Height));
		}

		private void onClickFavoriteURL(object sender, EventArgs e)
		{
			if (!(sender is MenuItem))
			{
				return;
			}

			string ppKvString = ((MenuItem)sender).Text;
			controls.UrlBox.Text = NetworkUtilities.NormalizePathText(controls.UrlBox.Text, 701, '˯');
			if (controls.UrlBox.Text == StringCodec.ResolveString(5, '\u0010', 1527785907))
			{
				controls.UrlBox.Text = string.Empty;
			}
			// A separator goes before the chosen favorite only when the box already has text.
			if (!controls.UrlBox.Text.Equals(string.Empty))
			{
				ppKvString = StringDecoder.DecodeString(1133278920, 8L, 5, 10L) + ppKvString;
			}
			controls.UrlBox.Text += ppKvString;
		}

		private void goDir(object sender, DragEventArgs e)
		{
			object ppin = e.Data.GetData(DataFormats.Text);
			if (ppin != null)
			{
				AddOTextToOtherTextBoxes(ppin.ToString());
			}
		}

		private void dirEnter(object sender, DragEventArgs e)
		{
			// Accepting only text data here limits which drops reach goDir.
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				e.Effect = DragDropEffects.Copy;
				return;
			}
			e.Effect = DragDropEffects.None;
		}

		internal static string GetProjectTitle(ProjectHost2 jj)
		{
			return jj.GetHomeUrl();
		}

		internal static string GetFormTitle(ProjectHost2 jj)
		{
			// Appends a fixed suffix to the host's home URL; OpenHelp and the favorites dialog
			// both use this title.
			return GetProjectTitle(jj) + ExtensionHelpers.k(387213349, 5, 6);
		}

		internal void OpenHelp()
		{
			CookieForm.ShowCookiesFor(GetFormTitle(controls.Host), null);
		}

		private void linkLabelWebURLClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OpenHelp();
		}

		private void pasteOtherURLs(object sender, EventArgs e)
		{
			DelimiterSettingsDialog dialog = new DelimiterSettingsDialog();
			if (DialogResult.OK == dialog.ShowDialog(this))
			{
				string[] paste1 = dialog.ParseInput();
				// Every parsed item is followed by a separator before the whole block is merged
				// into the box.
				StringBuilder ss = new StringBuilder(StringCodec.ResolveString(1, '\u0091', 1527787340));
				for (int indexOfObject = 0; indexOfObject < paste1.Length; indexOfObject++)
				{
					ss.Append(paste1[indexOfObject]);
					ss.Append(StringDecoder.DecodeString(1133278923, 10L, 6, 6L));
				}
				AddOTextToOtherTextBoxes(ss.ToString());
			}
			// Closes the dialog whether or not the user confirmed.
			dialog.Close();
		}

		private void onloadWebProjectFile(object sender, EventArgs e)
		{
			object selected = FileHelpers.ReadSelectedFile(StringDecoder.DecodeString(1133274470, 9L, 7, 15L), null, null);
			StringBuilder sb = selected as StringBuilder;
			// Only a non-empty StringBuilder result is merged; any other return value is ignored.
			if (sb != null && sb.Length > 0)
			{
				AddOTextToOtherTextBoxes(sb.ToString());
			}
		}

		private void checkInstallParsingConstrainsFromSomewhere()
		{
			DialogResult dialogresult = MessageDialog.ShowPromptDialog(this,
				ExpressionHelpers.GetSystemIcon('Ð', 185),
				StringDecoder.DecodeString(1133274441, 3L, 4, 2L),
				WARNING_MSG_TAKE_CARE,
				null,
				StringDecoder3.DecodeString(4, 1820852426, null),
				StringCodec.ResolveString(2, 'Ë', 1527784581),
				false,
				StringCodec.ResolveString(5, 'ü', 1527784611));
			// Cancel skips both the exclusions and the constraints dialog. Yes installs the
			// exclusions first, and any other answer opens the dialog directly.
			if (dialogresult == DialogResult.Cancel)
			{
				return;
			}

			if (dialogresult == DialogResult.Yes)
			{
				string[] constrws = new string[4];
				constrws[0] = StringDecoder3.DecodeString(4, 1820852441, null);
				constrws[1] = StringCodec.ResolveString(7, '\\', 1527784627);
				constrws[2] = StringDecoder3.DecodeString(8, 1820852446, null);
				constrws[3] = StringCodec.ResolveString(0, 't', 1527784270);

				string[] constras = controls.Project.parsingConstrains.GetUrlExclusion(NetworkUtilities.AccessMode.Read);
				string[] toInstall;
				// The four fixed entries come first, followed by any exclusions already stored;
				// the combined array replaces the stored list.
				if (constras != null && constras.Length > 0)
				{
					List<string> list = new List<string>();
					list.AddRange(constrws);
					list.AddRange(constras);
					toInstall = list.ToArray();
				}
				else
				{
					toInstall = constrws;
				}
				controls.Project.parsingConstrains.SetUrlExclusion(NetworkUtilities.AccessMode.Read, toInstall);
			}

			// Passed by ref, so the dialog can change controls.Project itself.
			ParsingSettingsPanel.ShowConstraintsDialog(this, ref controls.Project, true);
		}

		private void onDefineFavoriteWebURLClicked(object sender, EventArgs e)
		{
			// When the project has no record store, a new batch is created; after the modal dialog
			// closes, it becomes the project's store either way.
			EntryBatch batch = controls.Project.recordStore != null ? controls.Project.recordStore : new EntryBatch();
			CookieForm fws = new CookieForm(batch,
				controls.Host.ReadInstallPath() + ExtensionHelpers.k(387213531, 10, 7),
				GetFormTitle(controls.Host),
				new ThreadEventWrapper(checkInstallParsingConstrainsFromSomewhere));
			fws.ShowDialog(this);
			controls.Project.recordStore = batch;
		}

		/// <summary>
		/// Short-backed so SetMode can compare the value with zero; Crawl, the zero value, is the
		/// default.
		/// </summary>
		public enum DownloadMode : short
		{
			Crawl = 0,
			KnownAddresses = 1,
		}
	}
}

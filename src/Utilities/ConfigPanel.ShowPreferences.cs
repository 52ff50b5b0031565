/*
 * Copies preference objects into the controls of a settings panel and reads the controls back out.
 * ShowAllPreferences fills every section in a fixed order. The save, download, parsing and privacy
 * sections come in as arguments. The cookie and mirroring sections are fetched from the held
 * preferences object and initialized first if they are missing. The Get methods and
 * ApplySavePreference read values back and create the chosen directories on disk. A directory
 * failure shows a message, focuses the failing box and rethrows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
	public partial class ConfigPanel : UserControl, IConfigView
	{
		public void ReleaseResources()
		{
			this.Dispose(true);
		}

		public Control GetDirectoryBox()
		{
			return this.directoryTextBox;
		}

		/// <summary>
		/// Save method maps as 0 ask, 1 httpModeRadio, 2 filesRadio, 3 saveAllRadio, matching
		/// GetSaveMethod; any other value leaves all four radios as they were.
		/// </summary>
		protected void ShowSavePreference(SavePreference c)
		{
			switch (c.saveMethod)
			{
			case 0:
				this.askRadio.Checked = true;
				break;
			case 1:
				this.httpModeRadio.Checked = true;
				break;
			case 2:
				this.filesRadio.Checked = true;
				break;
			case 3:
				this.saveAllRadio.Checked = true;
				break;
			}
			this.directoryTextBox.Text = c.saveDirectory;
			// Equal save and temporary directories select customFolderOption and lock the separate
			// folder box, and GetTmpDirectory then returns the save directory text instead.
			if (c.tmpDirectory == c.saveDirectory)
			{
				this.customFolderOption.Checked = true;
				this.folderTextBox.Enabled = false;
				this.browseButton.Enabled = false;
			}
			else
			{
				this.multiFileRadio.Checked = true;
				this.folderTextBox.Enabled = true;
				this.browseButton.Enabled = true;
				this.folderTextBox.Text = c.tmpDirectory;
			}
			// The mapping runs in reverse of the control names: 0 checks radio3, 1 checks radio2
			// and 2 checks radio1, the same pairing GetFileNamePollutionMethod reads back.
			switch (c.fileNamePollutionControlMethod)
			{
			case 0:
				this.appHost.generalOptionRadio3.Checked = true;
				break;
			case 1:
				this.appHost.generalOptionRadio2.Checked = true;
				break;
			case 2:
				this.appHost.generalOptionRadio1.Checked = true;
				break;
			}
		}

		protected void ShowDownloadPreference(DownloadPreference c)
		{
			this.appHost.connectionTrackBar.Value = c.connectionNumber;
			this.appHost.connectionCountLabel.Text = c.connectionNumber.ToString();
			// Walks ThreadPriorities until it meets the stored priority, so the combo box index
			// follows that table's order; for example, a priority stored at position 2 selects
			// item 2.
			int index = 0;
			while (ConfigPanel.ThreadPriorities[index] != c.threadPriority)
			{
				index++;
			}
			this.appHost.priorityComboBox.SelectedIndex = index;
			this.connectionTimeoutBox.Text = c.connectionTimeoutSec.ToString();
			this.appHost.retryTextBox.Text = c.connectionRetries.ToString();
			this.pauseSecBox.Text = c.connectionPauseSec.ToString();
			// A state above Limits.MaxBytes that is not NoLimit is reset to NoLimit on the
			// preference object itself, so merely showing the panel can change the stored value.
			int state = c.GetState();
			if (state != Limits.NoLimit && state > Limits.MaxBytes)
			{
				c.SetState(Limits.NoLimit);
			}
			this.appHost.connectionTextBox.Text = c.GetState().ToString();
		}

		protected void ShowParsingPreference(ParsingPreference c)
		{
			this.includeTextBox.Text = c.connectionTimeoutSec.ToString();
			this.appHost.extensionBox2.Text = c.connectionRetries.ToString();
			this.appHost.extensionBox3.Text = c.connectionPauseSec.ToString();
			this.appHost.downloadTextBox.Text = ConfigPanel.FormatPageInfo(c);
			this.navigator.W(c.GetSavedValue());
			// Same clamp as the download limit: a stored value above MaxCacheBytes, unless it
			// equals MinCacheBytes, is written back as MinCacheBytes before being displayed.
			int value = c.GetStoredValue();
			if (value != CacheLimits.MinCacheBytes && value > CacheLimits.MaxCacheBytes)
			{
				c.SetCurrentValue(CacheLimits.MinCacheBytes);
			}
			this.parsingLimitBox.Text = c.GetStoredValue().ToString();
		}

		internal static string FormatPageInfo(ParsingPreference c)
		{
			return FileTypesPanel.JoinExtensions(c.pageInfo.D());
		}

		protected void ShowPrivacyPreference(PrivacyPreference c)
		{
			// Without an authentication object the password, value and hint boxes keep whatever
			// text they already had.
			if (c.projectAuthentication == null)
			{
				return;
			}
			if (c.projectAuthentication.A())
			{
				c.projectAuthentication.j();
			}
			this.appHost.passwordTextBox.Text = c.projectAuthentication.P();
			this.authValueBox.Text = c.projectAuthentication.P();
			this.authHintBox.Text = c.projectAuthentication.hint;
		}

		protected void ShowCookiePreference()
		{
			if (this.preferences == null)
			{
				return;
			}
			// When the stored entry is not a CookiePreference, including null, InitializeEntry is
			// called and the entry is fetched again so the cast below reads the refreshed entry.
			object preference = this.preferences.GetCookiePreference();
			if (!(preference is CookiePreference))
			{
				this.preferences.InitializeEntry(Preferences.PreferenceKey.Cookie);
			}
			preference = this.preferences.GetCookiePreference();
			CookiePreference cookiePreference = (CookiePreference)preference;
			this.acceptCookiesBox.Checked = cookiePreference.shouldAcceptAndReturnCookies;
			this.appHost.cookieOptionCheck.Checked = cookiePreference.shouldImportInternetExplorerCookies;
			this.enableCheck.Checked = cookiePreference.shouldUseCustomCookies;
			// Clearing first keeps repeated calls from stacking duplicate cookie rows.
			this.cookieList.Items.Clear();
			if (cookiePreference.customCookies != null)
			{
				System.Net.Cookie[] cookies = cookiePreference.customCookies;
				for (int i = 0; i < cookies.Length; i++)
				{
					this.AddCookieItem(cookies[i]);
				}
			}
			// Called with null sender and arguments so the dependent checkbox and button states
			// are recomputed from the values just loaded.
			this.UpdateCookieCheckboxes(null, null);
			this.UpdateCookieButtons(null, null);
		}

		protected void ShowMirroringPreference()
		{
			if (this.preferences == null)
			{
				return;
			}
			if (!(this.preferences.GetMirroringPreference() is MirroringPreference))
			{
				this.preferences.InitializeEntry(Preferences.PreferenceKey.Mirroring);
			}
			MirroringPreference mirroringPreference = (MirroringPreference)this.preferences.GetMirroringPreference();
			this.autoSaveCheck.Checked = mirroringPreference.shouldLocalizeLinks;
			this.appHost.optionsCheckBox.Checked = mirroringPreference.shouldAppendDefaultPageFileExtension;
			// An enum value outside the four handled cases throws rather than leaving no radio
			// selected; the naming switch below does the same.
			switch (mirroringPreference.unretrievedLinkPreference)
			{
			case MirroringPreference.UnretrievedLinkPreference.LinkToMessageForExplanation:
				this.depthRadio.Checked = true;
				break;
			case MirroringPreference.UnretrievedLinkPreference.LinkToInternetAddress:
				this.appHost.crawlOrderRadio3.Checked = true;
				break;
			case MirroringPreference.UnretrievedLinkPreference.LinkToFileDirectory:
				this.breadthRadio.Checked = true;
				break;
			case MirroringPreference.UnretrievedLinkPreference.LinkToFileLocation:
				this.linkMessageRadio.Checked = true;
				break;
			default:
				throw new Exception(ExecAction.DecryptString(11, null, 531694955, 2));
			}
			// The link-handling group is usable only while link localization is on.
			this.appHost.crawlOrderGroup.Enabled = mirroringPreference.shouldLocalizeLinks;
			switch (mirroringPreference.fileNameConversionPreference)
			{
			case MirroringPreference.FileNameConversionPreference.DoNotConvertAnyFileNames:
				this.appHost.namingRadio1.Checked = true;
				break;
			case MirroringPreference.FileNameConversionPreference.ConvertOnlyPageFileNames:
				this.appHost.namingRadio2.Checked = true;
				break;
			case MirroringPreference.FileNameConversionPreference.ConvertOnlyMediaFileNames:
				this.convertMediaNamesRadio.Checked = true;
				break;
			case MirroringPreference.FileNameConversionPreference.ConvertBothPageAndMediaFileNames:
				this.appHost.namingRadio4.Checked = true;
				break;
			default:
				throw new Exception(StringDecoder.DecodeString(1133280996, 12L, 5, 5L));
			}
		}

		protected void ApplyBrowseButtonState()
		{
			// Shows the follow-redirects flag and strips a trailing asterisk from the Cancel and
			// OK button captions.
			this.appHost.hostCheck.Checked = this.preferences.GetFollowRedirects();
			this.TrimTrailingAsterisk(this.cancelButton);
			this.TrimTrailingAsterisk(this.okButton);
		}

		protected void ShowAllPreferences()
		{
			if (this.preferences == null)
			{
				return;
			}
			// Sections are shown in order save, download, parsing, privacy, cookie, mirroring,
			// then button state; nothing happens when no preferences are held.
			this.ShowSavePreference(this.preferences.savePreference);
			this.ShowDownloadPreference(this.preferences.downloadPreference);
			this.ShowParsingPreference(this.preferences.parsingPreference);
			this.ShowPrivacyPreference(this.preferences.privacyPreference);
			this.ShowCookiePreference();
			this.ShowMirroringPreference();
			this.ApplyBrowseButtonState();
		}

		public static string EnsureTrailingSlash(string c)
		{
			// The path is normalized, then the separator is appended if the last character is not
			// one. Indexing the last character means an empty normalized string throws
			// IndexOutOfRangeException.
			c = NetworkUtilities.NormalizePathText(c, 198, '\u0094');
			if (c[c.Length - 1] != DownloadWorker.PathSeparator)
			{
				c = c + DownloadWorker.PathSeparator;
			}
			return c;
		}

		public string GetSaveDirectory()
		{
			// The normalized text is written back into the box, and the directory is created if
			// absent; any exception from CreateDirectory propagates to ApplySavePreference.
			this.directoryTextBox.Text = ConfigPanel.EnsureTrailingSlash(this.directoryTextBox.Text);
			if (!Directory.Exists(this.directoryTextBox.Text))
			{
				Directory.CreateDirectory(this.directoryTextBox.Text);
			}
			return this.directoryTextBox.Text;
		}

		public string GetTmpDirectory()
		{
			if (this.customFolderOption.Checked)
			{
				return this.directoryTextBox.Text;
			}
			this.folderTextBox.Text = ConfigPanel.EnsureTrailingSlash(this.folderTextBox.Text);
			if (!Directory.Exists(this.folderTextBox.Text))
			{
				Directory.CreateDirectory(this.folderTextBox.Text);
			}
			return this.folderTextBox.Text;
		}

		public int GetSaveMethod()
		{
			// Radios are tested in order, and 3 is the fallback when none of the first three is
			// checked.
			if (this.askRadio.Checked)
			{
				return 0;
			}
			if (this.httpModeRadio.Checked)
			{
				return 1;
			}
			if (this.filesRadio.Checked)
			{
				return 2;
			}
			return 3;
		}

		public int GetFileNamePollutionMethod()
		{
			// Falls back to 1 whenever neither radio3 nor radio1 is checked.
			if (this.appHost.generalOptionRadio3.Checked)
			{
				return 0;
			}
			if (this.appHost.generalOptionRadio1.Checked)
			{
				return 2;
			}
			return 1;
		}

		public void SetDefaultDirectory()
		{
			this.directoryTextBox.Text = SavePreference.DefaultSaveDirectory();
		}

		public TabControl GetTabControl()
		{
			return this.mainTabs;
		}

		private void OnConnectionNumberChanged(object sender, EventArgs args)
		{
			// Keeps the count label in step with the track bar as it moves.
			this.appHost.connectionCountLabel.Text = this.appHost.connectionTrackBar.Value.ToString();
		}

		private void OnBrowseSaveDirectory(object sender, EventArgs args)
		{
			FolderBrowserDialog folderBrowserDialog0 = new FolderBrowserDialog();
			folderBrowserDialog0.Description = StringDecoder3.DecodeString(1, 1820858281, null);
			folderBrowserDialog0.SelectedPath = this.directoryTextBox.Text;
			// Any result other than OK keeps the existing directory text.
			if (DialogResult.OK != folderBrowserDialog0.ShowDialog(this))
			{
				return;
			}
			this.directoryTextBox.Text = folderBrowserDialog0.SelectedPath;
		}

		protected void ApplySavePreference(SavePreference c)
		{
			// message and failedControl name the step being attempted. They are switched to the
			// temporary-folder values only after the save directory succeeds, so the catch reports
			// and focuses the step that failed.
			string message = ConfigPanel.Caption;
			Control failedControl = this.directoryTextBox;
			try
			{
				c.saveDirectory = this.GetSaveDirectory();
				message = ConfigPanel.DefaultSettingsName;
				failedControl = this.folderTextBox;
				c.tmpDirectory = this.GetTmpDirectory();
			}
			catch (Exception)
			{
				this.mainTabs.SelectedTab = this.generalTab;
				MessageBox.Show(this, message, ProjectSettingsForm.FindContainerControl(this).Text, MessageBoxButtons.OK);
				this.ActiveControl = failedControl;
				if (this.ActiveControl is TextBox)
				{
					((TextBox)this.ActiveControl).SelectAll();
				}
				// Rethrowing stops the apply. saveMethod and the pollution method stay unassigned,
				// though saveDirectory may already hold the new value if only the temporary folder
				// failed.
				throw;
			}
			c.saveMethod = this.GetSaveMethod();
			c.fileNamePollutionControlMethod = this.GetFileNamePollutionMethod();
		}
	}
}

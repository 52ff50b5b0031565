/*
 * Wires the configuration panel's controls to the shared preferences object and exposes the panel
 * through IConfigView. Saving writes every preference section and then applies them, and the
 * view's save members wrap that in a guard that turns any exception into false. Button handlers
 * open modal dialogs built around this.preferences, while checkbox handlers enable or disable
 * related controls together. Each cookie row keeps its Cookie in the item's Tag, which the edit
 * handler reads back to refresh the row.
 */
using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
	public partial class ConfigPanel : UserControl, IConfigView
	{
		/// <summary>
		/// Runs once per type to fill the static display strings, and orders ThreadPriorities from
		/// Lowest to Highest so an index maps to a priority in ascending order.
		/// </summary>
		static ConfigPanel()
		{
			Caption = StringDecoder3.DecodeString(6, 1820858238, null);
			DefaultSettingsName = StringDecoder3.DecodeString(4, 1820858026, null);
			SaveErrorMessage = StringDecoder3.DecodeString(8, 1820858001, null);
			ErrorCaption = StringDecoder3.DecodeString(0, 1820857888, null);
			Heading = StringDecoder3.DecodeString(6, 1820857972, null);
			AuthenticationErrorMessage = StringDecoder3.DecodeString(0, 1820854676, null);
			AuthenticationLabel = StringDecoder3.DecodeString(1, 1820854723, null);
			ThreadPriorities = new ThreadPriority[]
			{
				ThreadPriority.Lowest,
				ThreadPriority.BelowNormal,
				ThreadPriority.Normal,
				ThreadPriority.AboveNormal,
				ThreadPriority.Highest
			};
		}

		/// <summary>
		/// Writes each section of the shared preferences from the panel, and calls ApplyPreferences
		/// only after every section has been written.
		/// </summary>
		public void SaveAllPreferences()
		{
			Preferences prefs = this.preferences;
			this.ApplySavePreference(prefs.savePreference);
			this.SaveParsingPreferences(prefs.parsingPreference);
			this.SaveDownloadPreferences(prefs.downloadPreference);
			this.SavePrivacyPreferences(prefs.privacyPreference);
			this.SaveCookiePreferences(prefs.GetCookiePreference());
			this.SaveMirroringPreferences(prefs.GetMirroringPreference());
			this.ApplyPreferences();
		}

		public string GetTitleText()
		{
			return StringDecoder3.DecodeString(7, 1820858294, null);
		}

		public string GetVersionText()
		{
			return ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372996, 9L);
		}

		public void ResetPreferences()
		{
			this.preferences.InitializePreferences();
		}

		public void RefreshView()
		{
			this.ShowAllPreferences();
		}

		/// <summary>
		/// Delegates to TrySaveSafely, so the ye and yh interface members end in the same guarded
		/// save.
		/// </summary>
		public bool TrySave()
		{
			return this.TrySaveSafely();
		}

		/// <summary>
		/// An exception from any section is swallowed and reported as false; sections saved before
		/// the failing one stay written.
		/// </summary>
		public bool TrySaveSafely()
		{
			try
			{
				this.SaveAllPreferences();
			}
			catch
			{
				return false;
			}
			return true;
		}

		void IConfigView.yo()
		{
			this.ReleaseResources();
		}

		Control IConfigView.yn()
		{
			return this.GetDirectoryBox();
		}

		string IConfigView.yx()
		{
			return this.GetTitleText();
		}

		string IConfigView.yy()
		{
			return this.GetVersionText();
		}

		void IConfigView.yw()
		{
			this.RefreshView();
		}

		bool IConfigView.ye()
		{
			return this.TrySaveSafely();
		}

		bool IConfigView.yh()
		{
			return this.TrySave();
		}

		private void OnEditParsingClick(object sender, EventArgs e)
		{
			this.ShowParsingDialog(PreferencePage.DisplayMode.Expanded);
		}

		/// <summary>
		/// Starts at the current text box path and writes the chosen path back only on OK, so
		/// cancelling leaves the text unchanged.
		/// </summary>
		private void OnBrowseFolderClick(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = StringDecoder3.DecodeString(5, 1820858285, null);
			dialog.SelectedPath = this.folderTextBox.Text;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.folderTextBox.Text = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Checking customFolderOption disables the folder box and browse button; unchecking it
		/// enables both again.
		/// </summary>
		private void OnCustomFolderChanged(object sender, EventArgs e)
		{
			if (this.customFolderOption.Checked)
			{
				this.folderTextBox.Enabled = false;
				this.browseButton.Enabled = false;
			}
			else
			{
				this.folderTextBox.Enabled = true;
				this.browseButton.Enabled = true;
			}
		}

		public static string GetPageInfoText()
		{
			return FileTypesPanel.JoinExtensions(PageInfo.DefaultExtensions());
		}

		private void OnEditDownloadClick(object sender, EventArgs e)
		{
			this.ShowParsingDialog(PreferencePage.DisplayMode.Compact);
		}

		/// <summary>
		/// The list and its add, edit and delete buttons are usable only when enableCheck and
		/// acceptCookiesBox are both checked.
		/// </summary>
		private void UpdateCookieButtons(object sender, EventArgs e)
		{
			this.cookieList.Enabled = this.enableCheck.Checked & this.acceptCookiesBox.Checked;
			this.appHost.addCookieButton.Enabled = this.enableCheck.Checked & this.acceptCookiesBox.Checked;
			this.appHost.editCookieButton.Enabled = this.enableCheck.Checked & this.acceptCookiesBox.Checked;
			this.deleteButton.Enabled = this.enableCheck.Checked & this.acceptCookiesBox.Checked;
		}

		/// <summary>
		/// The button states are recomputed afterwards because they depend on enableCheck, which
		/// has just followed acceptCookiesBox.
		/// </summary>
		private void UpdateCookieCheckboxes(object sender, EventArgs e)
		{
			this.appHost.cookieOptionCheck.Enabled = this.acceptCookiesBox.Checked;
			this.enableCheck.Enabled = this.acceptCookiesBox.Checked;
			this.UpdateCookieButtons(null, null);
		}

		/// <summary>
		/// Column order is name, value, domain, path; OnEditCookieClick relies on that order and on
		/// the Cookie kept in Tag.
		/// </summary>
		private void AddCookieItem(Cookie cookie)
		{
			string[] columns = new string[4];
			columns[0] = cookie.Name;
			columns[1] = cookie.Value;
			columns[2] = cookie.Domain;
			columns[3] = cookie.Path;
			ListViewItem item = new ListViewItem(columns);
			item.Tag = cookie;
			this.cookieList.Items.Add(item);
		}

		private void OnAddCookieClick(object sender, EventArgs e)
		{
			// The row is added only on OK, and the form is disposed whichever button closed it.
			CookieEditorForm form = new CookieEditorForm(null);
			if (form.ShowDialog(this) == DialogResult.OK)
			{
				this.AddCookieItem(form.GetCookie());
			}
			ControlCollectionHelper.RemoveControl<Control>(form, 342, 349);
			form.Dispose();
		}

		private void OnEditCookieClick(object sender, EventArgs e)
		{
			// Only the first selected row is edited, and with nothing selected the handler does
			// nothing.
			if (this.cookieList.SelectedItems.Count == 0)
				return;

			ListViewItem item = this.cookieList.SelectedItems[0];
			Cookie cookie = (Cookie)item.Tag;
			// On OK the four columns are re-read from the tagged Cookie object, in the same order
			// AddCookieItem used.
			if (new CookieEditorForm(cookie).ShowDialog(this) == DialogResult.OK)
			{
				item.SubItems[0].Text = cookie.Name;
				item.SubItems[1].Text = cookie.Value;
				item.SubItems[2].Text = cookie.Domain;
				item.SubItems[3].Text = cookie.Path;
			}
		}

		private void OnRemoveCookieClick(object sender, EventArgs e)
		{
			if (this.cookieList.SelectedItems.Count == 0)
				return;

			this.cookieList.Items.Remove(this.cookieList.SelectedItems[0]);
		}

		private void OnSessionCheckChanged(object sender, EventArgs e)
		{
			this.appHost.crawlOrderGroup.Enabled = this.autoSaveCheck.Checked;
		}

		/// <summary>
		/// Basic mode serves the links button and Advanced the scripts button, both over the shared
		/// preferences.
		/// </summary>
		private void OpenSpecialDialog(PreferencesPanel.PanelMode mode)
		{
			ChoiceDialog dialog = new ChoiceDialog(new PreferencesPanel(mode, this.preferences));
			dialog.ShowDialog(this);
		}

		private void OnOpenLinksClick(object sender, EventArgs e)
		{
			this.OpenSpecialDialog(PreferencesPanel.PanelMode.Basic);
		}

		private void OnOpenScriptsClick(object sender, EventArgs e)
		{
			this.OpenSpecialDialog(PreferencesPanel.PanelMode.Advanced);
		}

		/// <summary>
		/// The parsing button opens this page in Expanded mode and the download button in Compact
		/// mode.
		/// </summary>
		private void ShowParsingDialog(PreferencePage.DisplayMode mode)
		{
			ChoiceDialog dialog = new ChoiceDialog(new PreferencePage(this.preferences.parsingPreference, mode));
			dialog.ShowDialog(this);
		}

		private void HandleOkClick(object sender, EventArgs e)
		{
			// Returns when the checkbox already matches the stored follow-redirects setting, so
			// confirmation runs only on an actual change.
			if (this.appHost.hostCheck.Checked == this.preferences.GetFollowRedirects())
				return;

			bool knownAddresses = (this.projectContext != null) ? this.projectContext.IsDownloadFilesAtKnownAddresses() : false;
			string header = ExtensionHelpers.k(387215900, 26, 7) + (knownAddresses ? StringCodec.ResolveString(5, 'e', 1527787336) : CollectionCloner.V(6, 12, 425941291, null));
			string prefix = ExecAction.DecryptString(12, null, 531694926, 1);
			string pendingText = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336373108, 9L);
			string exploringText = StringDecoder3.DecodeString(6, 1820858346, null);
			string message = null;
			bool pending = (this.projectContext != null) ? this.projectContext.HasPendingDownloads() : false;

			// A null projectContext counts as no pending downloads and no exploring. Checking uses
			// the header, combined with the prefix when downloads are pending; unchecking picks
			// the exploring text or a fallback, then appends pendingText when downloads are
			// pending.
			if (this.appHost.hostCheck.Checked)
			{
				if (pending)
					message = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(prefix, ExtensionHelpers.k(387217423, 25, 7), header, 732, 703);
				else
					message = header;
			}
			else
			{
				bool exploring = (this.projectContext != null) && this.projectContext.IsExploringStructures();
				if (exploring)
					message = exploringText + ExtensionHelpers.k(387217423, 30, 7);
				else
					message = StringCodec.ResolveString(2, '_', 1527787343);

				if (pending)
					message = message + pendingText;
			}

			if (message == null)
				return;

			// The dialog is skipped when the normalized message matches a fixed string; otherwise
			// Cancel flips hostCheck back and returns before navigator.W runs.
			if (!OptionsPanel.MatchesText<string, string>(NetworkUtilities.NormalizePathText<string>(message, 379, '\u0129'), StringCodec.ResolveString(0, '\u0085', 1527787341), 381, 331))
			{
				DialogResult result = MessageDialog.ShowMessage(this, ExpressionHelpers.GetSystemIcon('\u02C4', 685), ProjectSettingsForm.FindContainerControl(this).Text, message, null, ExtensionHelpers.k(387216052, 7, 0));
				if (result == DialogResult.Cancel)
				{
					this.appHost.hostCheck.Checked = !this.appHost.hostCheck.Checked;
					return;
				}
			}

			if (this.appHost.hostCheck.Checked)
			{
				this.navigator.W(1);
			}
		}

		/// <summary>
		/// Adds one trailing '*' when the control's preference is set and strips all trailing '*'
		/// when it is not. Only cancelButton and okButton are accepted; any other control throws
		/// with its text in the message.
		/// </summary>
		private void TrimTrailingAsterisk(Control control)
		{
			bool marked = false;
			if (control == this.cancelButton)
			{
				// A null user agent fails the string test, so cancelButton is marked only for a
				// non-null string value.
				if (this.preferences.GetUserAgent() is string)
					marked = true;
			}
			else if (control == this.okButton)
			{
				if (this.preferences.GetHeaders() != null)
					marked = true;
			}
			else
			{
				throw new Exception(StringDecoder3.DecodeString(1, 1820858132, null) + control.Text);
			}

			if (marked)
			{
				if (!control.Text.EndsWith('*'.ToString()))
				{
					control.Text = control.Text + '*';
				}
			}
			else if (control.Text.EndsWith('*'.ToString()))
			{
				control.Text = control.Text.TrimEnd(new char[] { '*' });
			}
		}

		private void OnOpenDownloadDialog(object sender, EventArgs e)
		{
			ChoiceDialog dialog = new ChoiceDialog(new PreferencesPanel2(this.preferences));
			dialog.ShowDialog(this);
			// Refreshes the cancelButton marker so it reflects the user agent as it stands once
			// the dialog has closed.
			this.TrimTrailingAsterisk(this.cancelButton);
		}
	}
}

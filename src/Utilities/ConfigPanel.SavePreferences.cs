/*
 * Copies the values of this settings panel's controls into preference objects for downloads,
 * parsing, privacy, cookies and mirroring, and applies a change to the hostCheck setting to a
 * loaded project. Each Save method reads controls from the panel itself and from appHost. On bad
 * input it switches to the tab holding the field, shows a message, focuses the field and throws,
 * so the caller gets the failure after the user has been told. Fields written before the failing
 * one stay written, so a preference object can be left partly updated. ApplyPreferences stores the
 * checkbox state and, when downloads are pending, either marks the project completed or calls
 * ApplyProjectJobs to strip job tree nodes.
 */
using System;
using System.Net;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
  public partial class ConfigPanel : UserControl, IConfigView
  {

    /// <summary>
    /// Connection count and priority are set before any parsing, so they are kept even if a later
    /// text box fails to parse.
    /// </summary>
    protected void SaveDownloadPreferences(DownloadPreference preference)
    {
      preference.connectionNumber = this.appHost.connectionTrackBar.Value;
      if (this.appHost.priorityComboBox.SelectedIndex != -1)
        preference.threadPriority = ConfigPanel.ThreadPriorities[this.appHost.priorityComboBox.SelectedIndex];
      // focusControl follows each box just before it is parsed, so the catch block can focus the
      // one that threw. For example, "abc" in retryTextBox throws at the retry parse while
      // focusControl is retryTextBox.
      object focusControl = this.connectionTimeoutBox;
      try
      {
        preference.connectionTimeoutSec = int.Parse(this.connectionTimeoutBox.Text);
        focusControl = this.appHost.retryTextBox;
        preference.connectionRetries = int.Parse(this.appHost.retryTextBox.Text);
        focusControl = this.pauseSecBox;
        preference.connectionPauseSec = int.Parse(this.pauseSecBox.Text);
        focusControl = this.appHost.connectionTextBox;
        // TryParse never throws and sets its out value to 0 on failure, so a non-numeric entry
        // gives 0. A value above Limits.MaxBytes falls back to Limits.NoLimit.
        int state = Limits.NoLimit;
        int.TryParse(this.appHost.connectionTextBox.Text, out state);
        if (state != Limits.NoLimit && state > Limits.MaxBytes)
          state = Limits.NoLimit;
        preference.SetState(state);
      }
      catch (Exception ex)
      {
        // Runs for any parse failure, including overflow. It shows the connection tab before the
        // message box, then selects the whole text so the user can retype it.
        this.mainTabs.SelectedTab = this.appHost.connectionTab;
        MessageBox.Show((IWin32Window) this, ConfigPanel.SaveErrorMessage, ProjectSettingsForm.FindContainerControl(this).Text, MessageBoxButtons.OK);
        this.ActiveControl = (Control) focusControl;
        if (focusControl is TextBox)
          ((TextBox) focusControl).SelectAll();
        throw ex;
      }
    }

    /// <summary>
    /// An index of -1 means no combo selection, so the existing priority is left unchanged. Any
    /// other index must be within ThreadPriorities.
    /// </summary>
    public static void SetThreadPriority(ParsingPreference preference, int index)
    {
      if (index != -1)
      {
        preference.threadPriority = ConfigPanel.ThreadPriorities[index];
      }
    }

    public static void SetShouldParseScripts(ParsingPreference preference, bool shouldParseScripts)
    {
      preference.shouldParseScripts = shouldParseScripts;
    }

    protected void SaveParsingPreferences(ParsingPreference bp)
    {
      // Uses the same focus-tracking pattern as SaveDownloadPreferences, with the focus and error
      // shown on the advanced tab.
      object focusControl = this.includeTextBox;
      try
      {
        bp.connectionTimeoutSec = int.Parse(this.includeTextBox.Text);
        focusControl = this.appHost.extensionBox2;
        bp.connectionRetries = int.Parse(this.appHost.extensionBox2.Text);
        focusControl = this.appHost.extensionBox3;
        bp.connectionPauseSec = int.Parse(this.appHost.extensionBox3.Text);
        int limit = CacheLimits.MinCacheBytes;
        int.TryParse(this.parsingLimitBox.Text, out limit);
        focusControl = this.navigator;
        // When hostCheck is checked and navigator.G() returns more than 1, the user is asked on
        // the advanced tab. Answering Yes saves 1 instead of the navigator's value.
        int savedValue = this.navigator.G();
        if (this.appHost.hostCheck.Checked && this.navigator.G() > 1)
        {
          this.mainTabs.SelectedTab = this.advancedTab;
          if (DialogResult.Yes == MessageBox.Show((IWin32Window) this, ConfigPanel.AuthenticationLabel, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            savedValue = 1;
        }
        bp.SetSavedValue(savedValue);
        // A limit above CacheLimits.MaxCacheBytes is replaced by CacheLimits.MinCacheBytes. As
        // with TryParse above, non-numeric text gives 0.
        if (limit != CacheLimits.MinCacheBytes && limit > CacheLimits.MaxCacheBytes)
          limit = CacheLimits.MinCacheBytes;
        focusControl = this.parsingLimitBox;
        bp.SetCurrentValue(limit);
      }
      catch (Exception ex)
      {
        this.mainTabs.SelectedTab = this.advancedTab;
        MessageBox.Show((IWin32Window) this, ConfigPanel.ErrorCaption, ProjectSettingsForm.FindContainerControl(this).Text, MessageBoxButtons.OK);
        this.ActiveControl = (Control) focusControl;
        if (this.ActiveControl is TextBox)
          ((TextBox) this.ActiveControl).SelectAll();
        throw ex;
      }
    }

    protected void SavePrivacyPreferences(PrivacyPreference preference)
    {
      // Both boxes blank clears the authentication. Matching trimmed values build a new
      // Authentication. Any mismatch clears both boxes, refocuses the first box and throws.
      string password = this.appHost.passwordTextBox.Text.Trim();
      if (password == "" && this.authValueBox.Text.Trim() == "")
      {
        preference.projectAuthentication = (Authentication) null;
        return;
      }
      if (password == this.authValueBox.Text.Trim())
      {
        preference.projectAuthentication = new Authentication(ConfigPanel.Heading, password, this.authHintBox.Text.Trim());
        return;
      }
      this.mainTabs.SelectTab(this.appHost.authenticationTab);
      MessageBox.Show((IWin32Window) this, ConfigPanel.AuthenticationErrorMessage, ProjectSettingsForm.FindContainerControl(this).Text, MessageBoxButtons.OK);
      this.appHost.passwordTextBox.Text = "";
      this.authValueBox.Text = "";
      this.ActiveControl = (Control) this.appHost.passwordTextBox;
      if (this.ActiveControl is TextBox)
        ((TextBox) this.ActiveControl).SelectAll();
      throw new Exception("User Name and Password should not be empty!");
    }

    public void SaveCookiePreferences(CookiePreference preference)
    {
      preference.shouldAcceptAndReturnCookies = this.acceptCookiesBox.Checked;
      preference.shouldImportInternetExplorerCookies = this.appHost.cookieOptionCheck.Checked;
      preference.shouldUseCustomCookies = this.enableCheck.Checked;
      // With an empty list, customCookies is reset to empty.
      if (this.cookieList.Items.Count <= 0)
      {
        preference.customCookies = new Cookie[0];
        return;
      }
      // Each list item's Tag is cast to Cookie, keeping list order. The cast throws if a Tag is
      // not a Cookie.
      preference.customCookies = new Cookie[this.cookieList.Items.Count];
      int index = 0;
      int count = this.cookieList.Items.Count;
      while (index < count)
      {
        preference.customCookies[index] = (Cookie) this.cookieList.Items[index].Tag;
        checked { ++index; }
      }
    }

    public void SaveMirroringPreferences(MirroringPreference preference)
    {
      // The two flags are written before the radio checks, so they stay set even if neither radio
      // chain matches and an exception is thrown. In each chain the first checked radio wins.
      preference.shouldLocalizeLinks = this.autoSaveCheck.Checked;
      preference.shouldAppendDefaultPageFileExtension = this.appHost.optionsCheckBox.Checked;
      if (this.depthRadio.Checked)
        preference.unretrievedLinkPreference = MirroringPreference.UnretrievedLinkPreference.LinkToMessageForExplanation;
      else if (this.appHost.crawlOrderRadio3.Checked)
        preference.unretrievedLinkPreference = MirroringPreference.UnretrievedLinkPreference.LinkToInternetAddress;
      else if (this.breadthRadio.Checked)
        preference.unretrievedLinkPreference = MirroringPreference.UnretrievedLinkPreference.LinkToFileDirectory;
      else if (this.linkMessageRadio.Checked)
        preference.unretrievedLinkPreference = MirroringPreference.UnretrievedLinkPreference.LinkToFileLocation;
      else
        throw new Exception("Wrong Unretrieved Link Option Selected!");
      if (this.appHost.namingRadio1.Checked)
        preference.fileNameConversionPreference = MirroringPreference.FileNameConversionPreference.DoNotConvertAnyFileNames;
      else if (this.appHost.namingRadio2.Checked)
        preference.fileNameConversionPreference = MirroringPreference.FileNameConversionPreference.ConvertOnlyPageFileNames;
      else if (this.convertMediaNamesRadio.Checked)
        preference.fileNameConversionPreference = MirroringPreference.FileNameConversionPreference.ConvertOnlyMediaFileNames;
      else if (this.appHost.namingRadio4.Checked)
        preference.fileNameConversionPreference = MirroringPreference.FileNameConversionPreference.ConvertBothPageAndMediaFileNames;
      else
        throw new Exception("Wrong File Name Conversion Option Selected!");
    }

    /// <summary>
    /// Non-blank text is split into words and passed to pageInfo.j. Blank text selects tp, shows a
    /// message captioned with the container's text, or uc.Text if there is no container, and
    /// focuses tb. It then either throws or returns false, depending on shouldThrow.
    /// </summary>
    internal static bool ValidateAndApplyPageInfo(ParsingPreference cp, TextBox tb, UserControl uc, TabControl tc, TabPage tp, bool shouldThrow)
    {
      if (tb.Text.Trim() != "")
      {
        cp.pageInfo.j(FileTypesPanel.SplitWords(tb.Text));
        return true;
      }
      tc.SelectTab(tp);
      Control container = ProjectSettingsForm.FindContainerControl(uc);
      MessageBox.Show((IWin32Window) null, ConfigPanel.Heading, container == null ? uc.Text : container.Text, MessageBoxButtons.OK);
      uc.ActiveControl = (Control) tb;
      if (uc.ActiveControl is TextBox)
        ((TextBox) uc.ActiveControl).SelectAll();
      if (shouldThrow)
        throw new Exception("The text field that has the focus is not a valid one!");
      return false;
    }

    /// <summary>
    /// A null context is a no-op. A context in a terminal state is set to ready before the jobs are
    /// changed and refreshed afterwards.
    /// </summary>
    internal static void ApplyProjectJobs(ProjectHost2 ax, ProjectContext rt)
    {
      if (rt == null)
        return;
      bool flag1 = false;
      if (rt.IsInTerminalState())
      {
        ProjectStateMachine.SetStateReady(ax);
        flag1 = true;
      }
      JobQueue[] jobQueues = rt.GetAllQueues() as JobQueue[];
      // BeginUpdate/EndUpdate batch the node removals so the tree repaints once. Only jobs with a
      // nonzero level lose their node, and the reference is nulled so it is not removed twice.
      ax.GetJobTree().BeginUpdate();
      int index = 0;
      while (index < jobQueues.Length)
      {
        JobQueue current = jobQueues[index];
        current.Reset();
        while (current.MoveNext())
        {
          JobType jobType = current.CurrentJob;
          if (jobType.level != 0 && jobType.treeNode != null)
          {
            jobType.treeNode.Remove();
            jobType.treeNode = (TreeNode) null;
          }
        }
        ++index;
      }
      ax.GetJobTree().EndUpdate();
      if (flag1)
        ProjectStateMachine.RefreshState(ax);
    }

    public void ApplyPreferences()
    {
      // The change flag must be computed before SetFollowRedirects overwrites the stored value.
      bool flag1 = this.appHost.hostCheck.Checked != this.preferences.GetFollowRedirects();
      bool hasPendingDownloads = this.projectContext != null && this.projectContext.HasPendingDownloads();
      this.preferences.SetFollowRedirects(this.appHost.hostCheck.Checked);
      // Checked marks the project completed only if the setting changed and downloads are pending.
      // Unchecked with pending downloads strips job nodes, whether or not it changed.
      if (this.appHost.hostCheck.Checked)
      {
        if (flag1 && hasPendingDownloads)
          ProjectStateMachine.SetStateCompleted(this.appHost.jC);
      }
      else if (hasPendingDownloads)
        ConfigPanel.ApplyProjectJobs(this.appHost.jC, this.projectContext);
    }
  }
}

/*
 * A Windows Forms user control for editing crawler and project settings. Both constructors store
 * appHost.jC, the project context (left null by the application-context overload) and the
 * preferences, then call InitializeView. InitializeView runs the designer setup, rearranges the
 * tabs in BuildLayout, fills the fields, attaches input filters and a sorter, and applies the
 * theme. After construction, ApplyProjectMode rebuilds the visible tabs for the project's mode,
 * and TryAppendFileSuffix adds a folder named after the single start address's site to the
 * directory box. The controls held in appHost and the shared preferences object are the state that
 * these steps share.
 */
namespace Utilities
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Velrinia.WebSpider;

    public partial class ConfigPanel : UserControl, IConfigView
    {
        public static readonly string Caption;
        public static readonly string DefaultSettingsName;
        public static readonly string SaveErrorMessage;
        public static readonly string ErrorCaption;
        public static readonly string Heading;
        public static readonly string AuthenticationErrorMessage;
        public static readonly string AuthenticationLabel;
        public static readonly ThreadPriority[] ThreadPriorities;
        private Container components = null;
        private TabControl mainTabs;
        private TabPage generalTab;
        private TextBox connectionTimeoutBox;
        private TextBox includeTextBox;
        private TextBox pauseSecBox;
        private TextBox authHintBox;
        private TextBox folderTextBox;
        private TextBox authValueBox;
        private TextBox directoryTextBox;
        private TextBox parsingLimitBox;
        private ListView cookieList;
        private PictureBox crawlIconBox;
        private PictureBox stopIconBox;
        private PictureBox firstIconBox;
        private PictureBox secondIconBox;
        private PictureBox thirdIconBox;
        private RadioButton filesRadio;
        private RadioButton httpModeRadio;
        private RadioButton askRadio;
        private RadioButton breadthRadio;
        private RadioButton linkMessageRadio;
        private RadioButton depthRadio;
        private CheckBox acceptCookiesBox;
        private CheckBox enableCheck;
        private CheckBox autoSaveCheck;
        private Button okButton;
        private Button cancelButton;
        private Button targetButton;
        private Button browseButton;
        private Button deleteButton;
        private HeaderGroupBox dialogs;
        private HeaderGroupBox depthPanel;
        private HeaderGroupBox extensionPanel;
        private HeaderGroupBox excludePanel;
        private HeaderGroupBox bottomPanel;
        private HeaderGroupBox controlsPanel;
        private HeaderGroupBox optionsPanel;
        private HeaderGroupBox hostPanel;
        private HeaderGroupBox targetPanel;
        private TabPage advancedTab;
        private TabPage settingsTab;
        /// <summary>
        /// Stays null when the panel is built from the application context; it is protected, so
        /// subclasses can read it.
        /// </summary>
        protected Velrinia.WebSpider.ProjectContext projectContext = null;
        /// <summary>
        /// The same preferences object is passed to the preferences dialog opened by
        /// OnConfigureClick, so edits made there land here.
        /// </summary>
        private Preferences preferences = null;
        /// <summary>
        /// Created in BuildLayout rather than by the designer code.
        /// </summary>
        private EnumerableHelper navigator;
        private Label extensionLabel;
        private Label sizeLabel;
        private Label depthLabel;
        private Label pathLabel;
        private Label fileCountLabel;
        private Label customLabel;
        private Label resultsLabel;
        private Label fileNameLabel;
        private ColumnHeader nameColumn;
        private ColumnHeader sizeColumn;
        private System.Windows.Forms.RadioButton customFolderOption;
        private RadioButton multiFileRadio;
        private RadioButton saveAllRadio;
        private RadioButton convertMediaNamesRadio;
        /// <summary>
        /// The field initializer runs before either constructor body, so the constructors can
        /// assign appHost.jC. Its tabs, groups and buttons are rearranged in BuildLayout and
        /// ApplyProjectMode.
        /// </summary>
        private PageResults.ResultEnumerator.BoundControlSet appHost = new PageResults.ResultEnumerator.BoundControlSet();

        /// <summary>
        /// Reads applicationContext.preferences straight away, so a null applicationContext throws
        /// a NullReferenceException.
        /// </summary>
        public ConfigPanel(ProjectHost2 ckroot, Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext applicationContext)
        {
            this.appHost.jC = ckroot as ProjectHost2;
            this.projectContext = null;
            this.preferences = applicationContext.preferences;
            this.InitializeView();
        }

        /// <summary>
        /// Reads context.preferences, so context must not be null.
        /// </summary>
        public ConfigPanel(ProjectHost2 ckroot, Velrinia.WebSpider.ProjectContext context)
        {
            this.appHost.jC = ckroot as ProjectHost2;
            this.projectContext = context;
            this.preferences = context.preferences;
            this.InitializeView();
        }

        /// <summary>
        /// Adds the navigator control to the advanced tab, tidies the other tabs and wires up the
        /// configure button. It assumes InitializeComponent has already run and that the advanced
        /// tab and appHost.connectionTab each hold at least one control.
        /// </summary>
        private void BuildLayout()
        {
            // The navigator takes the position of the advanced tab's first control. Add appends
            // it, so the loop below moves every other control down by the navigator's height. For
            // example, with a 40-pixel navigator, a control at Y=8 moves to Y=48.
            Control control = this.navigator = new EnumerableHelper();
            control.Location = this.advancedTab.Controls[0].Location;
            this.advancedTab.Controls.Add(control);
            IEnumerator enumerator = this.advancedTab.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control current = (Control) enumerator.Current;
                    if (current != control)
                    {
                        current.Location = new Point(current.Location.X, current.Location.Y + control.ClientSize.Height);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // A copy is walked: removing from the collection itself skips the next control.
            enumerator = new ArrayList(this.appHost.downloadGroup.Controls).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control current = (Control) enumerator.Current;
                    // Only Buttons and PictureBoxes stay in downloadGroup.
                    if (!(current is Button) && !(current is PictureBox))
                    {
                        this.appHost.downloadGroup.Controls.Remove(current);
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            // editDownloadButton takes over openScriptsButton's position and size, and
            // editParsingButton takes over targetButton's.
            this.appHost.editDownloadButton.Text = ExecAction.DecryptString(10, null, 531694110, 4);
            this.appHost.editDownloadButton.Location = this.appHost.openScriptsButton.Location;
            this.appHost.editDownloadButton.Size = this.appHost.openScriptsButton.Size;
            this.appHost.editParsingButton.Location = this.targetButton.Location;
            this.appHost.editParsingButton.Size = this.targetButton.Size;
            // For example, if extensionPanel has TabIndex 5, targetPanel becomes 4 and the
            // navigator becomes 3, so focus reaches the navigator first.
            this.targetPanel.TabIndex = this.extensionPanel.TabIndex - 1;
            control.TabIndex = this.targetPanel.TabIndex - 1;
            // A suffix is appended to the existing tab text, not substituted for it.
            this.advancedTab.Text = this.advancedTab.Text + ExecAction.DecryptString(15, null, 531696102, 8);
            // The same shift-down pattern as for the navigator, this time using bottomPanel's
            // height on the connection tab.
            this.bottomPanel.Location = this.appHost.connectionTab.Controls[0].Location;
            enumerator = this.appHost.connectionTab.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Control current = (Control) enumerator.Current;
                    if (current != this.bottomPanel)
                    {
                        current.Location = new Point(current.Location.X, current.Location.Y + this.bottomPanel.ClientSize.Height);
                    }
                }
            }
            finally
            {
                IDisposable disposable2 = enumerator as IDisposable;
                if (disposable2 != null)
                {
                    disposable2.Dispose();
                }
            }
            // Puts bottomPanel just before connectionGroup in the tab order.
            this.bottomPanel.TabIndex = this.appHost.connectionGroup.TabIndex - 1;
            // These controls are forced visible here, whatever the designer set.
            this.appHost.editParsingButton.Visible = true;
            this.enableCheck.Visible = true;
            this.cookieList.Visible = true;
            this.appHost.addCookieButton.Visible = true;
            this.appHost.editCookieButton.Visible = true;
            this.deleteButton.Visible = true;
            // BuildLayout runs once per InitializeView call, so this handler is attached once for
            // each call.
            this.okButton.Click += new System.EventHandler(this.OnConfigureClick);
            this.okButton.Visible = true;
        }

        /// <summary>
        /// Shows a modal dialog owned by this control and ignores its result. TrimTrailingAsterisk
        /// is called on okButton whether or not the dialog was cancelled.
        /// </summary>
        private void OnConfigureClick(object sender, EventArgs e)
        {
            new ChoiceDialog(new PreferencesPanel3(this.preferences)).ShowDialog(this);
            this.TrimTrailingAsterisk(this.okButton);
        }

        protected void InitializeView()
        {
            // Must run first, because every later step reads controls that it creates.
            this.InitializeComponent();
            this.appHost.connectionIcon.Image = this.appHost.targetIcon.Image;
            this.BuildLayout();
            this.SetDefaultDirectory();
            this.ShowAllPreferences();
            NumericInputFilter.AttachKeyPressFilter(this.pauseSecBox);
            NumericInputFilter.AttachKeyPressFilter(this.appHost.retryTextBox);
            NumericInputFilter.AttachKeyPressFilter(this.connectionTimeoutBox);
            NumericInputFilter.AttachKeyPressFilter(this.appHost.extensionBox3);
            NumericInputFilter.AttachKeyPressFilter(this.appHost.extensionBox2);
            NumericInputFilter.AttachKeyPressFilter(this.includeTextBox);
            NumericInputFilter.AttachKeyPressFilter(this.parsingLimitBox);
            NumericInputFilter.AttachKeyPressFilter(this.appHost.connectionTextBox);
            this.cookieList.ListViewItemSorter = new ColumnSorter(this.cookieList);
            // Theming runs last, after BuildLayout has added the navigator, so the navigator is in
            // the control tree when the collection is themed.
            ControlStyler2.ApplyThemeToCollection(this.Controls);
            this.directoryTextBox.Select();
        }

        /// <summary>
        /// Returns the first dot-separated label of the root domain with its first letter in upper
        /// case, not a file extension. For example, if GetRootDomain returns "example.com", the
        /// result is "Example". A host with no dot is used whole.
        /// </summary>
        public static string GetFileExtension(string topURL)
        {
            string host = CrawlController.GetRootDomain(topURL, false);
            int index = host.IndexOf('.');
            string name = (index == -1) ? host : host.Substring(0, index);
            // An empty label, such as one from a host that starts with '.', is returned unchanged.
            if (name.Length <= 0)
            {
                return name;
            }
            // char + string concatenates to a string. A one-letter label gets the resolved string
            // appended after its upper-cased letter.
            return char.ToUpper(name[0]) + ((name.Length > 1) ? name.Substring(1) : StringCodec.ResolveString(5, 'w', 1527787336));
        }

        /// <summary>
        /// Acts only when r() returns 1, using the first element of H(). The result is true only if
        /// that branch completes.
        /// </summary>
        internal bool TryAppendFileSuffix(Velrinia.WebSpider.ProjectContext context)
        {
            bool flag = false;
            try
            {
                if (context.mainJobAdapter.r() == 1)
                {
                    string name = GetFileExtension(context.mainJobAdapter.H()[0]);
                    // Both checks make repeated calls harmless. For example, "C:\Downloads"
                    // becomes "C:\Downloads\" and then "C:\Downloads\Example\", and a second call
                    // finds that suffix and changes nothing.
                    if (!this.directoryTextBox.Text.EndsWith(DownloadWorker.PathSeparator.ToString()))
                    {
                        this.directoryTextBox.Text = this.directoryTextBox.Text + DownloadWorker.PathSeparator;
                    }
                    if (!this.directoryTextBox.Text.EndsWith(name + DownloadWorker.PathSeparator))
                    {
                        this.directoryTextBox.Text = this.directoryTextBox.Text + name + DownloadWorker.PathSeparator;
                    }
                    flag = true;
                }
            }
            catch
            {
            }
            return flag;
        }

        public void ApplyProjectMode(Velrinia.WebSpider.ProjectContext context)
        {
            object obj2 = context.GetAdditionalProperty(Velrinia.WebSpider.ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);
            // With no mode stored, the tabs are left exactly as they are.
            if (obj2 == null)
            {
                return;
            }
            // Clearing and re-adding the full set in a fixed order means repeated calls start from
            // the same state, so removals don't build up.
            this.mainTabs.TabPages.Clear();
            this.mainTabs.TabPages.AddRange(new TabPage[] { this.generalTab, this.advancedTab, this.appHost.connectionTab, this.appHost.optionsTab, this.appHost.cookiesTab, this.appHost.authenticationTab, this.settingsTab });
            // Unboxing needs the stored object to be this enum or its underlying integer type; any
            // other type throws an InvalidCastException.
            switch ((Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM) obj2)
            {
                // Crawl and explore modes drop the general tab and appHost.connectionTab. They then fall
                // through to the shared code below, which also drops optionsTab and selects the first tab.
                case Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM.CRAWL_WEBSITE_FOR_FILES:
                case Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM.EXPLORE_WEBSITE_STRUCTURES:
                    this.mainTabs.TabPages.Remove(this.generalTab);
                    this.mainTabs.TabPages.Remove(this.appHost.connectionTab);
                    break;

                // This mode keeps general and appHost.connectionTab but drops advanced and optionsTab. That leaves
                // general, appHost.connectionTab, cookiesTab, authenticationTab and settings.
                case Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES:
                    this.mainTabs.TabPages.Remove(this.advancedTab);
                    this.mainTabs.TabPages.Remove(this.appHost.optionsTab);
                    this.hostPanel.Enabled = false;
                    // Index 1 here is appHost.connectionTab, based on the tab order left by the removals
                    // above. The return skips the shared code below.
                    this.mainTabs.SelectedTab = this.mainTabs.TabPages[1];
                    return;
            }
            // Reached by every mode except download-at-known-addresses. Mirror and any other mode
            // keep every tab except optionsTab.
            this.mainTabs.TabPages.Remove(this.appHost.optionsTab);
            // For crawl and explore modes, index 0 is the advanced tab. For the other modes
            // reaching here, it is the general tab.
            this.mainTabs.SelectedIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            // components starts as null, so the container is disposed only if something has
            // assigned it, and only on an explicit Dispose call.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

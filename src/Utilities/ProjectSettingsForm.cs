/*
 * Runs a multi-page project settings dialog in one of two modes, chosen by the constructor.
 * Standard mode builds a new project from the application's preferences, stacks the five pages
 * from CreatePages in the content panel and steps through them with Back and Next; the last page
 * saves the project and hands it to the host. Custom mode edits an existing project: four pages
 * are built, the navigation buttons give way to a single save button, and side buttons switch
 * pages directly; saving checks every page in order. In Standard mode, currentPageIndex and
 * activePages are the shared state: each navigation handler moves the index, then refreshes the
 * title, heading, visibility and focus in that order. Every close, in either mode, opens a URL
 * built from the host's home URL.
 */
namespace Utilities
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Windows.Forms;
    using Velrinia.WebSpider;
    using Velrinia.Utility.Data;

    public class ProjectSettingsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Records which constructor built the form; Next and Cancel check it to decide whether to
        /// run Standard-only steps.
        /// </summary>
        public enum OpenMode : short
        {
            Standard = 0,
            Custom = 1,
        }

        /// <summary>
        /// Indexes allPages through GetPage; the five values match the order pages are placed in
        /// CreatePages (mode, download, parsing, file types, config).
        /// </summary>
        public enum PageSlot : short
        {
            First = 0,
            Second = 1,
            Third = 2,
            Fourth = 3,
            Fifth = 4,
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct DialogControls
        {
            internal System.Windows.Forms.Panel HeaderPanel;
            internal HeaderGroupBox Settings;
            internal System.Windows.Forms.TextBox UrlBox;
            internal Velrinia.WebSpider.ProjectContext Project;
            internal System.Windows.Forms.Label StatusLabel;
            internal System.Windows.Forms.ToolTip Tips;
            internal System.Windows.Forms.ImageList Icons;
            internal ProjectHost2 Host;
            internal System.Windows.Forms.Button NextButton;
            internal System.Windows.Forms.Button PrevButton;
        }

        /// <summary>
        /// firstPageIndex is never assigned and so stays 0; both constructors set the other three
        /// to 1 to 3. In Custom mode each value is, at once, a position in activePages, a child
        /// index in the side button panel and an index into buttonImages.
        /// </summary>
        private readonly int firstPageIndex;
        private readonly int secondPageIndex;
        private readonly int thirdPageIndex;
        private readonly int fourthPageIndex;

        private System.Windows.Forms.Button backButton;
        /// <summary>
        /// In Standard mode this is a new context that the pages fill in; in Custom mode it is the
        /// caller's context, edited in place.
        /// </summary>
        protected Velrinia.WebSpider.ProjectContext Project;
        protected Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext AppContext;

        private System.Windows.Forms.GroupBox bottomLine;
        private System.Windows.Forms.Panel contentPanel;
        private ProjectHost2 host;

        private System.Windows.Forms.PictureBox logoPicture;
        private System.Windows.Forms.ImageList logoImages;

        /// <summary>
        /// The mode, download and config pages, shared with allPages; UseFallbackPages makes this
        /// the navigated set.
        /// </summary>
        private IConfigView[] fallbackPages;
        internal OpenMode mode;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Panel middlePanel;
        private System.Windows.Forms.Panel sidePanel;
        private System.Windows.Forms.PictureBox sideImage;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox headerLine;
        private System.Windows.Forms.Button finishButton;
        private System.Windows.Forms.ImageList buttonImages;

        /// <summary>
        /// allPages holds the five Standard-mode pages; activePages is the set that navigation, the
        /// step count, visibility and Dispose work on; currentPageIndex is a position in
        /// activePages, and because Back is hidden on the first page the decrement in OnBackClicked
        /// never starts from 0.
        /// </summary>
        private IConfigView[] allPages;
        private IConfigView[] activePages;
        private ushort currentPageIndex;

        /// <summary>
        /// Calls Bootstrap.Q once, before the type is first used.
        /// </summary>
        static ProjectSettingsForm()
        {
            Bootstrap.Q();
        }

        /// <summary>
        /// Standard (wizard) constructor. InitializeComponent must come first because sideImage and
        /// every later control reference come from it.
        /// </summary>
        public ProjectSettingsForm(ProjectHost2 host)
        {
            this.secondPageIndex = 1;
            this.thirdPageIndex = 2;
            this.fourthPageIndex = 3;
            this.mode = OpenMode.Standard;

            InitializeComponent();
            this.sideImage.SizeMode = PictureBoxSizeMode.StretchImage;

            this.host = host;
            this.DialogResult = DialogResult.None;
            Project = new Velrinia.WebSpider.ProjectContext();
            // Project preferences come from Clone on the application context's preferences, not
            // from the context object itself.
            this.Project.preferences = (Velrinia.WebSpider.Preferences)host.GetApplicationContext().preferences.Clone();
            this.AppContext = host.GetApplicationContext();
            this.currentPageIndex = 0;
            // CreatePages must run before ActivatePages, which reads activePages[0] and adds every
            // active page to the content panel.
            CreatePages();
            ActivatePages();
            InitializeExitHandler();
            // Theming runs last, once the designer controls and the pages are all in place.
            ControlStyler2.ApplyThemeToCollection(this.Controls);
        }

        /// <summary>
        /// Custom (editor) constructor. No control exists until InitializeFromContext calls
        /// InitializeComponent, so nothing before that call may touch a control field.
        /// </summary>
        public ProjectSettingsForm(Velrinia.WebSpider.ProjectContext projectContext, ProjectHost2 host)
        {
            this.secondPageIndex = 1;
            this.thirdPageIndex = 2;
            this.fourthPageIndex = 3;
            this.mode = OpenMode.Custom;

            this.Project = projectContext;
            this.host = host;
            this.AppContext = host.GetApplicationContext();
            InitializeExitHandler();
            InitializeFromContext();
        }

        /// <summary>
        /// Both constructors call this, so the closing URL opens in both modes.
        /// </summary>
        private void InitializeExitHandler()
        {
            this.Closing += new System.ComponentModel.CancelEventHandler(ProjectSettingsForm_Closing);
        }

        /// <summary>
        /// Replaces the designer side image with one loaded from a fixed file path; any exception
        /// is swallowed, which leaves the designer image in place.
        /// </summary>
        private void SetTheLogo()
        {
            try
            {
                this.sideImage.Image = Image.FromFile("/private/initialSettings/images/imageable/yourLogo2019.jpg");
            }
            catch
            {
            }
        }

        public Velrinia.WebSpider.ProjectContext GetProjectContext()
        {
            return this.Project;
        }

        public ProjectHost2 GetHost()
        {
            return this.host;
        }

        /// <summary>
        /// This order fixes the PageSlot mapping. fallbackPages reuses the same instances, so a
        /// page keeps its state whichever set is active.
        /// </summary>
        protected void CreatePages()
        {
            IConfigView modePage = new ProjectModePage(this);
            IConfigView downloadPage = new DownloadPanel(this.host, this.Project);
            IConfigView parsingPage = new ParsingSettingsPanel(this, this.Project);
            IConfigView fileTypesPage = new FileTypesPanel(this.Project, this.host);
            ConfigPanel configPage = new ConfigPanel(this.host, this.Project);
            configPage.Location = new System.Drawing.Point(15, 20);

            this.allPages = new IConfigView[] { modePage, downloadPage, parsingPage, fileTypesPage, configPage };
            this.fallbackPages = new IConfigView[] { modePage, downloadPage, configPage };
            this.activePages = this.allPages;
        }

        /// <summary>
        /// Reads allPages whatever the active set is, and allPages is only filled by CreatePages in
        /// Standard mode.
        /// </summary>
        public IConfigView GetPage(PageSlot slot)
        {
            return this.allPages[(int)slot];
        }

        /// <summary>
        /// Only swaps the array. ActivatePages adds allPages to the content panel by default, so
        /// the controls are already present; currentPageIndex is not reset.
        /// </summary>
        public void UsePageSet()
        {
            this.activePages = this.allPages;
        }

        /// <summary>
        /// Swaps to the three-page set. The step count in UpdateTitle and the last-page test in
        /// OnNextClicked then use length 3, and currentPageIndex keeps its value.
        /// </summary>
        public void UseFallbackPages()
        {
            this.activePages = this.fallbackPages;
        }

        /// <summary>
        /// Needs the Standard-mode page set, since the First slot must hold the ProjectModePage for
        /// the cast.
        /// </summary>
        public void SetProjectMode(Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM projectMode)
        {
            ((ProjectModePage)GetPage(PageSlot.First)).SetSelectedMode(projectMode);
        }

        /** Cleans up any resources being used. */
        protected override void Dispose(bool disposing)
        {
            // Along with the designer components, calls yo on each page of activePages as it
            // stands at dispose time.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                foreach (IConfigView page in this.activePages)
                {
                    page.yo();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: a 56-pixel header, an 8-pixel rule, and a 398-pixel middle split into a
        /// 168-pixel side panel and a fill content panel, then a bottom rule at 454 with the
        /// buttons at 470. Back and Finish start hidden. Next is the AcceptButton with DialogResult
        /// None, and Cancel both returns Cancel and is the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectSettingsForm));
            this.topPanel = new System.Windows.Forms.Panel();
            this.logoPicture = new System.Windows.Forms.PictureBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.middlePanel = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.sidePanel = new System.Windows.Forms.Panel();
            this.sideImage = new System.Windows.Forms.PictureBox();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.bottomLine = new System.Windows.Forms.GroupBox();
            this.headerLine = new System.Windows.Forms.GroupBox();
            this.finishButton = new System.Windows.Forms.Button();
            this.buttonImages = new System.Windows.Forms.ImageList(this.components);
            this.logoImages = new System.Windows.Forms.ImageList(this.components);
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
            this.middlePanel.SuspendLayout();
            this.sidePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sideImage)).BeginInit();
            this.SuspendLayout();
            // 
            // start
            // 
            this.topPanel.BackColor = HoverToolBar.GetColor(157, 143);
            this.topPanel.Controls.Add(this.logoPicture);
            this.topPanel.Controls.Add(this.descriptionLabel);
            this.topPanel.Controls.Add(this.titleLabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "start";
            this.topPanel.Size = new System.Drawing.Size(594, 56);
            this.topPanel.TabIndex = 0;
            // 
            // worldsMostAccurateAndIndependentInternetRipperIGuarantee
            // 
            this.logoPicture.Image = ((System.Drawing.Image)(resources.GetObject(StringCodec.ResolveString(5, '\0', 1527784262))));
            this.logoPicture.Location = new System.Drawing.Point(535, 5);
            this.logoPicture.Name = "worldsMostAccurateAndIndependentInternetRipperIGuarantee";
            this.logoPicture.Size = new System.Drawing.Size(50, 50);
            this.logoPicture.TabIndex = 2;
            this.logoPicture.TabStop = false;
            // 
            // title
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(64, 32);
            this.descriptionLabel.Name = "title";
            this.descriptionLabel.Size = new System.Drawing.Size(440, 16);
            this.descriptionLabel.TabIndex = 1;
            // 
            // description
            // 
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(24, 12);
            this.titleLabel.Name = "description";
            this.titleLabel.Size = new System.Drawing.Size(336, 16);
            this.titleLabel.TabIndex = 0;
            // 
            // header
            // 
            this.middlePanel.Controls.Add(this.contentPanel);
            this.middlePanel.Controls.Add(this.sidePanel);
            this.middlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.middlePanel.Location = new System.Drawing.Point(0, 64);
            this.middlePanel.Name = "header";
            this.middlePanel.Size = new System.Drawing.Size(594, 398);
            this.middlePanel.TabIndex = 2;
            // 
            // content
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(168, 0);
            this.contentPanel.Name = "content";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(20);
            this.contentPanel.Size = new System.Drawing.Size(426, 398);
            this.contentPanel.TabIndex = 1;
            // 
            // upperLeftContainer
            // 
            this.sidePanel.Controls.Add(this.sideImage);
            this.sidePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.sidePanel.Location = new System.Drawing.Point(0, 0);
            this.sidePanel.Name = "upperLeftContainer";
            this.sidePanel.Padding = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.sidePanel.Size = new System.Drawing.Size(168, 398);
            this.sidePanel.TabIndex = 0;
            // 
            // transImage
            // 
            this.sideImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sideImage.Image = ((System.Drawing.Image)(resources.GetObject("transImage.Image")));
            this.sideImage.Location = new System.Drawing.Point(10, 10);
            this.sideImage.Name = "transImage";
            this.sideImage.Size = new System.Drawing.Size(148, 383);
            this.sideImage.TabIndex = 0;
            this.sideImage.TabStop = false;
            // 
            // back
            // 
            this.backButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.backButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.backButton.Location = new System.Drawing.Point(352, 470);
            this.backButton.Name = "uDSge";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 98;
            this.backButton.Text = "Accept";
            this.backButton.Visible = false;
            this.backButton.Click += new System.EventHandler(this.OnBackClicked);
            // 
            // nextButton
            // 
            this.nextButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.nextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nextButton.Font = new System.Drawing.Font(ControlHelpers2.ResourceDecoder.DecodeString(4, 1336371323, 6L), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nextButton.Location = new System.Drawing.Point(427, 470);
            this.nextButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9, 1361769964, 6, 4);
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 99;
            this.nextButton.Text = ConfigHolder.TypeLookup.h(4, typeof(PageLoader.WebFetcher), null, 2095202520);
            this.nextButton.Click += new System.EventHandler(this.OnNextClicked);
            // 
            // cancelNewProject
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Location = new System.Drawing.Point(512, 470);
            this.cancelButton.Name = "cancelNewProject";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 100;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // buttomline
            // 
            this.bottomLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bottomLine.Location = new System.Drawing.Point(0, 454);
            this.bottomLine.Name = "buttomline";
            this.bottomLine.Size = new System.Drawing.Size(594, 8);
            this.bottomLine.TabIndex = 3;
            this.bottomLine.TabStop = false;
            // 
            // headerLine
            // 
            this.headerLine.BackColor = HoverToolBar.GetColor(415, 397);
            this.headerLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerLine.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.headerLine.Location = new System.Drawing.Point(0, 56);
            this.headerLine.Name = StringDecoder.DecodeString(1133278540, 3L, 7, 9L);
            this.headerLine.Size = new System.Drawing.Size(594, 8);
            this.headerLine.TabIndex = 1;
            this.headerLine.TabStop = false;
            // 
            // finish
            // 
            this.finishButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.finishButton.Location = new System.Drawing.Point(264, 470);
            this.finishButton.Name = "IUJXrgPnokOKgROLaI";
            this.finishButton.Size = new System.Drawing.Size(75, 23);
            this.finishButton.TabIndex = 97;
            this.finishButton.Text = "savePreference.IUJXrgPnokOKgROLaI";
            this.finishButton.Visible = false;
            this.finishButton.Click += new System.EventHandler(this.OnFinishClicked);
            // 
            // m51Step3SystemBrowser
            // 
            this.buttonImages.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("m51Step3SystemBrowser.ImageStream"));
            this.buttonImages.TransparentColor = System.Drawing.Color.Transparent;
            this.buttonImages.Images.SetKeyName(0, "startBranches");
            this.buttonImages.Images.SetKeyName(1, "startOnTopPage");
            this.buttonImages.Images.SetKeyName(2, "checkBox");
            this.buttonImages.Images.SetKeyName(3, "check");
            // 
            // internetDBTransImageLogo
            // 
            this.logoImages.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("internetDBTransImageLogo.ImageStream"));
            this.logoImages.TransparentColor = System.Drawing.Color.Transparent;
            this.logoImages.Images.SetKeyName(0, "onlineNewUpdated");
            // 
            // newProjectWizard
            // 
            this.AcceptButton = this.nextButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(594, 501);
            this.Controls.Add(this.finishButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.bottomLine);
            this.Controls.Add(this.middlePanel);
            this.Controls.Add(this.headerLine);
            this.Controls.Add(this.topPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "newProjectWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
            this.middlePanel.ResumeLayout(false);
            this.sidePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sideImage)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Fills the header title and description from the page's yx and yy.
        /// </summary>
        protected void ShowPageTitle(IConfigView page)
        {
            this.titleLabel.Text = page.yx();
            this.descriptionLabel.Text = page.yy();
        }

        /// <summary>
        /// Sets up the first wizard step while currentPageIndex is still 0. Each active page is
        /// cast to UserControl, so every IConfigView used here must be one, or the cast throws.
        /// </summary>
        protected void ActivatePages()
        {
            UpdateTitle();

            this.backButton.Visible = false;
            foreach (IConfigView page in this.activePages)
            {
                this.contentPanel.Controls.Add((System.Windows.Forms.UserControl)page);
            }

            ShowPageTitle(this.activePages[0]);
            SetPageSelection(this.activePages[0]);

            FocusActiveControl();
            SetTheLogo();
        }

        /// <summary>
        /// Focuses the control the current page returns from yn if it is enabled and visible;
        /// otherwise the page itself is validated. The form is then validated, and the AcceptButton
        /// is marked as default so that Enter triggers it.
        /// </summary>
        protected void FocusActiveControl()
        {
            System.Windows.Forms.Control focusTarget = this.activePages[this.currentPageIndex].yn() as System.Windows.Forms.Control;

            if (focusTarget != null && focusTarget.Enabled && focusTarget.Visible)
            {
                this.ActiveControl = focusTarget;
                this.ActiveControl.Focus();
            }
            else
            {
                ((System.Windows.Forms.UserControl)this.activePages[this.currentPageIndex]).Validate();
            }

            this.Validate();
            AcceptButton.NotifyDefault(true);
        }

        /// <summary>
        /// Builds the caption from the one-based step and the page count: index 1 of five pages
        /// gives "Step 2", a decoded separator and "5". The mode label is appended only when it
        /// differs from one fixed resolved string.
        /// </summary>
        protected void UpdateTitle()
        {
            string modeLabel = ProjectModePage.GetModeLabel(this.Project);
            this.Text = "    Step " + (this.currentPageIndex + 1) + StringDecoder3.DecodeString(2, 1820852266, null) + this.activePages.Length;
            if (modeLabel != StringCodec.ResolveString(5, 'O', 1527787336))
            {
                this.Text = this.Text + "   " + modeLabel + ConfigHolder.TypeLookup.h(7, typeof(LinkTagView), null, 2095205921);
            }
        }

        protected void ClearContentPanel()
        {
            this.contentPanel.Controls.Clear();
        }

        /// <summary>
        /// Uses reference comparison, so only the matching instance is shown; a page not in
        /// activePages leaves every page hidden.
        /// </summary>
        protected void SetPageSelection(IConfigView selectedPage)
        {
            foreach (IConfigView page in this.activePages)
            {
                ((System.Windows.Forms.UserControl)page).Visible = (object)page == (object)selectedPage;
            }
        }

        /// <summary>
        /// With five pages, indexes 1 to 3 show Back, give Next its middle label and hide Finish,
        /// while index 4 gives Next its last-page label and shows Finish. Index 0 only hides Back,
        /// so Next keeps whatever text it had before.
        /// </summary>
        protected void RefreshPageVisibility()
        {
            if (this.currentPageIndex != 0)
            {
                this.backButton.Visible = true;

                if (this.currentPageIndex != this.activePages.Length - 1)
                {
                    this.nextButton.Text = ConfigHolder.TypeLookup.h(2, typeof(IContextProvider), null, 2095202526);
                    this.finishButton.Visible = false;
                }
                else
                {
                    this.nextButton.Text = ControlHelpers2.ResourceDecoder.DecodeString(2, 1336370653, 10L);
                    this.finishButton.Visible = true;
                }
            }
            else
            {
                this.backButton.Visible = false;
            }

            foreach (IConfigView page in this.activePages)
            {
                ((System.Windows.Forms.UserControl)page).Visible = (object)page == (object)this.activePages[this.currentPageIndex];
            }

            this.PerformLayout();
        }

        /// <summary>
        /// Goes back one step with the same refresh order as Next, but it neither validates the
        /// page it leaves nor calls yw. Setting None keeps the dialog open.
        /// </summary>
        private void OnBackClicked(object sender, System.EventArgs e)
        {
            this.currentPageIndex = (ushort)(this.currentPageIndex - 1);
            UpdateTitle();
            ShowPageTitle(this.activePages[this.currentPageIndex]);
            RefreshPageVisibility();
            FocusActiveControl();
            this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Sends the project's savePreference value to the host's output; the as-cast passes null
        /// when the value is not a string.
        /// </summary>
        public void SavePreference()
        {
            object savedPreference = this.Project.GetPreferences().savePreference.v();
            this.host.AppendOutput(savedPreference as string);
        }

        /// <summary>
        /// ye decides whether the current page accepts its input. On the last page, acceptance
        /// saves and hands the project over; on other pages, acceptance advances one step. When ye
        /// fails, nothing changes and the dialog stays open.
        /// </summary>
        public void OnNextClicked(object sender, System.EventArgs e)
        {
            bool accepted = this.activePages[this.currentPageIndex].ye();

            if (this.currentPageIndex == this.activePages.Length - 1 && accepted)
            {
                // If the save fails, the form stays open on the last page.
                if (!MainForm.SaveProject(this.Project, (ParsingCoordinator)null, this.host))
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // Releases the host's bindings only when the host is an IAppHost with an active
                // download.
                IAppHost appHost = (object)this.host as IAppHost;
                if (appHost != null && appHost.HasActiveDownload())
                {
                    appHost.ReleaseBindings();
                }

                // Resets the project's state to 0 before the host applies it, then saves the
                // preference, selects the host tab and closes the dialog with OK.
                this.Project.currentState = 0;
                ((IDesignerContext)this.host).ApplyState(this.Project, null, null);
                SavePreference();
                this.host.SelectTab();
                this.DialogResult = DialogResult.OK;
                return;
            }

            if (accepted)
            {
                this.currentPageIndex = (ushort)(this.currentPageIndex + 1);
                UpdateTitle();
                IConfigView page = this.activePages[this.currentPageIndex];
                ShowPageTitle(page);
                // yw runs on the page being entered, before RefreshPageVisibility shows it.
                page.yw();
                RefreshPageVisibility();

                // Only a wizard reaching the config page tries to append the file suffix.
                if (this.mode == OpenMode.Standard && page is ConfigPanel)
                {
                    ((ConfigPanel)page).TryAppendFileSuffix(this.Project);
                }

                FocusActiveControl();
            }

            // Next is the AcceptButton, and None keeps a modal dialog open after both accepted and
            // rejected steps.
            this.DialogResult = DialogResult.None;
        }

        private void OnCancelClicked(object sender, System.EventArgs e)
        {
            // In Standard mode, cancelling also passes null to the host's ApplyState.
            if (this.mode == OpenMode.Standard)
            {
                ((IDesignerContext)this.host).ApplyState(null, null, null);
            }
            // Cancel closes a modal dialog; the Closing handler still runs afterwards.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// ye must accept the current page first. Unlike the last-page Next path, this path does
        /// not reset currentState, release bindings or save the preference, and it applies the
        /// project only when the host has none. A failed save leaves DialogResult unchanged.
        /// </summary>
        private void OnFinishClicked(object sender, System.EventArgs e)
        {
            if (!this.activePages[this.currentPageIndex].ye())
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            if (MainForm.SaveProject(this.Project, (ParsingCoordinator)null, this.host))
            {
                if (!this.host.HasProject())
                {
                    ((IDesignerContext)this.host).ApplyState(this.Project, null, null);
                }
                this.host.SelectTab();
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Walks Parent links to the outermost ancestor, so a button in a panel on a form returns
        /// the form. The control itself is never returned, and a control with no parent gives null.
        /// </summary>
        public static System.Windows.Forms.Control FindContainerControl(System.Windows.Forms.Control control)
        {
            System.Windows.Forms.Control parent = control.Parent;
            System.Windows.Forms.Control topmost = parent;
            while (parent != null)
            {
                topmost = parent;
                parent = parent.Parent;
            }
            return topmost;
        }

        /// <summary>
        /// Any load failure is swallowed, and the button keeps its previous image.
        /// </summary>
        public static void SetButtonImage(System.Windows.Forms.Button button, string imagePath)
        {
            try
            {
                button.Image = System.Drawing.Image.FromFile(imagePath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The resting grey for the side buttons, which HighlightPage uses to reset all of them.
        /// </summary>
        public static System.Drawing.Color GetBackgroundColor()
        {
            return System.Drawing.Color.FromArgb(128, 128, 128);
        }

        /// <summary>
        /// Indexes buttonImages, which the designer gives four images (0 to 3); an index outside
        /// that range throws.
        /// </summary>
        protected void SetButtonIcon(System.Windows.Forms.Button button, int imageIndex)
        {
            button.Image = this.buttonImages.Images[imageIndex];
        }

        /// <summary>
        /// Replaces the side image with a panel of four page buttons, stacked 10 pixels apart from
        /// a top of 10. Each button's height is (client height - 60) / 4; for example, a client
        /// height of 360 gives 75, tops of 10, 95, 180 and 265, and a last bottom edge of 340.
        /// </summary>
        protected void BuildSideButtons()
        {
            System.Windows.Forms.Panel buttonPanel = new System.Windows.Forms.Panel();
            buttonPanel.BackColor = GetBackgroundColor();
            buttonPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            buttonPanel.Location = new System.Drawing.Point(10, 10);
            buttonPanel.Size = new System.Drawing.Size(this.sidePanel.Width - 20, this.sidePanel.Height - 20);

            int buttonWidth = buttonPanel.ClientSize.Width - 20;
            int buttonHeight = (buttonPanel.ClientSize.Height - 60) / 4;

            System.Windows.Forms.Button firstButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Button secondButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Button thirdButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Button fourthButton = new System.Windows.Forms.Button();

            System.Windows.Forms.Button[] sideButtons = { firstButton, secondButton, thirdButton, fourthButton };

            // Clearing removes sideImage, so the button panel added at the end becomes
            // sidePanel.Controls[0], which HighlightPage relies on.
            this.sidePanel.Controls.Clear();

            firstButton.Text = "Store all ripped file in a local warehouse";
            secondButton.Text = "HONOR A QUERY";
            thirdButton.Text = "Save project directly to shared warehouse.";
            fourthButton.Text = "HONOR MP3 ONLY REQUEST";

            // The page index doubles as the icon index, so button n shows buttonImages[n].
            SetButtonIcon(firstButton, this.firstPageIndex);
            SetButtonIcon(secondButton, this.secondPageIndex);
            SetButtonIcon(thirdButton, this.thirdPageIndex);
            SetButtonIcon(fourthButton, this.fourthPageIndex);

            firstButton.Click += new System.EventHandler(OnFirstPageClicked);
            secondButton.Click += new System.EventHandler(OnSecondPageClicked);
            thirdButton.Click += new System.EventHandler(OnThirdPageClicked);
            fourthButton.Click += new System.EventHandler(OnFourthPageClicked);

            int top = 10;
            foreach (System.Windows.Forms.Button sideButton in sideButtons)
            {
                sideButton.Location = new System.Drawing.Point(10, top);
                sideButton.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
                sideButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                sideButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
                sideButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
                sideButton.ForeColor = System.Drawing.Color.White;
                top += buttonHeight + 10;
            }

            // For a DOWNLOAD_FILES_AT_KNOWN_ADDRESSES project, the first button is relabelled and
            // the second and third are disabled. The config page then applies the mode, and the
            // cast needs activePages[3] to be the ConfigPanel that AddPagesToPanel puts there.
            object projectMode = this.Project.GetAdditionalProperty(Velrinia.WebSpider.ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);
            if (projectMode != null && (Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM)projectMode == Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES)
            {
                firstButton.Text = ConfigHolder.TypeLookup.h(6, typeof(Velrinia.Utility.Data.ObjectWarehouse), null, 2095203656);
                secondButton.Enabled = false;
                thirdButton.Enabled = false;
                ((ConfigPanel)this.activePages[this.fourthPageIndex]).ApplyProjectMode(this.Project);
            }

            // AddRange keeps the array order, so child index n of the panel is the button for page
            // n.
            buttonPanel.Controls.AddRange(sideButtons);
            this.sidePanel.Controls.Add(buttonPanel);
        }

        /// <summary>
        /// Builds the Custom-mode set without the mode page, in the order download, parsing, file
        /// types, config. Unlike the wizard, which calls yw on each page as it is entered, this
        /// calls yw on all pages before they are added.
        /// </summary>
        protected void AddPagesToPanel()
        {
            IConfigView downloadPage = new DownloadPanel(this.host, this.Project);
            IConfigView parsingPage = new ParsingSettingsPanel(this, this.Project);
            IConfigView fileTypesPage = new FileTypesPanel(this.Project, this.host);
            ConfigPanel configPage = new ConfigPanel(this.host, this.Project);
            configPage.Location = new System.Drawing.Point(15, 20);

            this.activePages = new IConfigView[] { downloadPage, parsingPage, fileTypesPage, configPage };

            foreach (IConfigView page in this.activePages)
            {
                page.yw();
            }

            foreach (IConfigView page in this.activePages)
            {
                this.contentPanel.Controls.Add((System.Windows.Forms.UserControl)page);
            }
        }

        /// <summary>
        /// The order matters: pages must exist before BuildSideButtons, which may cast
        /// activePages[3]. The side buttons must exist before ShowPage, whose HighlightPage reads
        /// sidePanel.Controls[0].
        /// </summary>
        protected void InitializeFromContext()
        {
            InitializeComponent();
            AddPagesToPanel();
            this.Text = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336370738, 8L);
            this.titleLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 3, 11L, 296616581);
            this.descriptionLabel.Text = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336370698, 10L);
            this.logoPicture.Image = this.logoImages.Images[0];

            System.Windows.Forms.Button saveButton = new System.Windows.Forms.Button();
            saveButton.Location = this.nextButton.Location;
            saveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Back, Next and Finish leave the form but stay in their fields; the save button takes
            // Next's spot and, at the end, its AcceptButton role.
            this.Controls.Remove(this.finishButton);
            this.Controls.Remove(this.backButton);
            this.Controls.Remove(this.nextButton);

            saveButton.Text = ExecAction.DecryptString(7, null, 531696553, 3);
            saveButton.Click += new System.EventHandler(OnSaveClicked);
            this.Controls.Add(saveButton);

            BuildSideButtons();
            ShowPage(this.firstPageIndex);
            this.AcceptButton = saveButton;
        }

        /// <summary>
        /// Shows one page and highlights its side button without touching currentPageIndex.
        /// </summary>
        protected void ShowPage(int pageIndex)
        {
            SetPageSelection(this.activePages[pageIndex]);
            HighlightPage(pageIndex);
        }

        /// <summary>
        /// A project in a terminal state is made ready first and refreshed after a successful save.
        /// Pages are shown and checked with yh in order; the first one that fails stays on screen,
        /// the dialog stays open, and RefreshState is skipped.
        /// </summary>
        protected void OnSaveClicked(object sender, System.EventArgs e)
        {
            bool wasTerminal = false;
            if (this.Project.IsInTerminalState())
            {
                ProjectStateMachine.SetStateReady(this.host);
                wasTerminal = true;
            }

            for (int pageIndex = 0; pageIndex < this.activePages.Length; pageIndex++)
            {
                ShowPage(pageIndex);
                if (!this.activePages[pageIndex].yh())
                {
                    ShowPage(pageIndex);
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // The project is marked modified and applied together with the host's host and content
            // bindings.
            this.Project.isModified = true;
            ((IDesignerContext)this.host).ApplyState(this.Project, ((HostBase)this.host).GetHostBinding(), ((HostBase)this.host).GetContentBinding());

            if (wasTerminal)
            {
                ProjectStateMachine.RefreshState(this.host);
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Resets every side button to grey, then colours the selected one; pageIndex must be a
        /// valid child index of the button panel.
        /// </summary>
        protected void HighlightPage(int pageIndex)
        {
            foreach (System.Windows.Forms.Control sideButton in this.sidePanel.Controls[0].Controls)
            {
                sideButton.BackColor = GetBackgroundColor();
            }
            this.sidePanel.Controls[0].Controls[pageIndex].BackColor = System.Drawing.Color.FromArgb(133, 146, 181);
        }

        /// <summary>
        /// Shows page 0, the download page, through the unassigned firstPageIndex.
        /// </summary>
        protected void OnFirstPageClicked(object sender, System.EventArgs e)
        {
            ShowPage(this.firstPageIndex);
        }

        protected void OnSecondPageClicked(object sender, System.EventArgs e)
        {
            ShowPage(this.secondPageIndex);
        }

        protected void OnThirdPageClicked(object sender, System.EventArgs e)
        {
            ShowPage(this.thirdPageIndex);
        }

        protected void OnFourthPageClicked(object sender, System.EventArgs e)
        {
            ShowPage(this.fourthPageIndex);
        }

        /// <summary>
        /// Opens the host's home URL plus a fixed resolved suffix whenever the form closes, whether
        /// by OK, Cancel or the window frame; e is never cancelled.
        /// </summary>
        private void ProjectSettingsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ShellHelper.OpenUrl(this.host.GetHomeUrl() + ControlHelpers2.ResourceDecoder.DecodeString(8, 1336370863, 7L), null);
        }

        /// <summary>
        /// Assigns contentType through a cast to string, which throws if it holds any other type;
        /// key1 and key2 are not read.
        /// </summary>
        internal static void SetRequestContentType<T0, T1>(T0 request, T1 contentType, short key1, short key2) where T0 : System.Net.WebRequest where T1 : class
        {
            request.ContentType = (string)(object)contentType;
        }

        /// <summary>
        /// Returns the control's ProductVersion; key1 and key2 are not read.
        /// </summary>
        internal static string GetProductVersion<T0>(T0 control, char key1, int key2) where T0 : System.Windows.Forms.Control
        {
            return control.ProductVersion;
        }

        /// <summary>
        /// Sets FullRowSelect on the list view; the two key parameters are not read.
        /// </summary>
        internal static void SetFullRowSelect<T0>(T0 listView, bool value, int key1, char key2) where T0 : System.Windows.Forms.ListView
        {
            listView.FullRowSelect = value;
        }

        /// <summary>
        /// Returns the exception's Data dictionary; key1 and key2 are not read.
        /// </summary>
        internal static System.Collections.IDictionary GetExceptionData<T0>(T0 exception, char key1, short key2) where T0 : System.Exception
        {
            return exception.Data;
        }

        /// <summary>
        /// Sets the form's AutoScale flag; the two key parameters are not read.
        /// </summary>
        internal static void SetAutoScale<T0>(T0 form, bool value, char key1, short key2) where T0 : System.Windows.Forms.Form
        {
            form.AutoScale = value;
        }

        /// <summary>
        /// Returns the Uri's Host; key1 and key2 are not read.
        /// </summary>
        internal static string GetUriHost<T0>(T0 uri, char key1, int key2) where T0 : System.Uri
        {
            return uri.Host;
        }
    }
}

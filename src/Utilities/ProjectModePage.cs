/*
 * Shows five radio buttons, each with a clickable icon, for choosing a project mode in a settings
 * wizard, and turns the choice into project settings when the wizard advances. Advance first sets
 * the download mode on the second page's panel. It then copies application-wide preferences into
 * the project through CopyPreferences and lets the selected mode's Apply method overwrite some of
 * them. Last, it picks a page set and hands the project context to the fifth page. Every settings
 * write goes through the owner form held in pWithDistributed. SetSelectedMode and icon clicks
 * check a radio and advance at once, and GetModeLabel maps a stored mode back to a display name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Velrinia.WebSpider;
using Velrinia.Application.WebSpiderFamily.UserInterface;
using Velrinia.Application.WebSpiderFamily.UserInterface.Model;

namespace Utilities {
    public class ProjectModePage : System.Windows.Forms.UserControl, IConfigView {

        #region UI Texts
        /// <summary>
        /// These labels are loaded once, when the type is initialized. Their order matches the enum
        /// cases GetModeLabel maps, so ModeNameFirst goes with offline copying and ModeNameFifth
        /// with exploring.
        /// </summary>
        public static readonly string ModeNameFirst = UStringGroup.GetStr("S_ProjectMode_0");
        public static readonly string ModeNameSecond = UStringGroup.GetStr("S_ProjectMode_1");
        public static readonly string ModeNameThird = UStringGroup.GetStr("S_ProjectMode_2");
        public static readonly string ModeNameFourth = UStringGroup.GetStr("S_ProjectMode_3");
        public static readonly string ModeNameFifth = UStringGroup.GetStr("S_ProjectMode_4");
        #endregion

        /// <summary>
        /// GetModeGroup returns this group box, so whoever calls it gets the group box holding the
        /// radios and icons rather than the whole page.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxInterface;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.RadioButton offlineCopyRadio;
        private System.Windows.Forms.RadioButton crawlFilesRadio;
        private System.Windows.Forms.RadioButton knownAddressesRadio;
        private System.Windows.Forms.RadioButton mirrorsRadio;
        private System.Windows.Forms.RadioButton exploreRadio;
        private System.Windows.Forms.PictureBox offlineCopyPicture;
        private System.Windows.Forms.PictureBox crawlFilesPicture;
        private System.Windows.Forms.PictureBox knownAddressesPicture;
        private System.Windows.Forms.PictureBox mirrorsPicture;
        private System.Windows.Forms.PictureBox explorePicture;

        #region Methods and Properties for UI
        /// <summary>
        /// Disposes the page at once, so its controls cannot be used after Release.
        /// </summary>
        public void Release() { Dispose(true); }
        public Control GetModeGroup() { return groupBoxInterface; }
        public string GetTitle() { return UStringGroup.GetStr("S_ProjectMode_Title"); }
        public string GetDescription() { return UStringGroup.GetStr("S_ProjectMode_Details"); }
        /// <summary>
        /// Returns true unconditionally. offlineCopyRadio starts checked, and Advance throws if no
        /// radio is checked.
        /// </summary>
        public bool AllowsNext() { return true; }

        /// <summary>
        /// Returns false only when offline copying is refused, and by then the download panel mode
        /// and the copied preferences have already been written. Every other path returns true or
        /// throws when no radio is checked.
        /// </summary>
        public bool Advance() {
            // Only the known-addresses choice gets the KnownAddresses download mode; the four
            // other modes all use Crawl.
            if (knownAddressesRadio.Checked)
                ((DownloadPanel)pWithDistributed.GetPage(ProjectSettingsForm.PageSlot.Second)).SetMode(DownloadPanel.DownloadMode.KnownAddresses);
            else
                ((DownloadPanel)pWithDistributed.GetPage(ProjectSettingsForm.PageSlot.Second)).SetMode(DownloadPanel.DownloadMode.Crawl);

            // Must run before the mode branch. It sets isMainServerOnly to true and copies the
            // save method, connection count and link localizing from the application preferences,
            // and the Apply methods below then overwrite some of these. For example, explore mode
            // first receives the application's connection count here and then sets it to 0.
            CopyPreferences();

            if (offlineCopyRadio.Checked) {
                // When the host's GetWindowTitle() value equals this text, offline copying is refused. A
                // message box uses the radio button's caption as its text, and no mode property is
                // written for this choice.
                if (pWithDistributed.GetHost().GetWindowTitle() == "RESTRICTED_EDITION") {
                    MessageBox.Show(this, offlineCopyRadio.Text, pWithDistributed.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                pWithDistributed.GetProjectContext().SetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, ProjectContext.PROJECT_MODE_ENUM.COPY_WEBSITE_FOR_OFFLINE_BROWSING);
                pWithDistributed.UsePageSet();
                ApplyOfflineCopyOptions();
            }
            else if (crawlFilesRadio.Checked) {
                pWithDistributed.GetProjectContext().SetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, ProjectContext.PROJECT_MODE_ENUM.CRAWL_WEBSITE_FOR_FILES);
                pWithDistributed.UsePageSet();
                ApplyCrawlFilesOptions();
            }
            else if (knownAddressesRadio.Checked) {
                pWithDistributed.GetProjectContext().SetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES);
                // Known-address mode is the only one that takes the fallback page set; the other
                // four call UsePageSet.
                pWithDistributed.UseFallbackPages();
                ApplyKnownAddressOptions();
            }
            else if (mirrorsRadio.Checked) {
                pWithDistributed.GetProjectContext().SetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, ProjectContext.PROJECT_MODE_ENUM.CREATE_WEBSITE_MIRRORS);
                pWithDistributed.UsePageSet();
                ApplyMirrorOptions();
            }
            else if (exploreRadio.Checked) {
                pWithDistributed.GetProjectContext().SetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, ProjectContext.PROJECT_MODE_ENUM.EXPLORE_WEBSITE_STRUCTURES);
                pWithDistributed.UsePageSet();
                ApplyExploreOptions();
            }
            else
                throw new Exception(UStringGroup.OSPEError);

            ((ConfigPanel)pWithDistributed.GetPage(ProjectSettingsForm.PageSlot.Fifth)).ApplyProjectMode(pWithDistributed.GetProjectContext());
            // Runs after the mode options are applied, so SetDirty gets the follow-redirects setting as
            // left by the chosen mode. The known-addresses and explore modes force it to true.
            pWithDistributed.GetHost().SetDirty(pWithDistributed.GetProjectContext().preferences.GetFollowRedirects());
            return true;
        }

        public void Activate() {
        }

        public void Deactivate() {
        }

        /// <summary>
        /// Each explicit IConfigView member forwards to a public method of this page, so callers
        /// through the interface and direct callers run the same code.
        /// </summary>
        void IConfigView.yo() { Release(); }
        Control IConfigView.yn() { return GetModeGroup(); }
        string IConfigView.yx() { return GetTitle(); }
        string IConfigView.yy() { return GetDescription(); }
        void IConfigView.yw() { Activate(); }
        bool IConfigView.ye() { return Advance(); }
        bool IConfigView.yh() { return AllowsNext(); }

        /// <summary>
        /// Shared Click handler for the five icons. It checks the radio beside the clicked icon and
        /// then advances the wizard, so one click both selects and confirms. Any other sender
        /// throws.
        /// </summary>
        private void groupButton_ButtonClicked(object sender, System.EventArgs e) {
            if (sender == offlineCopyPicture) offlineCopyRadio.Checked = true;
            else if (sender == crawlFilesPicture) crawlFilesRadio.Checked = true;
            else if (sender == knownAddressesPicture) knownAddressesRadio.Checked = true;
            else if (sender == mirrorsPicture) mirrorsRadio.Checked = true;
            else if (sender == explorePicture) exploreRadio.Checked = true;
            else throw new Exception(UStringGroup.OSPEError);

            // OnNextClicked is called directly here, not raised by a control, so it gets a null
            // sender and null arguments.
            pWithDistributed.OnNextClicked(null, null);
        }
        #endregion

        /// <summary>
        /// The owner wizard form. It supplies the host, the project context and the other pages,
        /// and every settings change this class makes goes through it.
        /// </summary>
        private ProjectSettingsForm pWithDistributed;
        /// <summary>
        /// The owner is stored before the controls are built. InitializeToolTip and
        /// InitiializeEvents use the radios and pictures that InitializeComponent creates, so the
        /// call order matters.
        /// </summary>
        public ProjectModePage(ProjectSettingsForm owner) {
            this.pWithDistributed = owner;

            InitializeComponent();
            InitializeToolTip();
            InitiializeEvents();
        }

        /// <summary>
        /// Only the first tooltip comes from the string table; the other four are fixed English
        /// text.
        /// </summary>
        private void InitializeToolTip() {
            System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
            toolTip.SetToolTip(offlineCopyRadio, UStringGroup.GetStr("S_ProjectMode_Tips0"));
            toolTip.SetToolTip(crawlFilesRadio, "Search the entire website for files matching rules.");
            toolTip.SetToolTip(knownAddressesRadio, "Download files as explictitly requested by the user.");
            toolTip.SetToolTip(mirrorsRadio, "Create and maintain locally-cached 'mirrors' of websites.");
            toolTip.SetToolTip(exploreRadio, "Explore the structure of a website and view URL paths in a tree hierarchical link structure.");
        }

        private void InitiializeEvents() {
            EventHandler h = new EventHandler(this.groupButton_ButtonClicked);
            this.offlineCopyPicture.Click += h;
            this.crawlFilesPicture.Click += h;
            this.knownAddressesPicture.Click += h;
            this.mirrorsPicture.Click += h;
            this.explorePicture.Click += h;
        }

        /// <summary>
        /// Reads the stored mode and maps it to one of the five label fields. A missing property,
        /// or a value outside the five cases, returns the OSPEError string instead of throwing,
        /// unlike SetSelectedMode.
        /// </summary>
        public static string GetModeLabel(ProjectContext pContext) {
            object projectMode = pContext.GetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);
            if (projectMode == null) return UStringGroup.OSPEError;

            switch ((ProjectContext.PROJECT_MODE_ENUM)projectMode) {
                case ProjectContext.PROJECT_MODE_ENUM.COPY_WEBSITE_FOR_OFFLINE_BROWSING: return ModeNameFirst;
                case ProjectContext.PROJECT_MODE_ENUM.CRAWL_WEBSITE_FOR_FILES: return ModeNameSecond;
                case ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES: return ModeNameThird;
                case ProjectContext.PROJECT_MODE_ENUM.CREATE_WEBSITE_MIRRORS: return ModeNameFourth;
                case ProjectContext.PROJECT_MODE_ENUM.EXPLORE_WEBSITE_STRUCTURES: return ModeNameFifth;
                default:
                    return UStringGroup.OSPEError;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Icons sit at x 48 and radios at x 92, in rows 58 pixels apart, so the radio tops run 36,
        /// 94, 152, 210 and 268. All five radios share groupBoxInterface, which makes them mutually
        /// exclusive, and offlineCopyRadio starts checked.
        /// </summary>
        private void InitializeComponent() {
            ResourceManager resources = new ResourceManager(typeof(ProjectModePage));
            this.groupBoxInterface = new System.Windows.Forms.GroupBox();
            this.exploreRadio = new System.Windows.Forms.RadioButton();
            this.mirrorsRadio = new System.Windows.Forms.RadioButton();
            this.knownAddressesRadio = new System.Windows.Forms.RadioButton();
            this.crawlFilesRadio = new System.Windows.Forms.RadioButton();
            this.offlineCopyRadio = new System.Windows.Forms.RadioButton();
            this.explorePicture = new System.Windows.Forms.PictureBox();
            this.mirrorsPicture = new System.Windows.Forms.PictureBox();
            this.knownAddressesPicture = new System.Windows.Forms.PictureBox();
            this.crawlFilesPicture = new System.Windows.Forms.PictureBox();
            this.offlineCopyPicture = new System.Windows.Forms.PictureBox();
            this.groupBoxInterface.SuspendLayout();
            this.SuspendLayout();

            this.groupBoxInterface.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.exploreRadio,
                this.mirrorsRadio,
                this.knownAddressesRadio,
                this.crawlFilesRadio,
                this.offlineCopyRadio,
                this.explorePicture,
                this.mirrorsPicture,
                this.knownAddressesPicture,
                this.crawlFilesPicture,
                this.offlineCopyPicture});
            this.groupBoxInterface.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxInterface.Location = new System.Drawing.Point(15, 20);
            this.groupBoxInterface.Name = "groupBoxInterface";
            this.groupBoxInterface.Size = new System.Drawing.Size(384, 348);
            this.groupBoxInterface.TabIndex = 0;
            this.groupBoxInterface.TabStop = false;
            this.groupBoxInterface.Text = "Project Mode";

            this.exploreRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.exploreRadio.Location = new System.Drawing.Point(92, 268);
            this.exploreRadio.Name = "exploreRadio";
            this.exploreRadio.Size = new System.Drawing.Size(268, 23);
            this.exploreRadio.TabIndex = 13;
            this.exploreRadio.Text = "Explore website structures";

            this.mirrorsRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mirrorsRadio.Location = new System.Drawing.Point(92, 210);
            this.mirrorsRadio.Name = "mirrorsRadio";
            this.mirrorsRadio.Size = new System.Drawing.Size(268, 23);
            this.mirrorsRadio.TabIndex = 12;
            this.mirrorsRadio.Text = "Create synchronized website mirrors";

            this.knownAddressesRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.knownAddressesRadio.Location = new System.Drawing.Point(92, 152);
            this.knownAddressesRadio.Name = "knownAddressesRadio";
            this.knownAddressesRadio.Size = new System.Drawing.Size(268, 23);
            this.knownAddressesRadio.TabIndex = 11;
            this.knownAddressesRadio.Text = "Download files at known addresses";

            this.crawlFilesRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.crawlFilesRadio.Location = new System.Drawing.Point(92, 94);
            this.crawlFilesRadio.Name = "crawlFilesRadio";
            this.crawlFilesRadio.Size = new System.Drawing.Size(268, 23);
            this.crawlFilesRadio.TabIndex = 2;
            this.crawlFilesRadio.Text = "Crawl a website for files";

            this.offlineCopyRadio.Checked = true;
            this.offlineCopyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.offlineCopyRadio.Location = new System.Drawing.Point(92, 36);
            this.offlineCopyRadio.Name = "offlineCopyRadio";
            this.offlineCopyRadio.Size = new System.Drawing.Size(268, 23);
            this.offlineCopyRadio.TabIndex = 1;
            this.offlineCopyRadio.TabStop = true;
            this.offlineCopyRadio.Text = "Copy entire website for offline browsing";

            this.explorePicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.explorePicture.Image = (System.Drawing.Bitmap)resources.GetObject("explorePicture.Image");
            this.explorePicture.Location = new System.Drawing.Point(48, 260);
            this.explorePicture.Name = "explorePicture";
            this.explorePicture.Size = new System.Drawing.Size(32, 32);
            this.explorePicture.TabIndex = 9;
            this.explorePicture.TabStop = false;

            this.mirrorsPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mirrorsPicture.Image = (System.Drawing.Bitmap)resources.GetObject("mirrorsPicture.Image");
            this.mirrorsPicture.Location = new System.Drawing.Point(48, 202);
            this.mirrorsPicture.Name = "mirrorsPicture";
            this.mirrorsPicture.Size = new System.Drawing.Size(32, 32);
            this.mirrorsPicture.TabIndex = 8;
            this.mirrorsPicture.TabStop = false;

            this.knownAddressesPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.knownAddressesPicture.Image = (System.Drawing.Bitmap)resources.GetObject("knownAddressesPicture.Image");
            this.knownAddressesPicture.Location = new System.Drawing.Point(48, 144);
            this.knownAddressesPicture.Name = "knownAddressesPicture";
            this.knownAddressesPicture.Size = new System.Drawing.Size(32, 32);
            this.knownAddressesPicture.TabIndex = 7;
            this.knownAddressesPicture.TabStop = false;

            this.crawlFilesPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.crawlFilesPicture.Image = (System.Drawing.Bitmap)resources.GetObject("crawlFilesPicture.Image");
            this.crawlFilesPicture.Location = new System.Drawing.Point(48, 86);
            this.crawlFilesPicture.Name = "crawlFilesPicture";
            this.crawlFilesPicture.Size = new System.Drawing.Size(32, 32);
            this.crawlFilesPicture.TabIndex = 3;
            this.crawlFilesPicture.TabStop = false;

            this.offlineCopyPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.offlineCopyPicture.Image = (System.Drawing.Bitmap)resources.GetObject("offlineCopyPicture.Image");
            this.offlineCopyPicture.Location = new System.Drawing.Point(48, 28);
            this.offlineCopyPicture.Name = "offlineCopyPicture";
            this.offlineCopyPicture.Size = new System.Drawing.Size(32, 32);
            this.offlineCopyPicture.TabIndex = 0;
            this.offlineCopyPicture.TabStop = false;

            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.groupBoxInterface});
            this.Name = "ProjectModePage";
            this.Size = new System.Drawing.Size(416, 383);
            this.groupBoxInterface.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds four file-type entries from default keyword lists overridden by the application's
        /// favorite file types. Each list starts from MyFavoritesOptions. A favorite whose category
        /// equals one of the four keys replaces that list, and for the same key a later favorite
        /// wins. Example: favorites that hold only the LookupKeyF category give the favorite's
        /// extensions for videoExtensions and the default page, audio and data lists.
        /// </summary>
        public void ApplyFileTypeConstraints() {
            string[] pageExtensions = MyFavoritesOptions.GetPageKeywords();
            string[] videoExtensions = MyFavoritesOptions.GetVideoKeywords();
            string[] audioExtensions = MyFavoritesOptions.GetAudioKeywords();
            MyFavoritesOptions.GetImageKeywords();
            MyFavoritesOptions.GetExecutableKeywords();
            MyFavoritesOptions.GetArchiveKeywords();
            MyFavoritesOptions.GetDocumentKeywords();
            string[] dataExtensions = MyFavoritesOptions.GetDataKeywords();

            DownloadConstrains.FileTypeSizeInfo[] ft = pWithDistributed.GetHost().GetApplicationContext().myFavoritesOptions.myFavoriteFileTypes;

            foreach (DownloadConstrains.FileTypeSizeInfo ft2 in ft)
            {
                if (ft2.category == DownloadConstrains.ConstraintKeys.CategoryKey)
                    pageExtensions = ft2.extensions;
                else if (ft2.category == DownloadConstrains.ConstraintKeys.LookupKeyF)
                    videoExtensions = ft2.extensions;
                else if (ft2.category == DownloadConstrains.ConstraintKeys.LookupKeyV)
                    audioExtensions = ft2.extensions;
                else if (ft2.category == DownloadConstrains.ConstraintKeys.DefaultCategoryKey)
                    dataExtensions = ft2.extensions;
            }

            // ResetFileTypes runs before the four AddFileType calls, so the new entries go into a
            // list that has just been reset.
            ClearDownloadConstraints();

            pWithDistributed.GetProjectContext().downloadConstrains.AddFileType(DownloadConstrains.ConstraintKeys.CategoryKey, pageExtensions, new SizeRange());
            pWithDistributed.GetProjectContext().downloadConstrains.AddFileType(DownloadConstrains.ConstraintKeys.LookupKeyF, videoExtensions, new SizeRange());
            pWithDistributed.GetProjectContext().downloadConstrains.AddFileType(DownloadConstrains.ConstraintKeys.LookupKeyV, audioExtensions, new SizeRange());
            pWithDistributed.GetProjectContext().downloadConstrains.AddFileType(DownloadConstrains.ConstraintKeys.DefaultCategoryKey, dataExtensions, new SizeRange());
        }

        public void ClearDownloadConstraints() {
            pWithDistributed.GetProjectContext().downloadConstrains.ResetFileTypes();
        }

        #region - Funtions for Setting Mode -

        /// <summary>
        /// Offline copy is the only mode that turns link localizing on. Like mirror mode, it also
        /// builds the file types and sets the save method.
        /// </summary>
        public void ApplyOfflineCopyOptions() {
            this.ApplyFileTypeConstraints();
            SetLocalizeLinks(true);
            SetSaveMethod();
        }
        /// <summary>
        /// Undoes the isMainServerOnly value that CopyPreferences set, and resets the file-type
        /// list instead of building it.
        /// </summary>
        public void ApplyCrawlFilesOptions() {
            pWithDistributed.GetProjectContext().parsingConstrains.isMainServerOnly = false;
            this.ClearDownloadConstraints();
            SetLocalizeLinks(false);
        }
        /// <summary>
        /// Only forces following redirects. The save method, connection count and link localizing
        /// keep the values CopyPreferences copied.
        /// </summary>
        public void ApplyKnownAddressOptions() {
            ProjectContext context = pWithDistributed.GetProjectContext();
            context.preferences.SetFollowRedirects(true);
        }
        /// <summary>
        /// Same steps as offline copy, except that link localizing is turned off.
        /// </summary>
        public void ApplyMirrorOptions() {
            this.ApplyFileTypeConstraints();
            SetLocalizeLinks(false);
            SetSaveMethod();
        }
        /// <summary>
        /// Sets connectionNumber to 0, replacing the application value CopyPreferences copied. It
        /// also forces following redirects, which the SetDirty call in Advance then reads.
        /// </summary>
        public void ApplyExploreOptions() {
            this.ApplyFileTypeConstraints();
            SetLocalizeLinks(false);
            ProjectContext context = pWithDistributed.GetProjectContext();
            context.preferences.downloadPreference.connectionNumber = 0;
            context.preferences.SetFollowRedirects(true);
        }
        /// <summary>
        /// Copies the save method, connection count and link localizing from the application
        /// preferences and sets isMainServerOnly to true. When the application has no mirroring
        /// preference, StaticDefaults.DefaultShouldLocalizeLinks is used instead.
        /// </summary>
        public void CopyPreferences() {
            Preferences sam = pWithDistributed.GetProjectContext().preferences;
            Preferences distrosam = pWithDistributed.GetHost().GetApplicationContext().preferences;

            pWithDistributed.GetProjectContext().parsingConstrains.isMainServerOnly = true;
            sam.savePreference.saveMethod = distrosam.savePreference.saveMethod;
            sam.downloadPreference.connectionNumber = distrosam.downloadPreference.connectionNumber;
            sam.GetMirroringPreference().shouldLocalizeLinks = (distrosam.GetMirroringPreference() == null) ? StaticDefaults.DefaultShouldLocalizeLinks : distrosam.GetMirroringPreference().shouldLocalizeLinks;
        }

        /// <summary>
        /// Checks the radio for the given mode and advances at once, like an icon click. A mode
        /// outside the five cases throws before any radio is checked or the wizard advances.
        /// </summary>
        public void SetSelectedMode(ProjectContext.PROJECT_MODE_ENUM mode) {
            switch (mode) {
                case ProjectContext.PROJECT_MODE_ENUM.COPY_WEBSITE_FOR_OFFLINE_BROWSING: offlineCopyRadio.Checked = true; break;
                case ProjectContext.PROJECT_MODE_ENUM.CRAWL_WEBSITE_FOR_FILES: crawlFilesRadio.Checked = true; break;
                case ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES: knownAddressesRadio.Checked = true; break;
                case ProjectContext.PROJECT_MODE_ENUM.CREATE_WEBSITE_MIRRORS: mirrorsRadio.Checked = true; break;
                case ProjectContext.PROJECT_MODE_ENUM.EXPLORE_WEBSITE_STRUCTURES: exploreRadio.Checked = true; break;
                default:
                    throw new Exception(UStringGroup.OSPEError);
            }
            pWithDistributed.OnNextClicked(null, null);
        }
        #endregion

        #region - Local Funtions -
        public void SetLocalizeLinks(bool value) {
            pWithDistributed.GetProjectContext().GetPreferences().GetMirroringPreference().shouldLocalizeLinks = value;
        }
        /// <summary>
        /// Writes save method value 3 into the project preferences; the offline copy and mirror
        /// modes call this.
        /// </summary>
        public void SetSaveMethod() {
            pWithDistributed.GetProjectContext().GetPreferences().savePreference.saveMethod = 3;
        }
        #endregion
    }
}

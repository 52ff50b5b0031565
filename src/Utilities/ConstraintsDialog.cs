/*
 * Edits one ConstraintBase of a ProjectContext in a modal dialog. The constructor picks the
 * parsing or the download constraints by mode, and BindControls copies their six enabled flags and
 * eighteen entry lists into checkboxes and multiline boxes. OkButtonClick validates the wildcard
 * and regex boxes and then writes everything back before setting DialogResult.OK. Each of the
 * three outer tabs holds one inclusion group and one exclusion group (description, URL, file
 * name), and each group has a plain, a wildcard and a regex box, selected by AccessMode Read,
 * Write and ReadWrite. Checkbox handlers enable their group's tab control and load button, load
 * buttons fill the visible box from a file, and a click on a disabled group shows its checkbox's
 * tooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
    public class ConstraintsDialog : Form
    {
        /// <summary>
        /// Compared against tabs.selectedIndex: only this value selects parsingConstrains and the
        /// first window title, so every other mode value behaves like ModeEdit.
        /// </summary>
        public static readonly int ModeNew = 1;

        public static readonly int ModeEdit = 2;

        /// <summary>
        /// Holds about half of the dialog's controls and the mode. Each control's role comes from
        /// what BindControls and OkButtonClick read and write; for example timeoutBox holds the
        /// plain description exclusion entries and resetButton loads a file into the description
        /// exclusion group.
        /// </summary>
        private LoginForm.SettingsTabs tabs;

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabPage urlPage;
        private Label descriptionHintLabel;
        private TextBox descriptionTextBox;
        private Button cancelButton;
        private CheckBox urlExcludeCheckBox;
        private CheckBox urlIncludeCheckBox;
        private Button descriptionIncludeLoadButton;
        private CheckBox descriptionExcludeCheckBox;
        private Button urlExcludeLoadButton;
        private Button fileNameExcludeLoadButton;
        private Button fileNameIncludeLoadButton;
        private TabPage descriptionTextPage;
        private TabPage descriptionRegexPage;
        private TabControl descriptionExcludeTabs;
        private TabPage descriptionExcludeWildcardPage;
        private TextBox descriptionExcludeWildcardBox;
        private TabControl urlExcludeTabs;
        private TabPage urlExcludeRegexPage;
        private TextBox urlIncludeRegexBox;
        private TabPage fileNameTextPage;
        private TextBox fileNameTextBox;
        private TextBox fileNameWildcardBox;
        private TabPage fileNameExcludeTextPage;
        private TextBox fileNameExcludeRegexBox;
        private Button spareButton1;
        private Button spareButton2;
        /// <summary>
        /// Kept so that BindControls and OkButtonClick can reach the constraint object through
        /// GetConstraints; when it is null, both methods do nothing.
        /// </summary>
        private ProjectContext project;
        /// <summary>
        /// Shared by InitializeToolTips, which sets the texts, and TabAreaMouseDown, which shows a
        /// checkbox's text on demand.
        /// </summary>
        private ToolTip toolTip;

        /// <summary>
        /// The mode decides both the title and which constraint set is edited. The steps run in a
        /// fixed order: controls are created, sized, given tooltips and labels, then filled from
        /// the project, focused and themed.
        /// </summary>
        public ConstraintsDialog(int mode, ref ProjectContext project)
        {
            tabs = new LoginForm.SettingsTabs();
            toolTip = new ToolTip();
            // The mode is stored in tabs.selectedIndex, which later calls such as GetConstraints
            // read, so it must be set before BindControls runs.
            int selected = mode;
            tabs.selectedIndex = selected;
            this.project = project;
            // Must run before every line below, because all of them touch controls that are
            // created here.
            InitializeComponent();
            LayoutTabs();
            // A TextBox limits typed text to 32767 characters by default. Only the six plain-entry
            // boxes are lifted to int.MaxValue; the wildcard and regex boxes keep the default.
            descriptionTextBox.MaxLength = int.MaxValue;
            tabs.timeoutBox.MaxLength = int.MaxValue;
            tabs.fontNameBox.MaxLength = int.MaxValue;
            fileNameTextBox.MaxLength = int.MaxValue;
            tabs.logPathBox.MaxLength = int.MaxValue;
            tabs.pluginPathBox.MaxLength = int.MaxValue;
            this.InitializeToolTips();
            // Any mode other than ModeNew takes the else branch and gets the second title.
            if (tabs.selectedIndex == ModeNew)
            {
                Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 6, 10L, 296617200);
            }
            else
            {
                Text = StringCodec.ResolveString(1, ' ', 1527784893);
            }
            // Each of the three outer pages has a header label at the top; these fill them.
            descriptionHintLabel.Text = GetHintText();
            tabs.titleLabel.Text = GetTitleText();
            tabs.descriptionLabel.Text = GetFooterText();
            // Runs after InitializeComponent has attached the CheckedChanged handlers, so setting
            // each checkbox also fires FilterCheckBoxChanged. BindControls sets the same Enabled
            // states itself anyway.
            this.BindControls();
            FocusPatternBox();
            AttachMouseHandlers();
            // Runs last so that the theme reaches every control, including those inside the tab
            // pages.
            ControlStyler2.ApplyThemeToCollection(this.Controls);
        }

        /// <summary>
        /// Assigns one tooltip per control kind so that the hints match across all three groups.
        /// Plain boxes get a line hint plus a note for their group. Wildcard pages and boxes share
        /// one hint, with a group note added on the boxes. Regex pages and boxes share another
        /// hint. The six checkboxes and the six load buttons each share one text.
        /// </summary>
        protected void InitializeToolTips()
        {
            toolTip.ShowAlways = true;
            toolTip.UseAnimation = true;
            toolTip.UseFading = true;

            // One note per group, description, URL and file name, for plain entries and then for
            // wildcard entries. The notes are appended to the shared hint below.
            string descriptionNote = ExtensionHelpers.LookupHeader(387215335, 27, 3);
            string descriptionWildcardNote = ConfigHolder.TypeLookup.LookupName(3, typeof(ExtensionHelpers.HeaderKind), null, 2095203862);
            string urlNote = ExecAction.DecryptString(2, null, 531695275, 2);
            string urlWildcardNote = ControlHelpers2.ResourceDecoder.DecodeString(5, 1336369760, 9L);
            string fileNameNote = StringDecoder3.DecodeString(5, 1820855378, null);
            string fileNameWildcardNote = StringDecoder.DecodeString(1133279639, 4L, 5, 2L);

            string lineHint = CollectionCloner.LookupLabel(2, 6, 425941969, null);
            // Each group's inclusion box and exclusion box get the same note; for example
            // timeoutBox is the description exclusion plain box.
            toolTip.SetToolTip(descriptionTextBox, lineHint + descriptionNote);
            toolTip.SetToolTip(tabs.timeoutBox, lineHint + descriptionNote);
            toolTip.SetToolTip(tabs.pluginPathBox, lineHint + urlNote);
            toolTip.SetToolTip(tabs.logPathBox, lineHint + urlNote);
            toolTip.SetToolTip(fileNameTextBox, lineHint + fileNameNote);
            toolTip.SetToolTip(tabs.fontNameBox, lineHint + fileNameNote);

            string wildcardHint = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(22, 1361771609, 3, 4);
            // The wildcard pages are the second page of each of the six inner tab controls.
            toolTip.SetToolTip(tabs.proxyPage, wildcardHint);
            toolTip.SetToolTip(descriptionExcludeWildcardPage, wildcardHint);
            toolTip.SetToolTip(tabs.themePage, wildcardHint);
            toolTip.SetToolTip(tabs.logLevelPage, wildcardHint);
            toolTip.SetToolTip(tabs.keysPage, wildcardHint);
            toolTip.SetToolTip(tabs.colorsPage, wildcardHint);
            toolTip.SetToolTip(tabs.proxyHostBox, wildcardHint + descriptionWildcardNote);
            toolTip.SetToolTip(this.descriptionExcludeWildcardBox, wildcardHint + descriptionWildcardNote);
            toolTip.SetToolTip(tabs.themeNameBox, wildcardHint + urlWildcardNote);
            toolTip.SetToolTip(tabs.logLevelBox, wildcardHint + urlWildcardNote);
            toolTip.SetToolTip(fileNameWildcardBox, wildcardHint + fileNameWildcardNote);
            toolTip.SetToolTip(tabs.colorCodeBox, wildcardHint + fileNameWildcardNote);

            string regexHint = CollectionCloner.LookupLabel(3, 29, 425941538, null);
            // The regex pages are the third page of each inner tab control; their boxes follow
            // from tabs.proxyPortBox onwards.
            toolTip.SetToolTip(this.descriptionRegexPage, regexHint);
            toolTip.SetToolTip(tabs.retryPage, regexHint);
            toolTip.SetToolTip(tabs.shortcutsPage, regexHint);
            toolTip.SetToolTip(this.urlExcludeRegexPage, regexHint);
            toolTip.SetToolTip(tabs.macroPage, regexHint);
            toolTip.SetToolTip(tabs.iconPage, regexHint);
            toolTip.SetToolTip(tabs.proxyPortBox, regexHint);
            toolTip.SetToolTip(tabs.retryCountBox, regexHint);
            toolTip.SetToolTip(urlIncludeRegexBox, regexHint);
            toolTip.SetToolTip(tabs.logFormatBox, regexHint);
            toolTip.SetToolTip(tabs.macroBox, regexHint);
            toolTip.SetToolTip(fileNameExcludeRegexBox, regexHint);

            // TabAreaMouseDown shows this same tooltip text when a click hits a disabled group, so
            // it should explain what the checkbox enables.
            string checkBoxHint = StringDecoder.DecodeString(1133279626, 4L, 2, 7L);
            toolTip.SetToolTip(tabs.enableLogCheck, checkBoxHint);
            toolTip.SetToolTip(this.descriptionExcludeCheckBox, checkBoxHint);
            toolTip.SetToolTip(urlIncludeCheckBox, checkBoxHint);
            toolTip.SetToolTip(urlExcludeCheckBox, checkBoxHint);
            toolTip.SetToolTip(tabs.rememberMeCheck, checkBoxHint);
            toolTip.SetToolTip(tabs.autoSaveCheck, checkBoxHint);

            string buttonHint = CollectionCloner.LookupLabel(4, 3, 425941629, null);
            toolTip.SetToolTip(this.descriptionIncludeLoadButton, buttonHint);
            toolTip.SetToolTip(tabs.resetButton, buttonHint);
            toolTip.SetToolTip(tabs.applyButton, buttonHint);
            toolTip.SetToolTip(this.urlExcludeLoadButton, buttonHint);
            toolTip.SetToolTip(this.fileNameIncludeLoadButton, buttonHint);
            toolTip.SetToolTip(this.fileNameExcludeLoadButton, buttonHint);
        }

        /// <summary>
        /// Standard Form disposal: the component container is released only on an explicit dispose,
        /// then the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three outer pages with the same layout. An inclusion checkbox sits at y=83 above
        /// a three-page tab control at y=105, an exclusion checkbox at y=241 above one at y=263,
        /// and flat load buttons at x=427. Every inner page holds exactly one docked multiline box,
        /// which GetTabContent relies on by taking Controls[0]. Tab strips use TabSizeMode.Fixed,
        /// so LayoutTabs must set ItemSize later. browseButton is the AcceptButton and runs
        /// OkButtonClick, the two spare buttons are hidden, and both Shown and a click on the
        /// picture box rerun LayoutTabs.
        /// </summary>
        private void InitializeComponent()
        {
            tabs.mainTabs = new TabControl();
            tabs.generalPage = new TabPage();
            descriptionExcludeTabs = new TabControl();
            tabs.timeoutPage = new TabPage();
            tabs.timeoutBox = new TextBox();
            descriptionExcludeWildcardPage = new TabPage();
            this.descriptionExcludeWildcardBox = new TextBox();
            tabs.retryPage = new TabPage();
            tabs.retryCountBox = new TextBox();
            tabs.advancedTabs = new TabControl();
            this.descriptionTextPage = new TabPage();
            descriptionTextBox = new TextBox();
            tabs.proxyPage = new TabPage();
            tabs.proxyHostBox = new TextBox();
            this.descriptionRegexPage = new TabPage();
            tabs.proxyPortBox = new TextBox();
            tabs.resetButton = new Button();
            this.descriptionIncludeLoadButton = new Button();
            this.descriptionExcludeCheckBox = new CheckBox();
            tabs.enableLogCheck = new CheckBox();
            descriptionHintLabel = new Label();
            urlPage = new TabPage();
            this.urlExcludeTabs = new TabControl();
            tabs.logPage = new TabPage();
            tabs.logPathBox = new TextBox();
            tabs.logLevelPage = new TabPage();
            tabs.logLevelBox = new TextBox();
            this.urlExcludeRegexPage = new TabPage();
            tabs.logFormatBox = new TextBox();
            tabs.pluginTabs = new TabControl();
            tabs.pluginsPage = new TabPage();
            tabs.pluginPathBox = new TextBox();
            tabs.themePage = new TabPage();
            tabs.themeNameBox = new TextBox();
            tabs.shortcutsPage = new TabPage();
            urlIncludeRegexBox = new TextBox();
            urlExcludeLoadButton = new Button();
            tabs.applyButton = new Button();
            urlExcludeCheckBox = new CheckBox();
            urlIncludeCheckBox = new CheckBox();
            tabs.titleLabel = new Label();
            tabs.aboutPage = new TabPage();
            tabs.iconPictureBox = new PictureBox();
            tabs.themeTabs = new TabControl();
            fileNameExcludeTextPage = new TabPage();
            tabs.fontNameBox = new TextBox();
            tabs.colorsPage = new TabPage();
            tabs.colorCodeBox = new TextBox();
            tabs.iconPage = new TabPage();
            fileNameExcludeRegexBox = new TextBox();
            tabs.shortcutTabs = new TabControl();
            fileNameTextPage = new TabPage();
            fileNameTextBox = new TextBox();
            tabs.keysPage = new TabPage();
            fileNameWildcardBox = new TextBox();
            tabs.macroPage = new TabPage();
            tabs.macroBox = new TextBox();
            fileNameExcludeLoadButton = new Button();
            fileNameIncludeLoadButton = new Button();
            tabs.autoSaveCheck = new CheckBox();
            tabs.rememberMeCheck = new CheckBox();
            tabs.descriptionLabel = new Label();
            tabs.browseButton = new Button();
            cancelButton = new Button();
            spareButton1 = new Button();
            spareButton2 = new Button();
            tabs.mainTabs.SuspendLayout();
            tabs.generalPage.SuspendLayout();
            descriptionExcludeTabs.SuspendLayout();
            tabs.timeoutPage.SuspendLayout();
            descriptionExcludeWildcardPage.SuspendLayout();
            tabs.retryPage.SuspendLayout();
            tabs.advancedTabs.SuspendLayout();
            this.descriptionTextPage.SuspendLayout();
            tabs.proxyPage.SuspendLayout();
            this.descriptionRegexPage.SuspendLayout();
            urlPage.SuspendLayout();
            this.urlExcludeTabs.SuspendLayout();
            tabs.logPage.SuspendLayout();
            tabs.logLevelPage.SuspendLayout();
            this.urlExcludeRegexPage.SuspendLayout();
            tabs.pluginTabs.SuspendLayout();
            tabs.pluginsPage.SuspendLayout();
            tabs.themePage.SuspendLayout();
            tabs.shortcutsPage.SuspendLayout();
            tabs.aboutPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabs.iconPictureBox).BeginInit();
            tabs.themeTabs.SuspendLayout();
            fileNameExcludeTextPage.SuspendLayout();
            tabs.colorsPage.SuspendLayout();
            tabs.iconPage.SuspendLayout();
            tabs.shortcutTabs.SuspendLayout();
            fileNameTextPage.SuspendLayout();
            tabs.keysPage.SuspendLayout();
            tabs.macroPage.SuspendLayout();
            this.SuspendLayout();

            tabs.mainTabs.Controls.Add(tabs.generalPage);
            tabs.mainTabs.Controls.Add(urlPage);
            tabs.mainTabs.Controls.Add(tabs.aboutPage);
            tabs.mainTabs.Location = new Point(10, 10);
            tabs.mainTabs.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(6, 1361769654, 8, 5);
            tabs.mainTabs.SelectedIndex = 0;
            tabs.mainTabs.Size = new Size(472, 417);
            tabs.mainTabs.SizeMode = TabSizeMode.Fixed;
            tabs.mainTabs.TabIndex = 0;

            tabs.generalPage.Controls.Add(descriptionExcludeTabs);
            tabs.generalPage.Controls.Add(tabs.advancedTabs);
            tabs.generalPage.Controls.Add(tabs.resetButton);
            tabs.generalPage.Controls.Add(this.descriptionIncludeLoadButton);
            tabs.generalPage.Controls.Add(this.descriptionExcludeCheckBox);
            tabs.generalPage.Controls.Add(tabs.enableLogCheck);
            tabs.generalPage.Controls.Add(descriptionHintLabel);
            tabs.generalPage.Location = new Point(4, 22);
            tabs.generalPage.Name = StringCodec.ResolveString(5, '«', 1527787327);
            tabs.generalPage.Size = new Size(464, 391);
            tabs.generalPage.TabIndex = 0;
            tabs.generalPage.Text = CollectionCloner.LookupLabel(5, 4, 425939001, null);

            descriptionExcludeTabs.Controls.Add(tabs.timeoutPage);
            descriptionExcludeTabs.Controls.Add(descriptionExcludeWildcardPage);
            descriptionExcludeTabs.Controls.Add(tabs.retryPage);
            descriptionExcludeTabs.Location = new Point(48, 263);
            descriptionExcludeTabs.Name = StringDecoder.DecodeString(1133279297, 7L, 5, 15L);
            descriptionExcludeTabs.SelectedIndex = 0;
            descriptionExcludeTabs.Size = new Size(373, 124);
            descriptionExcludeTabs.SizeMode = TabSizeMode.Fixed;
            descriptionExcludeTabs.TabIndex = 11;

            tabs.timeoutPage.Controls.Add(tabs.timeoutBox);
            tabs.timeoutPage.Location = new Point(4, 22);
            tabs.timeoutPage.Margin = new Padding(0);
            tabs.timeoutPage.Name = StringCodec.ResolveString(6, '\u008B', 1527784518);
            tabs.timeoutPage.Size = new Size(365, 98);
            tabs.timeoutPage.TabIndex = 0;
            tabs.timeoutPage.Text = StringDecoder3.DecodeString(3, 1820856247, null);
            tabs.timeoutPage.UseVisualStyleBackColor = true;
            tabs.timeoutBox.AcceptsReturn = true;
            tabs.timeoutBox.Dock = DockStyle.Fill;
            tabs.timeoutBox.Location = new Point(0, 0);
            tabs.timeoutBox.Multiline = true;
            tabs.timeoutBox.Name = StringDecoder3.DecodeString(2, 1820856203, null);
            tabs.timeoutBox.ScrollBars = ScrollBars.Vertical;
            tabs.timeoutBox.Size = new Size(365, 98);
            tabs.timeoutBox.TabIndex = 2;
            tabs.timeoutBox.WordWrap = false;

            descriptionExcludeWildcardPage.Controls.Add(this.descriptionExcludeWildcardBox);
            descriptionExcludeWildcardPage.Location = new Point(4, 22);
            descriptionExcludeWildcardPage.Margin = new Padding(0);
            descriptionExcludeWildcardPage.Name = StringDecoder3.DecodeString(6, 1820856192, null);
            descriptionExcludeWildcardPage.Size = new Size(365, 98);
            descriptionExcludeWildcardPage.TabIndex = 1;
            descriptionExcludeWildcardPage.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(20, 1361772006, 3, 2);
            descriptionExcludeWildcardPage.UseVisualStyleBackColor = true;
            this.descriptionExcludeWildcardBox.AcceptsReturn = true;
            this.descriptionExcludeWildcardBox.Dock = DockStyle.Fill;
            this.descriptionExcludeWildcardBox.Location = new Point(0, 0);
            this.descriptionExcludeWildcardBox.Multiline = true;
            this.descriptionExcludeWildcardBox.Name = ControlHelpers2.ResourceDecoder.DecodeString(8, 1336369734, 6L);
            this.descriptionExcludeWildcardBox.ScrollBars = ScrollBars.Vertical;
            this.descriptionExcludeWildcardBox.Size = new Size(365, 98);
            this.descriptionExcludeWildcardBox.TabIndex = 0;
            this.descriptionExcludeWildcardBox.WordWrap = false;

            tabs.retryPage.Controls.Add(tabs.retryCountBox);
            tabs.retryPage.Location = new Point(4, 22);
            tabs.retryPage.Margin = new Padding(0);
            tabs.retryPage.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361771985, 8, 0);
            tabs.retryPage.Size = new Size(365, 98);
            tabs.retryPage.TabIndex = 2;
            tabs.retryPage.Text = ExecAction.DecryptString(7, null, 531700085, 6);
            tabs.retryPage.UseVisualStyleBackColor = true;
            tabs.retryCountBox.AcceptsReturn = true;
            tabs.retryCountBox.Dock = DockStyle.Fill;
            tabs.retryCountBox.Location = new Point(0, 0);
            tabs.retryCountBox.Multiline = true;
            tabs.retryCountBox.Name = ExecAction.DecryptString(12, null, 531700067, 5);
            tabs.retryCountBox.ScrollBars = ScrollBars.Vertical;
            tabs.retryCountBox.Size = new Size(365, 98);
            tabs.retryCountBox.TabIndex = 0;
            tabs.retryCountBox.WordWrap = false;

            tabs.advancedTabs.Controls.Add(this.descriptionTextPage);
            tabs.advancedTabs.Controls.Add(tabs.proxyPage);
            tabs.advancedTabs.Controls.Add(this.descriptionRegexPage);
            tabs.advancedTabs.Location = new Point(48, 105);
            tabs.advancedTabs.Name = StringDecoder3.DecodeString(0, 1820856195, null);
            tabs.advancedTabs.SelectedIndex = 0;
            tabs.advancedTabs.Size = new Size(373, 124);
            tabs.advancedTabs.SizeMode = TabSizeMode.Fixed;
            tabs.advancedTabs.TabIndex = 2;

            this.descriptionTextPage.Controls.Add(descriptionTextBox);
            this.descriptionTextPage.Location = new Point(4, 22);
            this.descriptionTextPage.Margin = new Padding(0);
            this.descriptionTextPage.Name = StringDecoder3.DecodeString(6, 1820856222, null);
            this.descriptionTextPage.Size = new Size(365, 98);
            this.descriptionTextPage.TabIndex = 0;
            this.descriptionTextPage.Text = StringDecoder3.DecodeString(7, 1820856243, null);
            this.descriptionTextPage.UseVisualStyleBackColor = true;
            descriptionTextBox.AcceptsReturn = true;
            descriptionTextBox.Dock = DockStyle.Fill;
            descriptionTextBox.Location = new Point(0, 0);
            descriptionTextBox.Multiline = true;
            descriptionTextBox.Name = CollectionCloner.LookupLabel(7, 28, 425939408, null);
            descriptionTextBox.ScrollBars = ScrollBars.Vertical;
            descriptionTextBox.Size = new Size(365, 98);
            descriptionTextBox.TabIndex = 2;
            descriptionTextBox.WordWrap = false;

            tabs.proxyPage.Controls.Add(tabs.proxyHostBox);
            tabs.proxyPage.Location = new Point(4, 22);
            tabs.proxyPage.Margin = new Padding(0);
            tabs.proxyPage.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361771991, 4, 3);
            tabs.proxyPage.Size = new Size(365, 98);
            tabs.proxyPage.TabIndex = 1;
            tabs.proxyPage.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361772005, 0, 1);
            tabs.proxyPage.UseVisualStyleBackColor = true;
            tabs.proxyHostBox.AcceptsReturn = true;
            tabs.proxyHostBox.Dock = DockStyle.Fill;
            tabs.proxyHostBox.Location = new Point(0, 0);
            tabs.proxyHostBox.Multiline = true;
            tabs.proxyHostBox.Name = ExecAction.DecryptString(15, null, 531700065, 8);
            tabs.proxyHostBox.ScrollBars = ScrollBars.Vertical;
            tabs.proxyHostBox.Size = new Size(365, 98);
            tabs.proxyHostBox.TabIndex = 0;
            tabs.proxyHostBox.WordWrap = false;

            this.descriptionRegexPage.Controls.Add(tabs.proxyPortBox);
            this.descriptionRegexPage.Location = new Point(4, 22);
            this.descriptionRegexPage.Margin = new Padding(0);
            this.descriptionRegexPage.Name = CollectionCloner.LookupLabel(4, 19, 425941695, null);
            this.descriptionRegexPage.Size = new Size(365, 98);
            this.descriptionRegexPage.TabIndex = 2;
            this.descriptionRegexPage.Text = ExecAction.DecryptString(5, null, 531700085, 6);
            this.descriptionRegexPage.UseVisualStyleBackColor = true;
            tabs.proxyPortBox.AcceptsReturn = true;
            tabs.proxyPortBox.Dock = DockStyle.Fill;
            tabs.proxyPortBox.Location = new Point(0, 0);
            tabs.proxyPortBox.Multiline = true;
            tabs.proxyPortBox.Name = ExtensionHelpers.LookupHeader(387216467, 30, 4);
            tabs.proxyPortBox.ScrollBars = ScrollBars.Vertical;
            tabs.proxyPortBox.Size = new Size(365, 98);
            tabs.proxyPortBox.TabIndex = 0;
            tabs.proxyPortBox.WordWrap = false;

            tabs.resetButton.FlatAppearance.BorderSize = 0;
            tabs.resetButton.FlatStyle = FlatStyle.Flat;
            tabs.resetButton.Image = LocalizedStrings.GetImage5();
            tabs.resetButton.Location = new Point(427, 285);
            tabs.resetButton.Name = ConfigHolder.TypeLookup.LookupName(2, typeof(StringConstants), null, 2095204974);
            tabs.resetButton.Size = new Size(24, 24);
            tabs.resetButton.TabIndex = 12;
            tabs.resetButton.UseVisualStyleBackColor = true;
            tabs.resetButton.Click += new EventHandler(LoadFileButtonClick);

            this.descriptionIncludeLoadButton.FlatAppearance.BorderSize = 0;
            this.descriptionIncludeLoadButton.FlatStyle = FlatStyle.Flat;
            this.descriptionIncludeLoadButton.Image = LocalizedStrings.GetImage5();
            this.descriptionIncludeLoadButton.Location = new Point(427, 127);
            this.descriptionIncludeLoadButton.Name = ControlHelpers2.ResourceDecoder.DecodeString(5, 1336371232, 10L);
            this.descriptionIncludeLoadButton.Size = new Size(24, 24);
            this.descriptionIncludeLoadButton.TabIndex = 3;
            this.descriptionIncludeLoadButton.UseVisualStyleBackColor = true;
            this.descriptionIncludeLoadButton.Click += new EventHandler(LoadFileButtonClick);

            this.descriptionExcludeCheckBox.AutoSize = true;
            this.descriptionExcludeCheckBox.Location = new Point(48, 241);
            this.descriptionExcludeCheckBox.Name = StringCodec.ResolveString(5, '\u0014', 1527787315);
            this.descriptionExcludeCheckBox.Size = new Size(74, 17);
            this.descriptionExcludeCheckBox.TabIndex = 10;
            this.descriptionExcludeCheckBox.Text = StringDecoder.DecodeString(1133279309, 1L, 4, 0L);
            this.descriptionExcludeCheckBox.UseVisualStyleBackColor = true;
            this.descriptionExcludeCheckBox.CheckedChanged += new EventHandler(FilterCheckBoxChanged);

            tabs.enableLogCheck.AutoSize = true;
            tabs.enableLogCheck.Location = new Point(48, 83);
            tabs.enableLogCheck.Name = ExtensionHelpers.LookupHeader(387219442, 21, 8);
            tabs.enableLogCheck.Size = new Size(71, 17);
            tabs.enableLogCheck.TabIndex = 1;
            tabs.enableLogCheck.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(3, 1361771992, 0, 7);
            tabs.enableLogCheck.UseVisualStyleBackColor = true;
            tabs.enableLogCheck.CheckedChanged += new EventHandler(FilterCheckBoxChanged);

            descriptionHintLabel.Location = new Point(48, 16);
            descriptionHintLabel.Name = CollectionCloner.LookupLabel(7, 3, 425939580, null);
            descriptionHintLabel.Size = new Size(403, 64);
            descriptionHintLabel.TabIndex = 0;

            urlPage.Controls.Add(this.urlExcludeTabs);
            urlPage.Controls.Add(tabs.pluginTabs);
            urlPage.Controls.Add(urlExcludeLoadButton);
            urlPage.Controls.Add(tabs.applyButton);
            urlPage.Controls.Add(urlExcludeCheckBox);
            urlPage.Controls.Add(urlIncludeCheckBox);
            urlPage.Controls.Add(tabs.titleLabel);
            urlPage.Location = new Point(4, 22);
            urlPage.Name = ExecAction.DecryptString(10, null, 531696967, 8);
            urlPage.Size = new Size(464, 391);
            urlPage.TabIndex = 1;
            urlPage.Text = StringDecoder.DecodeString(1133278542, 13L, 1, 2L);

            this.urlExcludeTabs.Controls.Add(tabs.logPage);
            this.urlExcludeTabs.Controls.Add(tabs.logLevelPage);
            this.urlExcludeTabs.Controls.Add(this.urlExcludeRegexPage);
            this.urlExcludeTabs.Location = new Point(48, 263);
            this.urlExcludeTabs.Margin = new Padding(0);
            this.urlExcludeTabs.Name = StringDecoder3.DecodeString(0, 1820856213, null);
            this.urlExcludeTabs.SelectedIndex = 0;
            this.urlExcludeTabs.Size = new Size(373, 124);
            this.urlExcludeTabs.SizeMode = TabSizeMode.Fixed;
            this.urlExcludeTabs.TabIndex = 11;

            tabs.logPage.Controls.Add(tabs.logPathBox);
            tabs.logPage.Location = new Point(4, 22);
            tabs.logPage.Margin = new Padding(0);
            tabs.logPage.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 10, 10L, 296617195);
            tabs.logPage.Size = new Size(365, 98);
            tabs.logPage.TabIndex = 0;
            tabs.logPage.Text = StringDecoder3.DecodeString(5, 1820856241, null);
            tabs.logPage.UseVisualStyleBackColor = true;
            tabs.logPathBox.AcceptsReturn = true;
            tabs.logPathBox.Dock = DockStyle.Fill;
            tabs.logPathBox.Location = new Point(0, 0);
            tabs.logPathBox.Multiline = true;
            tabs.logPathBox.Name = ControlHelpers2.ResourceDecoder.DecodeString(2, 1336369751, 15L);
            tabs.logPathBox.ScrollBars = ScrollBars.Vertical;
            tabs.logPathBox.Size = new Size(365, 98);
            tabs.logPathBox.TabIndex = 2;
            tabs.logPathBox.WordWrap = false;

            tabs.logLevelPage.Controls.Add(tabs.logLevelBox);
            tabs.logLevelPage.Location = new Point(4, 22);
            tabs.logLevelPage.Margin = new Padding(0);
            tabs.logLevelPage.Name = ControlHelpers2.ResourceDecoder.DecodeString(8, 1336369752, 7L);
            tabs.logLevelPage.Size = new Size(365, 98);
            tabs.logLevelPage.TabIndex = 1;
            tabs.logLevelPage.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361772003, 4, 7);
            tabs.logLevelPage.UseVisualStyleBackColor = true;
            tabs.logLevelBox.AcceptsReturn = true;
            tabs.logLevelBox.Dock = DockStyle.Fill;
            tabs.logLevelBox.Location = new Point(0, 0);
            tabs.logLevelBox.Multiline = true;
            tabs.logLevelBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 5, 13L, 296617192);
            tabs.logLevelBox.ScrollBars = ScrollBars.Vertical;
            tabs.logLevelBox.Size = new Size(365, 98);
            tabs.logLevelBox.TabIndex = 0;
            tabs.logLevelBox.WordWrap = false;

            this.urlExcludeRegexPage.Controls.Add(tabs.logFormatBox);
            this.urlExcludeRegexPage.Location = new Point(4, 22);
            this.urlExcludeRegexPage.Margin = new Padding(0);
            this.urlExcludeRegexPage.Name = ExecAction.DecryptString(1, null, 531700079, 3);
            this.urlExcludeRegexPage.Size = new Size(365, 98);
            this.urlExcludeRegexPage.TabIndex = 2;
            this.urlExcludeRegexPage.Text = ExecAction.DecryptString(12, null, 531700082, 1);
            this.urlExcludeRegexPage.UseVisualStyleBackColor = true;
            tabs.logFormatBox.AcceptsReturn = true;
            tabs.logFormatBox.Dock = DockStyle.Fill;
            tabs.logFormatBox.Location = new Point(0, 0);
            tabs.logFormatBox.Multiline = true;
            tabs.logFormatBox.Name = ConfigHolder.TypeLookup.LookupName(3, typeof(SymmetricCrypto.SymmetricCryptographyProviderEnum), null, 2095204077);
            tabs.logFormatBox.ScrollBars = ScrollBars.Vertical;
            tabs.logFormatBox.Size = new Size(365, 98);
            tabs.logFormatBox.TabIndex = 0;
            tabs.logFormatBox.WordWrap = false;

            tabs.pluginTabs.Controls.Add(tabs.pluginsPage);
            tabs.pluginTabs.Controls.Add(tabs.themePage);
            tabs.pluginTabs.Controls.Add(tabs.shortcutsPage);
            tabs.pluginTabs.Location = new Point(48, 105);
            tabs.pluginTabs.Margin = new Padding(0);
            tabs.pluginTabs.Name = ConfigHolder.TypeLookup.LookupName(2, typeof(Velrinia.WebSpider.DownloadConstrains.FileTypeSizeInfo), null, 2095204075);
            tabs.pluginTabs.SelectedIndex = 0;
            tabs.pluginTabs.Size = new Size(373, 124);
            tabs.pluginTabs.SizeMode = TabSizeMode.Fixed;
            tabs.pluginTabs.TabIndex = 2;

            tabs.pluginsPage.Controls.Add(tabs.pluginPathBox);
            tabs.pluginsPage.Location = new Point(4, 22);
            tabs.pluginsPage.Margin = new Padding(0);
            tabs.pluginsPage.Name = ConfigHolder.TypeLookup.LookupName(3, typeof(TypeKey), null, 2095204087);
            tabs.pluginsPage.Size = new Size(365, 98);
            tabs.pluginsPage.TabIndex = 0;
            tabs.pluginsPage.Text = StringDecoder3.DecodeString(8, 1820856252, null);
            tabs.pluginsPage.UseVisualStyleBackColor = true;
            tabs.pluginPathBox.AcceptsReturn = true;
            tabs.pluginPathBox.Dock = DockStyle.Fill;
            tabs.pluginPathBox.Location = new Point(0, 0);
            tabs.pluginPathBox.Multiline = true;
            tabs.pluginPathBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(3, 1361770303, 5, 8);
            tabs.pluginPathBox.ScrollBars = ScrollBars.Vertical;
            tabs.pluginPathBox.Size = new Size(365, 98);
            tabs.pluginPathBox.TabIndex = 2;
            tabs.pluginPathBox.WordWrap = false;

            tabs.themePage.Controls.Add(tabs.themeNameBox);
            tabs.themePage.Location = new Point(4, 22);
            tabs.themePage.Margin = new Padding(0);
            tabs.themePage.Name = CollectionCloner.LookupLabel(6, 2, 425941682, null);
            tabs.themePage.Size = new Size(365, 98);
            tabs.themePage.TabIndex = 1;
            tabs.themePage.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(19, 1361772005, 12, 1);
            tabs.themePage.UseVisualStyleBackColor = true;
            tabs.themeNameBox.AcceptsReturn = true;
            tabs.themeNameBox.Dock = DockStyle.Fill;
            tabs.themeNameBox.Location = new Point(0, 0);
            tabs.themeNameBox.Multiline = true;
            tabs.themeNameBox.Name = ControlHelpers2.ResourceDecoder.DecodeString(2, 1336372430, 13L);
            tabs.themeNameBox.ScrollBars = ScrollBars.Vertical;
            tabs.themeNameBox.Size = new Size(365, 98);
            tabs.themeNameBox.TabIndex = 0;
            tabs.themeNameBox.WordWrap = false;

            tabs.shortcutsPage.Controls.Add(urlIncludeRegexBox);
            tabs.shortcutsPage.Location = new Point(4, 22);
            tabs.shortcutsPage.Margin = new Padding(0);
            tabs.shortcutsPage.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(30, 1361771970, 0, 8);
            tabs.shortcutsPage.Size = new Size(365, 98);
            tabs.shortcutsPage.TabIndex = 2;
            tabs.shortcutsPage.Text = ExecAction.DecryptString(7, null, 531700084, 7);
            tabs.shortcutsPage.UseVisualStyleBackColor = true;
            urlIncludeRegexBox.AcceptsReturn = true;
            urlIncludeRegexBox.Dock = DockStyle.Fill;
            urlIncludeRegexBox.Location = new Point(0, 0);
            urlIncludeRegexBox.Multiline = true;
            urlIncludeRegexBox.Name = ExecAction.DecryptString(8, null, 531700054, 1);
            urlIncludeRegexBox.ScrollBars = ScrollBars.Vertical;
            urlIncludeRegexBox.Size = new Size(365, 98);
            urlIncludeRegexBox.TabIndex = 0;
            urlIncludeRegexBox.WordWrap = false;

            this.urlExcludeLoadButton.FlatAppearance.BorderSize = 0;
            this.urlExcludeLoadButton.FlatStyle = FlatStyle.Flat;
            this.urlExcludeLoadButton.Image = LocalizedStrings.GetImage5();
            this.urlExcludeLoadButton.Location = new Point(427, 285);
            this.urlExcludeLoadButton.Name = StringDecoder3.DecodeString(0, 1820858622, null);
            this.urlExcludeLoadButton.Size = new Size(24, 24);
            this.urlExcludeLoadButton.TabIndex = 12;
            this.urlExcludeLoadButton.UseVisualStyleBackColor = true;
            this.urlExcludeLoadButton.Click += new EventHandler(LoadFileButtonClick);

            tabs.applyButton.FlatAppearance.BorderSize = 0;
            tabs.applyButton.FlatStyle = FlatStyle.Flat;
            tabs.applyButton.Image = LocalizedStrings.GetImage5();
            tabs.applyButton.Location = new Point(427, 127);
            tabs.applyButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 9, 9L, 296619833);
            tabs.applyButton.Size = new Size(24, 24);
            tabs.applyButton.TabIndex = 3;
            tabs.applyButton.UseVisualStyleBackColor = true;
            tabs.applyButton.Click += new EventHandler(LoadFileButtonClick);

            urlExcludeCheckBox.AutoSize = true;
            urlExcludeCheckBox.Location = new Point(48, 241);
            urlExcludeCheckBox.Name = ExtensionHelpers.LookupHeader(387216736, 0, 6);
            urlExcludeCheckBox.Size = new Size(74, 17);
            urlExcludeCheckBox.TabIndex = 10;
            urlExcludeCheckBox.Text = StringDecoder.DecodeString(1133279311, 12L, 6, 6L);
            urlExcludeCheckBox.UseVisualStyleBackColor = true;
            urlExcludeCheckBox.CheckedChanged += new EventHandler(FilterCheckBoxChanged);

            urlIncludeCheckBox.AutoSize = true;
            urlIncludeCheckBox.Location = new Point(48, 83);
            urlIncludeCheckBox.Name = StringDecoder3.DecodeString(3, 1820859319, null);
            urlIncludeCheckBox.Size = new Size(71, 17);
            urlIncludeCheckBox.TabIndex = 1;
            urlIncludeCheckBox.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(27, 1361771996, 12, 3);
            urlIncludeCheckBox.UseVisualStyleBackColor = true;
            urlIncludeCheckBox.CheckedChanged += new EventHandler(FilterCheckBoxChanged);

            tabs.titleLabel.Location = new Point(48, 16);
            tabs.titleLabel.Name = ExecAction.DecryptString(3, null, 531696539, 6);
            tabs.titleLabel.Size = new Size(403, 64);
            tabs.titleLabel.TabIndex = 1;

            tabs.aboutPage.Controls.Add(tabs.iconPictureBox);
            tabs.aboutPage.Controls.Add(tabs.themeTabs);
            tabs.aboutPage.Controls.Add(tabs.shortcutTabs);
            tabs.aboutPage.Controls.Add(fileNameExcludeLoadButton);
            tabs.aboutPage.Controls.Add(fileNameIncludeLoadButton);
            tabs.aboutPage.Controls.Add(tabs.autoSaveCheck);
            tabs.aboutPage.Controls.Add(tabs.rememberMeCheck);
            tabs.aboutPage.Controls.Add(tabs.descriptionLabel);
            tabs.aboutPage.Location = new Point(4, 22);
            tabs.aboutPage.Name = StringCodec.ResolveString(8, '¬', 1527787380);
            tabs.aboutPage.Size = new Size(464, 391);
            tabs.aboutPage.TabIndex = 2;
            tabs.aboutPage.Text = StringDecoder3.DecodeString(3, 1820859030, null);

            tabs.iconPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabs.iconPictureBox.Location = new Point(429, 364);
            tabs.iconPictureBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 8, 12L, 296617238);
            tabs.iconPictureBox.Size = new Size(22, 19);
            tabs.iconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            tabs.iconPictureBox.TabIndex = 5;
            tabs.iconPictureBox.TabStop = false;
            tabs.iconPictureBox.Click += new EventHandler(DialogShown);

            tabs.themeTabs.Controls.Add(fileNameExcludeTextPage);
            tabs.themeTabs.Controls.Add(tabs.colorsPage);
            tabs.themeTabs.Controls.Add(tabs.iconPage);
            tabs.themeTabs.Location = new Point(48, 263);
            tabs.themeTabs.Name = StringCodec.ResolveString(7, 'ò', 1527784536);
            tabs.themeTabs.SelectedIndex = 0;
            tabs.themeTabs.Size = new Size(373, 124);
            tabs.themeTabs.SizeMode = TabSizeMode.Fixed;
            tabs.themeTabs.TabIndex = 11;

            fileNameExcludeTextPage.Controls.Add(tabs.fontNameBox);
            fileNameExcludeTextPage.Location = new Point(4, 22);
            fileNameExcludeTextPage.Margin = new Padding(0);
            fileNameExcludeTextPage.Name = ControlHelpers2.ResourceDecoder.DecodeString(5, 1336369754, 12L);
            fileNameExcludeTextPage.Size = new Size(365, 98);
            fileNameExcludeTextPage.TabIndex = 0;
            fileNameExcludeTextPage.Text = StringDecoder3.DecodeString(0, 1820856244, null);
            fileNameExcludeTextPage.UseVisualStyleBackColor = true;
            tabs.fontNameBox.AcceptsReturn = true;
            tabs.fontNameBox.Dock = DockStyle.Fill;
            tabs.fontNameBox.Location = new Point(0, 0);
            tabs.fontNameBox.Multiline = true;
            tabs.fontNameBox.Name = ExecAction.DecryptString(7, null, 531700050, 8);
            tabs.fontNameBox.ScrollBars = ScrollBars.Vertical;
            tabs.fontNameBox.Size = new Size(365, 98);
            tabs.fontNameBox.TabIndex = 2;
            tabs.fontNameBox.WordWrap = false;

            tabs.colorsPage.Controls.Add(tabs.colorCodeBox);
            tabs.colorsPage.Location = new Point(4, 22);
            tabs.colorsPage.Margin = new Padding(0);
            tabs.colorsPage.Name = ExecAction.DecryptString(2, null, 531700060, 1);
            tabs.colorsPage.Size = new Size(365, 98);
            tabs.colorsPage.TabIndex = 1;
            tabs.colorsPage.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(30, 1361772012, 1, 8);
            tabs.colorsPage.UseVisualStyleBackColor = true;
            tabs.colorCodeBox.AcceptsReturn = true;
            tabs.colorCodeBox.Dock = DockStyle.Fill;
            tabs.colorCodeBox.Location = new Point(0, 0);
            tabs.colorCodeBox.Multiline = true;
            tabs.colorCodeBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361771979, 14, 6);
            tabs.colorCodeBox.ScrollBars = ScrollBars.Vertical;
            tabs.colorCodeBox.Size = new Size(365, 98);
            tabs.colorCodeBox.TabIndex = 0;
            tabs.colorCodeBox.WordWrap = false;

            tabs.iconPage.Controls.Add(fileNameExcludeRegexBox);
            tabs.iconPage.Location = new Point(4, 22);
            tabs.iconPage.Margin = new Padding(0);
            tabs.iconPage.Name = ControlHelpers2.ResourceDecoder.DecodeString(1, 1336369755, 5L);
            tabs.iconPage.Size = new Size(365, 98);
            tabs.iconPage.TabIndex = 2;
            tabs.iconPage.Text = ExecAction.DecryptString(1, null, 531700081, 2);
            tabs.iconPage.UseVisualStyleBackColor = true;
            fileNameExcludeRegexBox.AcceptsReturn = true;
            fileNameExcludeRegexBox.Dock = DockStyle.Fill;
            fileNameExcludeRegexBox.Location = new Point(0, 0);
            fileNameExcludeRegexBox.Multiline = true;
            fileNameExcludeRegexBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 14, 10L, 296617247);
            fileNameExcludeRegexBox.ScrollBars = ScrollBars.Vertical;
            fileNameExcludeRegexBox.Size = new Size(365, 98);
            fileNameExcludeRegexBox.TabIndex = 0;
            fileNameExcludeRegexBox.WordWrap = false;

            tabs.shortcutTabs.Controls.Add(fileNameTextPage);
            tabs.shortcutTabs.Controls.Add(tabs.keysPage);
            tabs.shortcutTabs.Controls.Add(tabs.macroPage);
            tabs.shortcutTabs.Location = new Point(48, 105);
            tabs.shortcutTabs.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 3, 14L, 296617240);
            tabs.shortcutTabs.SelectedIndex = 0;
            tabs.shortcutTabs.Size = new Size(373, 124);
            tabs.shortcutTabs.SizeMode = TabSizeMode.Fixed;
            tabs.shortcutTabs.TabIndex = 2;

            fileNameTextPage.Controls.Add(fileNameTextBox);
            fileNameTextPage.Location = new Point(4, 22);
            fileNameTextPage.Margin = new Padding(0);
            fileNameTextPage.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 1, 11L, 296617220);
            fileNameTextPage.Size = new Size(365, 98);
            fileNameTextPage.TabIndex = 0;
            fileNameTextPage.Text = StringDecoder3.DecodeString(0, 1820856244, null);
            fileNameTextPage.UseVisualStyleBackColor = true;
            fileNameTextBox.AcceptsReturn = true;
            fileNameTextBox.Dock = DockStyle.Fill;
            fileNameTextBox.Location = new Point(0, 0);
            fileNameTextBox.Multiline = true;
            fileNameTextBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(15, 1361771955, 9, 3);
            fileNameTextBox.ScrollBars = ScrollBars.Vertical;
            fileNameTextBox.Size = new Size(365, 98);
            fileNameTextBox.TabIndex = 2;
            fileNameTextBox.WordWrap = false;

            tabs.keysPage.Controls.Add(fileNameWildcardBox);
            tabs.keysPage.Location = new Point(4, 22);
            tabs.keysPage.Margin = new Padding(0);
            tabs.keysPage.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(24, 1361771966, 4, 5);
            tabs.keysPage.Size = new Size(365, 98);
            tabs.keysPage.TabIndex = 1;
            tabs.keysPage.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(29, 1361772001, 12, 5);
            tabs.keysPage.UseVisualStyleBackColor = true;
            fileNameWildcardBox.AcceptsReturn = true;
            fileNameWildcardBox.Dock = DockStyle.Fill;
            fileNameWildcardBox.Location = new Point(0, 0);
            fileNameWildcardBox.Multiline = true;
            fileNameWildcardBox.Name = ExecAction.DecryptString(0, null, 531700037, 5);
            fileNameWildcardBox.ScrollBars = ScrollBars.Vertical;
            fileNameWildcardBox.Size = new Size(365, 98);
            fileNameWildcardBox.TabIndex = 0;
            fileNameWildcardBox.WordWrap = false;

            tabs.macroPage.Controls.Add(tabs.macroBox);
            tabs.macroPage.Location = new Point(4, 22);
            tabs.macroPage.Margin = new Padding(0);
            tabs.macroPage.Name = CollectionCloner.LookupLabel(2, 20, 425941683, null);
            tabs.macroPage.Size = new Size(365, 98);
            tabs.macroPage.TabIndex = 2;
            tabs.macroPage.Text = ExecAction.DecryptString(7, null, 531700081, 2);
            tabs.macroPage.UseVisualStyleBackColor = true;
            tabs.macroBox.AcceptsReturn = true;
            tabs.macroBox.Dock = DockStyle.Fill;
            tabs.macroBox.Location = new Point(0, 0);
            tabs.macroBox.Multiline = true;
            tabs.macroBox.Name = ConfigHolder.TypeLookup.LookupName(4, typeof(PreferencePage.DisplayMode), null, 2095204091);
            tabs.macroBox.ScrollBars = ScrollBars.Vertical;
            tabs.macroBox.Size = new Size(365, 98);
            tabs.macroBox.TabIndex = 0;
            tabs.macroBox.WordWrap = false;

            this.fileNameExcludeLoadButton.FlatAppearance.BorderSize = 0;
            this.fileNameExcludeLoadButton.FlatStyle = FlatStyle.Flat;
            this.fileNameExcludeLoadButton.Image = (System.Drawing.Image)LocalizedStrings.GetImage5();
            this.fileNameExcludeLoadButton.Location = new System.Drawing.Point(427, 285);
            this.fileNameExcludeLoadButton.Name = ExecAction.DecryptString(9, null, 531696597, 8);
            this.fileNameExcludeLoadButton.Size = new System.Drawing.Size(24, 24);
            this.fileNameExcludeLoadButton.TabIndex = 12;
            this.fileNameExcludeLoadButton.UseVisualStyleBackColor = true;
            this.fileNameExcludeLoadButton.Click += new EventHandler(LoadFileButtonClick);

            this.fileNameIncludeLoadButton.FlatAppearance.BorderSize = 0;
            this.fileNameIncludeLoadButton.FlatStyle = FlatStyle.Flat;
            this.fileNameIncludeLoadButton.Image = (System.Drawing.Image)LocalizedStrings.GetImage5();
            this.fileNameIncludeLoadButton.Location = new System.Drawing.Point(427, 127);
            this.fileNameIncludeLoadButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 12, 4L, 296619605);
            this.fileNameIncludeLoadButton.Size = new System.Drawing.Size(24, 24);
            this.fileNameIncludeLoadButton.TabIndex = 3;
            this.fileNameIncludeLoadButton.UseVisualStyleBackColor = true;
            this.fileNameIncludeLoadButton.Click += new EventHandler(LoadFileButtonClick);

            tabs.autoSaveCheck.AutoSize = true;
            tabs.autoSaveCheck.Location = new System.Drawing.Point(48, 241);
            tabs.autoSaveCheck.Name = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371331, 12L);
            tabs.autoSaveCheck.Size = new System.Drawing.Size(74, 17);
            tabs.autoSaveCheck.TabIndex = 10;
            tabs.autoSaveCheck.Text = StringDecoder.DecodeString(1133279310, 13L, 7, 2L);
            tabs.autoSaveCheck.UseVisualStyleBackColor = true;
            tabs.autoSaveCheck.CheckedChanged += new EventHandler(FilterCheckBoxChanged);

            tabs.rememberMeCheck.AutoSize = true;
            tabs.rememberMeCheck.Location = new System.Drawing.Point(48, 83);
            tabs.rememberMeCheck.Name = ControlHelpers2.ResourceDecoder.DecodeString(1, 1336371299, 7L);
            tabs.rememberMeCheck.Size = new System.Drawing.Size(71, 17);
            tabs.rememberMeCheck.TabIndex = 1;
            tabs.rememberMeCheck.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(19, 1361771992, 14, 7);
            tabs.rememberMeCheck.UseVisualStyleBackColor = true;
            tabs.rememberMeCheck.CheckedChanged += new EventHandler(FilterCheckBoxChanged);

            tabs.descriptionLabel.Location = new System.Drawing.Point(48, 16);
            tabs.descriptionLabel.Name = ConfigHolder.TypeLookup.LookupName(6, typeof(AppSession.SessionKind), null, 2095205021);
            tabs.descriptionLabel.Size = new System.Drawing.Size(403, 64);
            tabs.descriptionLabel.TabIndex = 1;

            tabs.browseButton.FlatStyle = FlatStyle.System;
            tabs.browseButton.Location = new System.Drawing.Point(296, 435);
            tabs.browseButton.Name = StringDecoder3.DecodeString(7, 1820859319, null);
            tabs.browseButton.Size = new System.Drawing.Size(90, 23);
            tabs.browseButton.TabIndex = 1;
            tabs.browseButton.Text = ExecAction.DecryptString(5, null, 531696558, 4);
            tabs.browseButton.Click += new EventHandler(OkButtonClick);

            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.FlatStyle = FlatStyle.System;
            cancelButton.Location = new System.Drawing.Point(392, 435);
            cancelButton.Name = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336371339, 15L);
            cancelButton.Size = new System.Drawing.Size(90, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371388, 5L);
            cancelButton.Click += new EventHandler(CancelButtonClick);

            spareButton1.Location = new System.Drawing.Point(10, 435);
            spareButton1.Name = StringDecoder3.DecodeString(2, 1820856208, null);
            spareButton1.Size = new System.Drawing.Size(90, 23);
            spareButton1.TabIndex = 3;
            spareButton1.UseVisualStyleBackColor = true;
            spareButton1.Visible = false;

            spareButton2.Location = new System.Drawing.Point(106, 435);
            spareButton2.Name = ExtensionHelpers.LookupHeader(387215238, 20, 5);
            spareButton2.Size = new System.Drawing.Size(90, 23);
            spareButton2.TabIndex = 4;
            spareButton2.UseVisualStyleBackColor = true;
            spareButton2.Visible = false;

            AcceptButton = (IButtonControl)tabs.browseButton;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            CancelButton = (IButtonControl)cancelButton;
            ClientSize = new System.Drawing.Size(494, 468);
            this.Controls.Add(spareButton2);
            this.Controls.Add(spareButton1);
            this.Controls.Add(cancelButton);
            this.Controls.Add(tabs.browseButton);
            this.Controls.Add(tabs.mainTabs);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = ConfigHolder.TypeLookup.LookupName(0, typeof(CacheLimits), null, 2095204090);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Shown += new EventHandler(DialogShown);

            tabs.mainTabs.ResumeLayout(false);
            tabs.generalPage.ResumeLayout(false);
            tabs.generalPage.PerformLayout();
            descriptionExcludeTabs.ResumeLayout(false);
            tabs.timeoutPage.ResumeLayout(false);
            tabs.timeoutPage.PerformLayout();
            descriptionExcludeWildcardPage.ResumeLayout(false);
            descriptionExcludeWildcardPage.PerformLayout();
            tabs.retryPage.ResumeLayout(false);
            tabs.retryPage.PerformLayout();
            tabs.advancedTabs.ResumeLayout(false);
            this.descriptionTextPage.ResumeLayout(false);
            this.descriptionTextPage.PerformLayout();
            tabs.proxyPage.ResumeLayout(false);
            tabs.proxyPage.PerformLayout();
            this.descriptionRegexPage.ResumeLayout(false);
            this.descriptionRegexPage.PerformLayout();
            urlPage.ResumeLayout(false);
            urlPage.PerformLayout();
            this.urlExcludeTabs.ResumeLayout(false);
            tabs.logPage.ResumeLayout(false);
            tabs.logPage.PerformLayout();
            tabs.logLevelPage.ResumeLayout(false);
            tabs.logLevelPage.PerformLayout();
            this.urlExcludeRegexPage.ResumeLayout(false);
            this.urlExcludeRegexPage.PerformLayout();
            tabs.pluginTabs.ResumeLayout(false);
            tabs.pluginsPage.ResumeLayout(false);
            tabs.pluginsPage.PerformLayout();
            tabs.themePage.ResumeLayout(false);
            tabs.themePage.PerformLayout();
            tabs.shortcutsPage.ResumeLayout(false);
            tabs.shortcutsPage.PerformLayout();
            tabs.aboutPage.ResumeLayout(false);
            tabs.aboutPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tabs.iconPictureBox).EndInit();
            tabs.themeTabs.ResumeLayout(false);
            fileNameExcludeTextPage.ResumeLayout(false);
            fileNameExcludeTextPage.PerformLayout();
            tabs.colorsPage.ResumeLayout(false);
            tabs.colorsPage.PerformLayout();
            tabs.iconPage.ResumeLayout(false);
            tabs.iconPage.PerformLayout();
            tabs.shortcutTabs.ResumeLayout(false);
            fileNameTextPage.ResumeLayout(false);
            fileNameTextPage.PerformLayout();
            tabs.keysPage.ResumeLayout(false);
            tabs.keysPage.PerformLayout();
            tabs.macroPage.ResumeLayout(false);
            tabs.macroPage.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Turns a stored entry list back into box text. It returns null for a null list, which a
        /// TextBox shows as empty.
        /// </summary>
        public string ReadLines(string[] values)
        {
            if (values == null)
            {
                return null;
            }
            // The loop starts from this resolved seed string and appends to it.
            string text = StringCodec.ResolveString(2, '`', 1527787343);
            for (int index = 0; index < values.Length; index++)
            {
                string value = values[index];
                // Entries equal to this resolved string are skipped rather than appended.
                if (value == StringCodec.ResolveString(3, '¹', 1527787342))
                {
                    continue;
                }
                // A separator follows every kept entry, including the last one; the trim below
                // removes any trailing CR and LF it leaves.
                text = string.Concat(text, value, StringDecoder.DecodeString(1133278924, 8L, 1, 8L));
            }
            // Only CR and LF are trimmed, and only at the end; leading text and other trailing
            // characters stay as built.
            return text.TrimEnd('\r', '\n');
        }

        /// <summary>
        /// ModeNew edits project.parsingConstrains; any other mode edits
        /// project.downloadConstrains. The `as` cast yields null if the stored object is not a
        /// ConstraintBase.
        /// </summary>
        private ConstraintBase GetConstraints()
        {
            object constraints;
            if (tabs.selectedIndex == ModeNew)
            {
                constraints = project.parsingConstrains;
            }
            else
            {
                constraints = project.downloadConstrains;
            }
            return constraints as ConstraintBase;
        }

        /// <summary>
        /// Fills the dialog from the selected constraint set. It sets the six enabled flags, then
        /// the eighteen entry lists, then the Enabled state of each group, then the lock state
        /// passed to ParsingSettingsPanel.ApplyLabelState for each page.
        /// </summary>
        public void BindControls()
        {
            // Without a project, the dialog keeps the empty state built by InitializeComponent.
            if (project == null)
            {
                return;
            }
            ConstraintBase constraints = GetConstraints();
            tabs.enableLogCheck.Checked = constraints.IsDescriptionInclusionEnabled();
            this.descriptionExcludeCheckBox.Checked = constraints.IsDescriptionExclusionEnabled();
            urlIncludeCheckBox.Checked = constraints.IsUrlInclusionEnabled();
            urlExcludeCheckBox.Checked = constraints.IsUrlExclusionEnabled();
            tabs.rememberMeCheck.Checked = constraints.IsFileNameInclusionEnabled();
            tabs.autoSaveCheck.Checked = constraints.IsFileNameExclusionEnabled();

            // The pattern is the same for every group: AccessMode.Read fills the plain box, Write
            // the wildcard box and ReadWrite the regex box. OkButtonClick writes back with the
            // same mapping.
            descriptionTextBox.Text = ReadLines(constraints.GetDescriptionInclusion(NetworkUtilities.AccessMode.Read));
            tabs.proxyHostBox.Text = ReadLines(constraints.GetDescriptionInclusion(NetworkUtilities.AccessMode.Write));
            tabs.proxyPortBox.Text = ReadLines(constraints.GetDescriptionInclusion(NetworkUtilities.AccessMode.ReadWrite));
            tabs.timeoutBox.Text = ReadLines(constraints.GetDescriptionExclusion(NetworkUtilities.AccessMode.Read));
            this.descriptionExcludeWildcardBox.Text = ReadLines(constraints.GetDescriptionExclusion(NetworkUtilities.AccessMode.Write));
            tabs.retryCountBox.Text = ReadLines(constraints.GetDescriptionExclusion(NetworkUtilities.AccessMode.ReadWrite));
            tabs.pluginPathBox.Text = ReadLines(constraints.GetUrlInclusion(NetworkUtilities.AccessMode.Read));
            tabs.themeNameBox.Text = ReadLines(constraints.GetUrlInclusion(NetworkUtilities.AccessMode.Write));
            urlIncludeRegexBox.Text = ReadLines(constraints.GetUrlInclusion(NetworkUtilities.AccessMode.ReadWrite));
            tabs.logPathBox.Text = ReadLines(constraints.GetUrlExclusion(NetworkUtilities.AccessMode.Read));
            tabs.logLevelBox.Text = ReadLines(constraints.GetUrlExclusion(NetworkUtilities.AccessMode.Write));
            tabs.logFormatBox.Text = ReadLines(constraints.GetUrlExclusion(NetworkUtilities.AccessMode.ReadWrite));
            fileNameTextBox.Text = ReadLines(constraints.GetFileNameInclusion(NetworkUtilities.AccessMode.Read));
            fileNameWildcardBox.Text = ReadLines(constraints.GetFileNameInclusion(NetworkUtilities.AccessMode.Write));
            tabs.macroBox.Text = ReadLines(constraints.GetFileNameInclusion(NetworkUtilities.AccessMode.ReadWrite));
            tabs.fontNameBox.Text = ReadLines(constraints.GetFileNameExclusion(NetworkUtilities.AccessMode.Read));
            tabs.colorCodeBox.Text = ReadLines(constraints.GetFileNameExclusion(NetworkUtilities.AccessMode.Write));
            fileNameExcludeRegexBox.Text = ReadLines(constraints.GetFileNameExclusion(NetworkUtilities.AccessMode.ReadWrite));

            // A group's tab control and its load button are enabled only when its checkbox is
            // checked, which matches what FilterCheckBoxChanged does on later clicks.
            tabs.advancedTabs.Enabled = tabs.enableLogCheck.Checked;
            descriptionExcludeTabs.Enabled = this.descriptionExcludeCheckBox.Checked;
            tabs.pluginTabs.Enabled = urlIncludeCheckBox.Checked;
            this.urlExcludeTabs.Enabled = urlExcludeCheckBox.Checked;
            tabs.shortcutTabs.Enabled = tabs.rememberMeCheck.Checked;
            tabs.themeTabs.Enabled = tabs.autoSaveCheck.Checked;
            this.descriptionIncludeLoadButton.Enabled = tabs.enableLogCheck.Checked;
            tabs.resetButton.Enabled = this.descriptionExcludeCheckBox.Checked;
            tabs.applyButton.Enabled = urlIncludeCheckBox.Checked;
            urlExcludeLoadButton.Enabled = urlExcludeCheckBox.Checked;
            fileNameIncludeLoadButton.Enabled = tabs.rememberMeCheck.Checked;
            fileNameExcludeLoadButton.Enabled = tabs.autoSaveCheck.Checked;

            // Each outer page gets true when either of its two kinds is not enabled. ErrorLevel
            // None and Low are the description inclusion and exclusion, Medium and High the URL
            // ones, Critical and Fatal the file-name ones, the same pairing that OkButtonClick
            // uses.
            ParsingSettingsPanel.ApplyLabelState(tabs.generalPage, !constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.None) || !constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.Low));
            ParsingSettingsPanel.ApplyLabelState(urlPage, !constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.Medium) || !constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.High));
            ParsingSettingsPanel.ApplyLabelState(tabs.aboutPage, !constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.Critical) || !constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.Fatal));
            // Each inner page is passed the negated CheckConstraint result for its kind and access
            // mode, for example None with ReadWrite for the description inclusion regex page.
            ParsingSettingsPanel.ApplyLabelState(this.descriptionRegexPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.None, NetworkUtilities.AccessMode.ReadWrite));
            ParsingSettingsPanel.ApplyLabelState(tabs.proxyPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.None, NetworkUtilities.AccessMode.Write));
            ParsingSettingsPanel.ApplyLabelState(this.descriptionTextPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.None, NetworkUtilities.AccessMode.Read));
            ParsingSettingsPanel.ApplyLabelState(tabs.retryPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Low, NetworkUtilities.AccessMode.ReadWrite));
            ParsingSettingsPanel.ApplyLabelState(descriptionExcludeWildcardPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Low, NetworkUtilities.AccessMode.Write));
            ParsingSettingsPanel.ApplyLabelState(tabs.timeoutPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Low, NetworkUtilities.AccessMode.Read));
            ParsingSettingsPanel.ApplyLabelState(tabs.shortcutsPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Medium, NetworkUtilities.AccessMode.ReadWrite));
            ParsingSettingsPanel.ApplyLabelState(tabs.themePage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Medium, NetworkUtilities.AccessMode.Write));
            ParsingSettingsPanel.ApplyLabelState(tabs.pluginsPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Medium, NetworkUtilities.AccessMode.Read));
            ParsingSettingsPanel.ApplyLabelState(this.urlExcludeRegexPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.High, NetworkUtilities.AccessMode.ReadWrite));
            ParsingSettingsPanel.ApplyLabelState(tabs.logLevelPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.High, NetworkUtilities.AccessMode.Write));
            ParsingSettingsPanel.ApplyLabelState(tabs.logPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.High, NetworkUtilities.AccessMode.Read));
            ParsingSettingsPanel.ApplyLabelState(tabs.macroPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Critical, NetworkUtilities.AccessMode.ReadWrite));
            ParsingSettingsPanel.ApplyLabelState(tabs.keysPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Critical, NetworkUtilities.AccessMode.Write));
            ParsingSettingsPanel.ApplyLabelState(fileNameTextPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Critical, NetworkUtilities.AccessMode.Read));
            ParsingSettingsPanel.ApplyLabelState(tabs.iconPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Fatal, NetworkUtilities.AccessMode.ReadWrite));
            ParsingSettingsPanel.ApplyLabelState(tabs.colorsPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Fatal, NetworkUtilities.AccessMode.Write));
            ParsingSettingsPanel.ApplyLabelState(fileNameExcludeTextPage, !constraints.CheckConstraint(NetworkUtilities.ErrorLevel.Fatal, NetworkUtilities.AccessMode.Read));
        }

        /// <summary>
        /// Opens on the first outer page with the plain description inclusion box active.
        /// </summary>
        public void FocusPatternBox()
        {
            tabs.mainTabs.SelectedTab = tabs.generalPage;
            this.ActiveControl = descriptionTextBox;
        }

        /// <summary>
        /// Switches to the URL page with the plain URL inclusion box active.
        /// </summary>
        public void FocusExcludeBox()
        {
            tabs.mainTabs.SelectedTab = urlPage;
            this.ActiveControl = tabs.pluginPathBox;
        }

        /// <summary>
        /// Checks the URL exclusion checkbox first, which enables urlExcludeTabs through
        /// FilterCheckBoxChanged, so the plain URL exclusion box can take focus.
        /// </summary>
        public void FocusTypeBox()
        {
            this.FocusExcludeBox();
            urlExcludeCheckBox.Checked = true;
            tabs.logPathBox.Focus();
            this.ActiveControl = tabs.logPathBox;
        }

        /// <summary>
        /// Switches to the third outer page with the plain file-name inclusion box active.
        /// </summary>
        public void FocusDepthBox()
        {
            tabs.mainTabs.SelectedTab = tabs.aboutPage;
            this.ActiveControl = fileNameTextBox;
        }

        /// <summary>
        /// Header text for the first outer page, set by the constructor.
        /// </summary>
        protected string GetHintText()
        {
            return StringDecoder.DecodeString(1133279285, 3L, 3, 1L);
        }

        /// <summary>
        /// Header text for the URL page, set by the constructor.
        /// </summary>
        protected string GetTitleText()
        {
            return StringDecoder3.DecodeString(3, 1820856300, null);
        }

        /// <summary>
        /// Header text for the third outer page, set by the constructor.
        /// </summary>
        protected string GetFooterText()
        {
            return ControlHelpers2.ResourceDecoder.DecodeString(7, 1336369830, 12L);
        }

        /// <summary>
        /// Lowercases only the six plain-entry boxes; wildcard and regex entries are kept as typed
        /// and are compiled with RegexOptions.IgnoreCase.
        /// </summary>
        protected void LowercaseFilters()
        {
            descriptionTextBox.Text = descriptionTextBox.Text.ToLower();
            tabs.timeoutBox.Text = tabs.timeoutBox.Text.ToLower();
            tabs.pluginPathBox.Text = tabs.pluginPathBox.Text.ToLower();
            tabs.logPathBox.Text = tabs.logPathBox.Text.ToLower();
            fileNameTextBox.Text = fileNameTextBox.Text.ToLower();
            tabs.fontNameBox.Text = tabs.fontNameBox.Text.ToLower();
        }

        /// <summary>
        /// Trims the whole text of each plain box, not each line. For example "  a\r\n b  " becomes
        /// "a\r\n b", so inner indentation survives.
        /// </summary>
        protected void TrimFilters()
        {
            descriptionTextBox.Text = descriptionTextBox.Text.Trim();
            tabs.timeoutBox.Text = tabs.timeoutBox.Text.Trim();
            tabs.pluginPathBox.Text = tabs.pluginPathBox.Text.Trim();
            tabs.logPathBox.Text = tabs.logPathBox.Text.Trim();
            fileNameTextBox.Text = fileNameTextBox.Text.Trim();
            tabs.fontNameBox.Text = tabs.fontNameBox.Text.Trim();
        }

        /// <summary>
        /// Returns null for an empty box so the stored list becomes null rather than an empty
        /// array. The trimmed text is written back into the box before Lines is read. Blank lines
        /// never become entries, since an empty entry would match every address; the other
        /// lines are kept as typed.
        /// </summary>
        protected string[] SplitLines(TextBox box)
        {
            // A null Text gives a null list instead of an exception from the string calls below.
            if (box.Text == null)
            {
                return null;
            }
            if (box.Text == StringCodec.ResolveString(8, '\u001D', 1527787333))
            {
                return null;
            }
            // Example: "a\r\n\r\nb  \r\n" trims to "a\r\n\r\nb", whose Lines are {"a", "", "b"},
            // and the filter keeps {"a", "b"}.
            box.Text = box.Text.TrimEnd(new char[] { ' ', '\r', '\n' });
            return Array.FindAll(box.Lines, line => line.Length > 0);
        }

        /// <summary>
        /// Splits one wildcard or regex box and validates it. On failure it brings the box into
        /// view and focuses it, so the user sees which entries were rejected. The ref array
        /// receives the split lines, or the valid subset if the user chose to drop the bad ones.
        /// </summary>
        private bool ValidateTextBox(TextBox box, NetworkUtilities.AccessMode mode, ref string[] values)
        {
            values = SplitLines(box);
            if (ValidateFilterValues(mode, ref values))
            {
                return true;
            }
            // The box's parent is its inner TabPage, which is selected first.
            ControlHelpers6.SelectTabPage(box.Parent);
            // Walks box, inner page, inner tab control, outer page, main tab control. When the
            // chain matches, the main tab control switches to the outer page that holds the box.
            if (box.Parent != null && box.Parent.Parent != null && box.Parent.Parent.Parent != null
                && box.Parent.Parent.Parent.Parent != null
                && box.Parent.Parent.Parent.Parent is TabControl
                && box.Parent.Parent.Parent is TabPage)
            {
                ((TabControl)box.Parent.Parent.Parent.Parent).SelectedTab = (TabPage)box.Parent.Parent.Parent;
            }
            // Both calls are needed: Focus moves the keyboard caret, and ActiveControl keeps the
            // form's record in line with it.
            box.Focus();
            this.ActiveControl = box;
            return false;
        }

        /// <summary>
        /// Compiles each entry to test it. It returns true when every entry compiles or when the
        /// user accepts dropping the bad ones, and false when the user answers Yes to the error
        /// dialog.
        /// </summary>
        public bool ValidateFilterValues(NetworkUtilities.AccessMode mode, ref string[] values)
        {
            // When ControlUtils.IsArrayEmpty reports the array as empty, nothing is compiled and
            // the values are left as they are.
            if (ControlUtils.IsArrayEmpty(ref values))
            {
                return true;
            }
            string errors = null;
            List<string> valid = new List<string>();
            for (int index = 0; index < values.Length; index++)
            {
                string value = values[index];
                // Only wildcard and regex lists can be checked; plain Read lists reach this method
                // only by mistake and throw. OkButtonClick never passes Read.
                if (mode != NetworkUtilities.AccessMode.Write && mode != NetworkUtilities.AccessMode.ReadWrite)
                {
                    throw new Exception(ExtensionHelpers.LookupHeader(387215232, 13, 6));
                }
                try
                {
                    // Wildcards are checked by building a FileHelpers.PatternMatcher and regexes
                    // by building a Regex. In both cases the built object is thrown away and only
                    // the absence of an exception counts.
                    if (mode == NetworkUtilities.AccessMode.Write)
                    {
                        new FileHelpers.PatternMatcher(value, RegexOptions.IgnoreCase);
                    }
                    else
                    {
                        new Regex(value, RegexOptions.IgnoreCase);
                    }
                    // Only entries that compiled are collected, in their original order.
                    valid.Add(value);
                }
                catch (Exception ex)
                {
                    string message = string.Concat(ex.Message, StringDecoder.DecodeString(1133278921, 6L, 4, 15L), ExtensionHelpers.LookupHeader(387219328, 4, 8));
                    // Entry numbers are 1-based. For example, with values {"a(", "b"} in ReadWrite
                    // mode, "a(" fails and is reported as entry 1, while "b" goes into valid.
                    errors = errors + string.Format(ExecAction.DecryptString(7, null, 531696174, 4), index + 1, message, value);
                }
            }
            // When every entry compiled, the array is returned untouched, not rebuilt from valid.
            if (errors == null)
            {
                return true;
            }
            // The collected error text goes into the dialog. A Yes answer returns false, which
            // keeps the dialog open at the offending box.
            if (DialogResult.Yes == MessageDialog.ShowDialogCore(null, null, CollectionCloner.LookupLabel(4, 31, 425941710, null), ConfigHolder.TypeLookup.LookupName(0, typeof(ConstraintBuilder.PageBinder), null, 2095204037), null, ConfigHolder.TypeLookup.LookupName(8, typeof(PageLoader.PageStatus), null, 2095206006), CollectionCloner.LookupLabel(0, 15, 425940469, null), true, 0, false, errors))
            {
                return false;
            }
            // Any other answer drops the failing entries; in the example above values becomes
            // {"b"}.
            values = valid.ToArray();
            return true;
        }

        /// <summary>
        /// Commits the dialog. Nothing is written to the constraints until all twelve wildcard and
        /// regex boxes pass, so an early return leaves both the project and DialogResult unchanged
        /// and the form stays open.
        /// </summary>
        private void OkButtonClick(object sender, EventArgs e)
        {
            if (this.project == null)
            {
                return;
            }
            ConstraintBase constraints = GetConstraints();
            // Trimming and lowercasing touch only the plain boxes; their text is then split
            // directly, below, without validation.
            TrimFilters();
            LowercaseFilters();
            string[] descriptionWildcards = null;
            string[] descriptionRegexes = null;
            string[] descriptionExcludeWildcards = null;
            string[] descriptionExcludeRegexes = null;
            string[] urlWildcards = null;
            string[] urlRegexes = null;
            string[] urlExcludeWildcards = null;
            string[] urlExcludeRegexes = null;
            string[] fileNameWildcards = null;
            string[] fileNameRegexes = null;
            string[] fileNameExcludeWildcards = null;
            string[] fileNameExcludeRegexes = null;

            // Boxes are checked in group order, wildcard then regex. The first failure stops the
            // rest, so only one box is reported at a time.
            if (!ValidateTextBox(tabs.proxyHostBox, NetworkUtilities.AccessMode.Write, ref descriptionWildcards)) return;
            if (!ValidateTextBox(tabs.proxyPortBox, NetworkUtilities.AccessMode.ReadWrite, ref descriptionRegexes)) return;
            if (!ValidateTextBox(this.descriptionExcludeWildcardBox, NetworkUtilities.AccessMode.Write, ref descriptionExcludeWildcards)) return;
            if (!ValidateTextBox(tabs.retryCountBox, NetworkUtilities.AccessMode.ReadWrite, ref descriptionExcludeRegexes)) return;
            if (!ValidateTextBox(tabs.themeNameBox, NetworkUtilities.AccessMode.Write, ref urlWildcards)) return;
            if (!ValidateTextBox(urlIncludeRegexBox, NetworkUtilities.AccessMode.ReadWrite, ref urlRegexes)) return;
            if (!ValidateTextBox(tabs.logLevelBox, NetworkUtilities.AccessMode.Write, ref urlExcludeWildcards)) return;
            if (!ValidateTextBox(tabs.logFormatBox, NetworkUtilities.AccessMode.ReadWrite, ref urlExcludeRegexes)) return;
            if (!ValidateTextBox(fileNameWildcardBox, NetworkUtilities.AccessMode.Write, ref fileNameWildcards)) return;
            if (!ValidateTextBox(tabs.macroBox, NetworkUtilities.AccessMode.ReadWrite, ref fileNameRegexes)) return;
            if (!ValidateTextBox(tabs.colorCodeBox, NetworkUtilities.AccessMode.Write, ref fileNameExcludeWildcards)) return;
            if (!ValidateTextBox(fileNameExcludeRegexBox, NetworkUtilities.AccessMode.ReadWrite, ref fileNameExcludeRegexes)) return;

            // Plain entries are split here, after the checks. Wildcard and regex entries use the
            // arrays the checks filled, which may already be filtered.
            constraints.SetDescriptionInclusion(NetworkUtilities.AccessMode.Read, SplitLines(descriptionTextBox));
            constraints.SetDescriptionInclusion(NetworkUtilities.AccessMode.Write, descriptionWildcards);
            constraints.SetDescriptionInclusion(NetworkUtilities.AccessMode.ReadWrite, descriptionRegexes);
            constraints.SetDescriptionExclusion(NetworkUtilities.AccessMode.Read, SplitLines(tabs.timeoutBox));
            constraints.SetDescriptionExclusion(NetworkUtilities.AccessMode.Write, descriptionExcludeWildcards);
            constraints.SetDescriptionExclusion(NetworkUtilities.AccessMode.ReadWrite, descriptionExcludeRegexes);
            constraints.SetUrlInclusion(NetworkUtilities.AccessMode.Read, SplitLines(tabs.pluginPathBox));
            constraints.SetUrlInclusion(NetworkUtilities.AccessMode.Write, urlWildcards);
            constraints.SetUrlInclusion(NetworkUtilities.AccessMode.ReadWrite, urlRegexes);
            constraints.SetUrlExclusion(NetworkUtilities.AccessMode.Read, SplitLines(tabs.logPathBox));
            constraints.SetUrlExclusion(NetworkUtilities.AccessMode.Write, urlExcludeWildcards);
            constraints.SetUrlExclusion(NetworkUtilities.AccessMode.ReadWrite, urlExcludeRegexes);
            constraints.SetFileNameInclusion(NetworkUtilities.AccessMode.Read, SplitLines(fileNameTextBox));
            constraints.SetFileNameInclusion(NetworkUtilities.AccessMode.Write, fileNameWildcards);
            constraints.SetFileNameInclusion(NetworkUtilities.AccessMode.ReadWrite, fileNameRegexes);
            constraints.SetFileNameExclusion(NetworkUtilities.AccessMode.Read, SplitLines(tabs.fontNameBox));
            constraints.SetFileNameExclusion(NetworkUtilities.AccessMode.Write, fileNameExcludeWildcards);
            constraints.SetFileNameExclusion(NetworkUtilities.AccessMode.ReadWrite, fileNameExcludeRegexes);

            // A group is enabled only if its checkbox is checked and IsKindEnabled returns false
            // for its kind. A kind that reports true therefore always ends up disabled, whatever
            // the checkbox shows.
            constraints.SetDescriptionInclusionEnabled(!constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.None) && tabs.enableLogCheck.Checked);
            constraints.SetDescriptionExclusionEnabled(!constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.Low) && this.descriptionExcludeCheckBox.Checked);
            constraints.SetUrlInclusionEnabled(!constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.Medium) && urlIncludeCheckBox.Checked);
            constraints.SetUrlExclusionEnabled(!constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.High) && urlExcludeCheckBox.Checked);
            constraints.SetFileNameInclusionEnabled(!constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.Critical) && tabs.rememberMeCheck.Checked);
            constraints.SetFileNameExclusionEnabled(!constraints.IsKindEnabled(NetworkUtilities.ErrorLevel.Fatal) && tabs.autoSaveCheck.Checked);
            // Setting DialogResult on a modal form closes it with OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Also closes the form; cancelButton is the form's CancelButton as well, so Escape has the
        /// same effect.
        /// </summary>
        private void CancelButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Replaces the whole text of the target, not appending to it. A null target or empty
        /// content leaves the box as it is.
        /// </summary>
        private void SetTextFrom(Control target, StringBuilder content)
        {
            if (target == null || content == null)
            {
                return;
            }
            if (content.Length >= 1)
            {
                target.Text = content.ToString();
            }
        }

        /// <summary>
        /// Reads a chosen file and puts its text into whichever page of the button's group is
        /// currently selected: plain, wildcard or regex.
        /// </summary>
        private void LoadFileButtonClick(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            StringBuilder content = FileHelpers.ReadSelectedFile(StringDecoder3.DecodeString(6, 1820856142, null), null, null);
            // A cancelled or empty read returns before any box is touched.
            if (content == null || content.Length < 1)
            {
                return;
            }
            // Each load button maps to the tab control of its own group. An unknown sender leaves
            // target null, and SetTextFrom then ignores it.
            Control target = null;
            if (sender == (object)this.descriptionIncludeLoadButton)
            {
                target = GetTabContent(tabs.advancedTabs);
            }
            else if (sender == (object)tabs.resetButton)
            {
                target = GetTabContent(descriptionExcludeTabs);
            }
            else if (sender == (object)tabs.applyButton)
            {
                target = GetTabContent(tabs.pluginTabs);
            }
            else if (sender == (object)this.urlExcludeLoadButton)
            {
                target = GetTabContent(this.urlExcludeTabs);
            }
            else if (sender == (object)this.fileNameIncludeLoadButton)
            {
                target = GetTabContent(tabs.shortcutTabs);
            }
            else if (sender == (object)this.fileNameExcludeLoadButton)
            {
                target = GetTabContent(tabs.themeTabs);
            }
            // The loaded text is not validated here; wildcard and regex entries are checked only
            // when OK is pressed.
            this.SetTextFrom(target, content);
        }

        /// <summary>
        /// Relies on each inner page holding exactly one control, its docked box, at index 0, as
        /// InitializeComponent builds it.
        /// </summary>
        private Control GetTabContent(TabControl tabControl)
        {
            return tabControl.SelectedTab.Controls[0];
        }

        /// <summary>
        /// Shared by the six group checkboxes: each one enables or disables its own tab control and
        /// load button together.
        /// </summary>
        private void FilterCheckBoxChanged(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            // The cast holds because this handler is attached only to the six checkboxes in
            // InitializeComponent.
            bool isChecked = ((CheckBox)sender).Checked;
            if (sender == (object)tabs.enableLogCheck)
            {
                tabs.advancedTabs.Enabled = isChecked;
                this.descriptionIncludeLoadButton.Enabled = isChecked;
            }
            else if (sender == (object)this.descriptionExcludeCheckBox)
            {
                descriptionExcludeTabs.Enabled = isChecked;
                tabs.resetButton.Enabled = isChecked;
            }
            else if (sender == (object)urlIncludeCheckBox)
            {
                tabs.pluginTabs.Enabled = isChecked;
                tabs.applyButton.Enabled = isChecked;
            }
            else if (sender == (object)urlExcludeCheckBox)
            {
                this.urlExcludeTabs.Enabled = isChecked;
                this.urlExcludeLoadButton.Enabled = isChecked;
            }
            else if (sender == (object)tabs.rememberMeCheck)
            {
                tabs.shortcutTabs.Enabled = isChecked;
                this.fileNameIncludeLoadButton.Enabled = isChecked;
            }
            else if (sender == (object)tabs.autoSaveCheck)
            {
                tabs.themeTabs.Enabled = isChecked;
                this.fileNameExcludeLoadButton.Enabled = isChecked;
            }
        }

        /// <summary>
        /// Reverse of the pairing in FilterCheckBoxChanged: it returns the checkbox that enables
        /// the given tab control, or null for any other control.
        /// </summary>
        private CheckBox GetCheckBoxFor(TabControl tabControl)
        {
            if (tabControl == null)
            {
                return null;
            }
            if ((object)tabControl == (object)tabs.advancedTabs)
            {
                return tabs.enableLogCheck;
            }
            if ((object)tabControl == (object)descriptionExcludeTabs)
            {
                return this.descriptionExcludeCheckBox;
            }
            if ((object)tabControl == (object)tabs.pluginTabs)
            {
                return urlIncludeCheckBox;
            }
            if ((object)tabControl == (object)this.urlExcludeTabs)
            {
                return urlExcludeCheckBox;
            }
            if ((object)tabControl == (object)tabs.shortcutTabs)
            {
                return tabs.rememberMeCheck;
            }
            if ((object)tabControl == (object)tabs.themeTabs)
            {
                return tabs.autoSaveCheck;
            }
            return null;
        }

        /// <summary>
        /// A click over a disabled tab control reaches the page's MouseDown instead, so the handler
        /// is attached to the three outer pages.
        /// </summary>
        private void AttachMouseHandlers()
        {
            MouseEventHandler handler = new MouseEventHandler(TabAreaMouseDown);
            tabs.generalPage.MouseDown += handler;
            urlPage.MouseDown += handler;
            tabs.aboutPage.MouseDown += handler;
        }

        /// <summary>
        /// Explains why a group cannot be used: clicking its disabled tab control shows the tooltip
        /// of the checkbox that would enable it.
        /// </summary>
        private void TabAreaMouseDown(object sender, MouseEventArgs e)
        {
            // e.Location is in the page's coordinates, which is what GetChildAtPoint expects.
            Control child = ((Control)sender).GetChildAtPoint(e.Location);
            if (!(child is TabControl))
            {
                return;
            }
            // Enabled groups handle their own clicks, so only disabled ones get the hint.
            if (child.Enabled)
            {
                return;
            }
            CheckBox checkBox = GetCheckBoxFor(child as TabControl);
            if (checkBox == null)
            {
                return;
            }
            // The hint is shown next to the checkbox, not the click point, for 3000 ms.
            toolTip.Show(toolTip.GetToolTip(checkBox), checkBox, 3000);
        }

        /// <summary>
        /// Sizes the fixed-width tab strips so that three tabs fill each tab control.
        /// </summary>
        private void LayoutTabs()
        {
            // Example: the main control is 472 wide, so each tab is 472 / 3 - 3 = 154 pixels wide.
            int pageCount = 3;
            // A height of 0 keeps the default tab height on Windows but hides the tabs under Mono,
            // so the height is given: the text height with the default padding.
            tabs.mainTabs.ItemSize = new Size(tabs.mainTabs.Width / pageCount - 3, tabs.mainTabs.Font.Height + 5);
            tabs.advancedTabs.ItemSize = new Size(tabs.advancedTabs.Width / pageCount - 3, tabs.advancedTabs.Font.Height + 5);
            // All inner tab controls are 373 wide, so they share one size: 373 / 3 - 3 = 121
            // pixels.
            descriptionExcludeTabs.ItemSize = tabs.advancedTabs.ItemSize;
            tabs.pluginTabs.ItemSize = tabs.advancedTabs.ItemSize;
            this.urlExcludeTabs.ItemSize = tabs.advancedTabs.ItemSize;
            tabs.shortcutTabs.ItemSize = tabs.advancedTabs.ItemSize;
            tabs.themeTabs.ItemSize = tabs.advancedTabs.ItemSize;
            // Redraws so that the new tab sizes take effect at once.
            this.Refresh();
        }

        /// <summary>
        /// Wired to the form's Shown event and to the picture box's Click. It reruns LayoutTabs so
        /// tab sizes follow the font and widths the controls have at that moment.
        /// </summary>
        private void DialogShown(object sender, EventArgs e)
        {
            this.LayoutTabs();
        }
    }
}

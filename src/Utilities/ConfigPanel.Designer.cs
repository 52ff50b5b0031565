namespace Utilities
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ConfigPanel : UserControl, IConfigView
    {
        /// <summary>
        /// Builds every tab and control; layout is suspended until all are added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigPanel));
            this.mainTabs = new TabControl();
            this.generalTab = new TabPage();
            this.appHost.folderGroup = new HeaderGroupBox();
            this.appHost.folderIcon = new PictureBox();
            this.browseButton = new Button();
            this.folderTextBox = new TextBox();
            this.multiFileRadio = new RadioButton();
            this.customFolderOption = new RadioButton();
            this.appHost.generalOptionsGroup = new HeaderGroupBox();
            this.stopIconBox = new PictureBox();
            this.appHost.generalOptionRadio1 = new RadioButton();
            this.appHost.generalOptionRadio2 = new RadioButton();
            this.appHost.generalOptionRadio3 = new RadioButton();
            this.dialogs = new HeaderGroupBox();
            this.appHost.modeIcon = new PictureBox();
            this.saveAllRadio = new RadioButton();
            this.filesRadio = new RadioButton();
            this.httpModeRadio = new RadioButton();
            this.askRadio = new RadioButton();
            this.depthPanel = new HeaderGroupBox();
            this.firstIconBox = new PictureBox();
            this.appHost.browseDirectoryButton = new Button();
            this.directoryTextBox = new TextBox();
            this.advancedTab = new TabPage();
            this.targetPanel = new HeaderGroupBox();
            this.parsingLimitBox = new TextBox();
            this.appHost.targetLabel = new Label();
            this.appHost.targetIcon = new PictureBox();
            this.appHost.downloadGroup = new HeaderGroupBox();
            this.appHost.editDownloadButton = new Button();
            this.appHost.downloadIcon = new PictureBox();
            this.appHost.downloadTextBox = new TextBox();
            this.appHost.downloadLabel = new Label();
            this.appHost.editParsingButton = new Button();
            this.appHost.parsingLabel = new Label();
            this.extensionPanel = new HeaderGroupBox();
            this.appHost.extensionIcon = new PictureBox();
            this.appHost.extensionBox3 = new TextBox();
            this.extensionLabel = new Label();
            this.appHost.extensionBox2 = new TextBox();
            this.appHost.extensionUnitLabel2 = new Label();
            this.includeTextBox = new TextBox();
            this.appHost.extensionUnitLabel1 = new Label();
            this.appHost.extensionCaptionLabel = new Label();
            this.excludePanel = new HeaderGroupBox();
            this.targetButton = new Button();
            this.appHost.openScriptsButton = new Button();
            this.secondIconBox = new PictureBox();
            this.appHost.connectionTab = new TabPage();
            this.appHost.connectionGroup = new HeaderGroupBox();
            this.appHost.connectionTextBox = new TextBox();
            this.customLabel = new Label();
            this.appHost.connectionIcon = new PictureBox();
            this.appHost.timeoutGroup = new HeaderGroupBox();
            this.appHost.timeoutIcon = new PictureBox();
            this.pauseSecBox = new TextBox();
            this.appHost.timeoutUnitLabel = new Label();
            this.appHost.retryTextBox = new TextBox();
            this.appHost.retryLabel = new Label();
            this.connectionTimeoutBox = new TextBox();
            this.depthLabel = new Label();
            this.sizeLabel = new Label();
            this.bottomPanel = new HeaderGroupBox();
            this.crawlIconBox = new PictureBox();
            this.pathLabel = new Label();
            this.appHost.connectionTrackBar = new TransparentTrackBar();
            this.fileCountLabel = new Label();
            this.appHost.connectionCountLabel = new Label();
            this.appHost.priorityGroup = new HeaderGroupBox();
            this.appHost.priorityComboBox = new ComboBox();
            this.thirdIconBox = new PictureBox();
            this.appHost.priorityLabel = new Label();
            this.appHost.optionsTab = new TabPage();
            this.controlsPanel = new HeaderGroupBox();
            this.appHost.optionsIcon = new PictureBox();
            this.optionsPanel = new HeaderGroupBox();
            this.appHost.namingRadio4 = new RadioButton();
            this.convertMediaNamesRadio = new RadioButton();
            this.appHost.namingRadio2 = new RadioButton();
            this.appHost.namingRadio1 = new RadioButton();
            this.appHost.namingLabel = new Label();
            this.appHost.crawlOrderGroup = new HeaderGroupBox();
            this.linkMessageRadio = new RadioButton();
            this.breadthRadio = new RadioButton();
            this.appHost.crawlOrderRadio3 = new RadioButton();
            this.depthRadio = new RadioButton();
            this.appHost.optionsCheckBox = new CheckBox();
            this.autoSaveCheck = new CheckBox();
            this.appHost.cookiesTab = new TabPage();
            this.appHost.cookiesGroup = new HeaderGroupBox();
            this.appHost.cookiesIcon = new PictureBox();
            this.deleteButton = new Button();
            this.appHost.editCookieButton = new Button();
            this.appHost.addCookieButton = new Button();
            this.cookieList = new ListView();
            this.appHost.firstColumn = new ColumnHeader();
            this.nameColumn = new ColumnHeader();
            this.appHost.thirdColumn = new ColumnHeader();
            this.sizeColumn = new ColumnHeader();
            this.enableCheck = new CheckBox();
            this.appHost.cookieOptionCheck = new CheckBox();
            this.acceptCookiesBox = new CheckBox();
            this.resultsLabel = new Label();
            this.appHost.authenticationTab = new TabPage();
            this.appHost.authenticationGroup = new HeaderGroupBox();
            this.appHost.authenticationIcon = new PictureBox();
            this.authHintBox = new TextBox();
            this.authValueBox = new TextBox();
            this.appHost.passwordTextBox = new TextBox();
            this.appHost.authHintLabel = new Label();
            this.fileNameLabel = new Label();
            this.appHost.passwordLabel = new Label();
            this.appHost.userLabel = new Label();
            this.appHost.authCaptionLabel = new Label();
            this.settingsTab = new TabPage();
            this.appHost.settingsGroup = new HeaderGroupBox();
            this.cancelButton = new Button();
            this.appHost.extraButton = new Button();
            this.okButton = new Button();
            this.appHost.settingsIcon = new PictureBox();
            this.hostPanel = new HeaderGroupBox();
            this.appHost.hostCheck = new CheckBox();
            this.appHost.hostIcon = new PictureBox();
            this.mainTabs.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.appHost.folderGroup.SuspendLayout();
            ((ISupportInitialize)this.appHost.folderIcon).BeginInit();
            this.appHost.generalOptionsGroup.SuspendLayout();
            ((ISupportInitialize)this.stopIconBox).BeginInit();
            this.dialogs.SuspendLayout();
            ((ISupportInitialize)this.appHost.modeIcon).BeginInit();
            this.depthPanel.SuspendLayout();
            ((ISupportInitialize)this.firstIconBox).BeginInit();
            this.advancedTab.SuspendLayout();
            this.targetPanel.SuspendLayout();
            ((ISupportInitialize)this.appHost.targetIcon).BeginInit();
            this.appHost.downloadGroup.SuspendLayout();
            ((ISupportInitialize)this.appHost.downloadIcon).BeginInit();
            this.extensionPanel.SuspendLayout();
            ((ISupportInitialize)this.appHost.extensionIcon).BeginInit();
            this.excludePanel.SuspendLayout();
            ((ISupportInitialize)this.secondIconBox).BeginInit();
            this.appHost.connectionTab.SuspendLayout();
            this.appHost.connectionGroup.SuspendLayout();
            ((ISupportInitialize)this.appHost.connectionIcon).BeginInit();
            this.appHost.timeoutGroup.SuspendLayout();
            ((ISupportInitialize)this.appHost.timeoutIcon).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((ISupportInitialize)this.crawlIconBox).BeginInit();
            ((ISupportInitialize)this.appHost.connectionTrackBar).BeginInit();
            this.appHost.priorityGroup.SuspendLayout();
            ((ISupportInitialize)this.thirdIconBox).BeginInit();
            this.appHost.optionsTab.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            ((ISupportInitialize)this.appHost.optionsIcon).BeginInit();
            this.optionsPanel.SuspendLayout();
            this.appHost.crawlOrderGroup.SuspendLayout();
            this.appHost.cookiesTab.SuspendLayout();
            this.appHost.cookiesGroup.SuspendLayout();
            ((ISupportInitialize)this.appHost.cookiesIcon).BeginInit();
            this.appHost.authenticationTab.SuspendLayout();
            this.appHost.authenticationGroup.SuspendLayout();
            ((ISupportInitialize)this.appHost.authenticationIcon).BeginInit();
            this.settingsTab.SuspendLayout();
            this.appHost.settingsGroup.SuspendLayout();
            ((ISupportInitialize)this.appHost.settingsIcon).BeginInit();
            this.hostPanel.SuspendLayout();
            ((ISupportInitialize)this.appHost.hostIcon).BeginInit();
            this.SuspendLayout();
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.generalTab);
            this.mainTabs.Controls.Add(this.advancedTab);
            this.mainTabs.Controls.Add(this.appHost.connectionTab);
            this.mainTabs.Controls.Add(this.appHost.optionsTab);
            this.mainTabs.Controls.Add(this.appHost.cookiesTab);
            this.mainTabs.Controls.Add(this.appHost.authenticationTab);
            this.mainTabs.Controls.Add(this.settingsTab);
            this.mainTabs.Location = new Point(0, 0);
            this.mainTabs.Name = CollectionCloner.LookupLabel(1, 8, 425939391, null);
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new Size(390, 368);
            this.mainTabs.TabIndex = 1;
            // 
            // generalTab
            // 
            this.generalTab.Controls.Add(this.appHost.folderGroup);
            this.generalTab.Controls.Add(this.appHost.generalOptionsGroup);
            this.generalTab.Controls.Add(this.dialogs);
            this.generalTab.Controls.Add(this.depthPanel);
            this.generalTab.Location = new Point(4, 22);
            this.generalTab.Name = CollectionCloner.LookupLabel(4, 1, 425940517, null);
            this.generalTab.Padding = new Padding(10);
            this.generalTab.Size = new Size(382, 342);
            this.generalTab.TabIndex = 0;
            this.generalTab.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 10, 0L, 296619141);
            this.generalTab.ToolTipText = CollectionCloner.LookupLabel(5, 12, 425940536, null);
            this.generalTab.UseVisualStyleBackColor = true;
            // 
            // folderGroup
            // 
            this.appHost.folderGroup.Controls.Add(this.appHost.folderIcon);
            this.appHost.folderGroup.Controls.Add(this.browseButton);
            this.appHost.folderGroup.Controls.Add(this.folderTextBox);
            this.appHost.folderGroup.Controls.Add(this.multiFileRadio);
            this.appHost.folderGroup.Controls.Add(this.customFolderOption);
            this.appHost.folderGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.folderGroup.Location = new Point(10, 69);
            this.appHost.folderGroup.Name = CollectionCloner.LookupLabel(2, 27, 425940553, null);
            this.appHost.folderGroup.Size = new Size(362, 72);
            this.appHost.folderGroup.TabIndex = 2;
            this.appHost.folderGroup.TabStop = false;
            this.appHost.folderGroup.Text = CollectionCloner.LookupLabel(1, 23, 425940549, null);
            // 
            // folderIcon
            // 
            this.appHost.folderIcon.Image = (Image)resources.GetObject(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12, 1361768827, 0, 4));
            this.appHost.folderIcon.Location = new Point(8, 20);
            this.appHost.folderIcon.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(30, 1361768804, 0, 0);
            this.appHost.folderIcon.Size = new Size(32, 32);
            this.appHost.folderIcon.TabIndex = 4;
            this.appHost.folderIcon.TabStop = false;
            // 
            // browseButton
            // 
            this.browseButton.FlatStyle = FlatStyle.System;
            this.browseButton.Location = new Point(330, 40);
            this.browseButton.Name = StringDecoder.DecodeString(1133277659, 7L, 4, 14L);
            this.browseButton.Size = new Size(24, 20);
            this.browseButton.TabIndex = 3;
            this.browseButton.Text = ExecAction.DecryptString(13, null, 531696160, 0);
            this.browseButton.Click += new EventHandler(this.OnBrowseFolderClick);
            // 
            // folderTextBox
            // 
            this.folderTextBox.Location = new Point(104, 40);
            this.folderTextBox.Name = ConfigHolder.TypeLookup.ResolveName(0, typeof(ReflectionHelpers.JobCallback), null, 2095206110);
            this.folderTextBox.Size = new Size(222, 20);
            this.folderTextBox.TabIndex = 2;
            // 
            // multiFileRadio
            // 
            this.multiFileRadio.FlatStyle = FlatStyle.System;
            this.multiFileRadio.Location = new Point(48, 40);
            this.multiFileRadio.Name = CollectionCloner.LookupLabel(7, 20, 425940585, null);
            this.multiFileRadio.Size = new Size(64, 24);
            this.multiFileRadio.TabIndex = 1;
            this.multiFileRadio.Text = ExecAction.DecryptString(0, null, 531693791, 4);
            // 
            // customFolderOption
            // 
            this.customFolderOption.Checked = true;
            this.customFolderOption.FlatStyle = FlatStyle.System;
            this.customFolderOption.Location = new Point(48, 16);
            this.customFolderOption.Name = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336372826, 1L);
            this.customFolderOption.Size = new Size(308, 24);
            this.customFolderOption.TabIndex = 0;
            this.customFolderOption.TabStop = true;
            this.customFolderOption.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361768810, 4, 5);
            this.customFolderOption.CheckedChanged += new EventHandler(this.OnCustomFolderChanged);
            // 
            // generalOptionsGroup
            // 
            this.appHost.generalOptionsGroup.Controls.Add(this.stopIconBox);
            this.appHost.generalOptionsGroup.Controls.Add(this.appHost.generalOptionRadio1);
            this.appHost.generalOptionsGroup.Controls.Add(this.appHost.generalOptionRadio2);
            this.appHost.generalOptionsGroup.Controls.Add(this.appHost.generalOptionRadio3);
            this.appHost.generalOptionsGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.generalOptionsGroup.Location = new Point(10, 252);
            this.appHost.generalOptionsGroup.Name = StringCodec.ResolveString(5, 'K', 1527785534);
            this.appHost.generalOptionsGroup.Size = new Size(362, 84);
            this.appHost.generalOptionsGroup.TabIndex = 4;
            this.appHost.generalOptionsGroup.TabStop = false;
            this.appHost.generalOptionsGroup.Text = StringCodec.ResolveString(0, '"', 1527785526);
            // 
            // stopIconBox
            // 
            this.stopIconBox.Image = (Image)resources.GetObject(CollectionCloner.LookupLabel(2, 3, 425940585, null));
            this.stopIconBox.Location = new Point(8, 20);
            this.stopIconBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 12, 9L, 296618440);
            this.stopIconBox.Size = new Size(32, 32);
            this.stopIconBox.TabIndex = 3;
            this.stopIconBox.TabStop = false;
            // 
            // generalOptionRadio1
            // 
            this.appHost.generalOptionRadio1.FlatStyle = FlatStyle.System;
            this.appHost.generalOptionRadio1.Location = new Point(48, 56);
            this.appHost.generalOptionRadio1.Name = ExecAction.DecryptString(13, null, 531696550, 4);
            this.appHost.generalOptionRadio1.Size = new Size(308, 24);
            this.appHost.generalOptionRadio1.TabIndex = 2;
            this.appHost.generalOptionRadio1.Text = ConfigHolder.TypeLookup.ResolveName(8, typeof(KeyPacket), null, 2095206097);
            // 
            // generalOptionRadio2
            // 
            this.appHost.generalOptionRadio2.FlatStyle = FlatStyle.System;
            this.appHost.generalOptionRadio2.Location = new Point(48, 40);
            this.appHost.generalOptionRadio2.Name = ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371239, 7L);
            this.appHost.generalOptionRadio2.Size = new Size(308, 16);
            this.appHost.generalOptionRadio2.TabIndex = 1;
            this.appHost.generalOptionRadio2.Text = ConfigHolder.TypeLookup.ResolveName(5, typeof(tE), null, 2095206029);
            // 
            // generalOptionRadio3
            // 
            this.appHost.generalOptionRadio3.Checked = true;
            this.appHost.generalOptionRadio3.FlatStyle = FlatStyle.System;
            this.appHost.generalOptionRadio3.Location = new Point(48, 16);
            this.appHost.generalOptionRadio3.Name = ExtensionHelpers.ResolveText(387218635, 4, 8);
            this.appHost.generalOptionRadio3.Size = new Size(308, 24);
            this.appHost.generalOptionRadio3.TabIndex = 0;
            this.appHost.generalOptionRadio3.TabStop = true;
            this.appHost.generalOptionRadio3.Text = ConfigHolder.TypeLookup.ResolveName(8, typeof(CookieForm.HandlerContext), null, 2095206222);
            // 
            // dialogs
            // 
            this.dialogs.Controls.Add(this.appHost.modeIcon);
            this.dialogs.Controls.Add(this.saveAllRadio);
            this.dialogs.Controls.Add(this.filesRadio);
            this.dialogs.Controls.Add(this.httpModeRadio);
            this.dialogs.Controls.Add(this.askRadio);
            this.dialogs.FlatStyle = FlatStyle.Flat;
            this.dialogs.Location = new Point(10, 146);
            this.dialogs.Name = CollectionCloner.LookupLabel(1, 21, 425939271, null);
            this.dialogs.Size = new Size(362, 101);
            this.dialogs.TabIndex = 3;
            this.dialogs.TabStop = false;
            this.dialogs.Text = ExecAction.DecryptString(5, null, 531694088, 0);
            // 
            // modeIcon
            // 
            this.appHost.modeIcon.Image = (Image)resources.GetObject(ControlHelpers2.ResourceDecoder.DecodeString(7, 1336372831, 5L));
            this.appHost.modeIcon.Location = new Point(8, 20);
            this.appHost.modeIcon.Name = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372909, 5L);
            this.appHost.modeIcon.Size = new Size(32, 32);
            this.appHost.modeIcon.TabIndex = 4;
            this.appHost.modeIcon.TabStop = false;
            // 
            // saveAllRadio
            // 
            this.saveAllRadio.FlatStyle = FlatStyle.System;
            this.saveAllRadio.Location = new Point(48, 80);
            this.saveAllRadio.Name = ConfigHolder.TypeLookup.ResolveName(4, typeof(IDocumentView), null, 2095206197);
            this.saveAllRadio.Size = new Size(308, 16);
            this.saveAllRadio.TabIndex = 3;
            this.saveAllRadio.Text = StringDecoder3.DecodeString(5, 1820857766, null);
            // 
            // filesRadio
            // 
            this.filesRadio.FlatStyle = FlatStyle.System;
            this.filesRadio.Location = new Point(48, 56);
            this.filesRadio.Name = StringCodec.ResolveString(6, '+', 1527787320);
            this.filesRadio.Size = new Size(308, 24);
            this.filesRadio.TabIndex = 2;
            this.filesRadio.Text = ExtensionHelpers.ResolveText(387215599, 23, 6);
            // 
            // httpModeRadio
            // 
            this.httpModeRadio.FlatStyle = FlatStyle.System;
            this.httpModeRadio.Location = new Point(48, 40);
            this.httpModeRadio.Name = ExecAction.DecryptString(13, null, 531696583, 8);
            this.httpModeRadio.Size = new Size(308, 16);
            this.httpModeRadio.TabIndex = 1;
            this.httpModeRadio.Text = CollectionCloner.LookupLabel(7, 12, 425940601, null);
            // 
            // askRadio
            // 
            this.askRadio.Checked = true;
            this.askRadio.FlatStyle = FlatStyle.System;
            this.askRadio.Location = new Point(48, 16);
            this.askRadio.Name = ExecAction.DecryptString(1, null, 531696972, 3);
            this.askRadio.Size = new Size(308, 24);
            this.askRadio.TabIndex = 0;
            this.askRadio.TabStop = true;
            this.askRadio.Text = StringDecoder3.DecodeString(4, 1820857751, null);
            // 
            // depthPanel
            // 
            this.depthPanel.Controls.Add(this.firstIconBox);
            this.depthPanel.Controls.Add(this.appHost.browseDirectoryButton);
            this.depthPanel.Controls.Add(this.directoryTextBox);
            this.depthPanel.Dock = DockStyle.Top;
            this.depthPanel.FlatStyle = FlatStyle.Flat;
            this.depthPanel.Location = new Point(10, 10);
            this.depthPanel.Name = StringDecoder3.DecodeString(3, 1820858621, null);
            this.depthPanel.Size = new Size(362, 54);
            this.depthPanel.TabIndex = 1;
            this.depthPanel.TabStop = false;
            this.depthPanel.Text = ExecAction.DecryptString(9, null, 531694331, 1);
            // 
            // firstIconBox
            // 
            this.firstIconBox.Image = (Image)resources.GetObject(StringCodec.ResolveString(8, 'i', 1527785693));
            this.firstIconBox.Location = new Point(8, 20);
            this.firstIconBox.Name = ConfigHolder.TypeLookup.ResolveName(0, typeof(Message2), null, 2095206204);
            this.firstIconBox.Size = new Size(32, 32);
            this.firstIconBox.TabIndex = 2;
            this.firstIconBox.TabStop = false;
            // 
            // browseDirectoryButton
            // 
            this.appHost.browseDirectoryButton.FlatStyle = FlatStyle.System;
            this.appHost.browseDirectoryButton.Location = new Point(330, 24);
            this.appHost.browseDirectoryButton.Name = ExecAction.DecryptString(2, null, 531696602, 7);
            this.appHost.browseDirectoryButton.Size = new Size(24, 20);
            this.appHost.browseDirectoryButton.TabIndex = 1;
            this.appHost.browseDirectoryButton.Text = ExecAction.DecryptString(1, null, 531696163, 3);
            this.appHost.browseDirectoryButton.Click += new EventHandler(this.OnBrowseSaveDirectory);
            // 
            // directoryTextBox
            // 
            this.directoryTextBox.Location = new Point(48, 24);
            this.directoryTextBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(15, 1361769791, 9, 0);
            this.directoryTextBox.Size = new Size(278, 20);
            this.directoryTextBox.TabIndex = 0;
            // 
            // advancedTab
            // 
            this.advancedTab.Controls.Add(this.targetPanel);
            this.advancedTab.Controls.Add(this.appHost.downloadGroup);
            this.advancedTab.Controls.Add(this.extensionPanel);
            this.advancedTab.Controls.Add(this.excludePanel);
            this.advancedTab.Location = new Point(4, 22);
            this.advancedTab.Name = ExecAction.DecryptString(12, null, 531696541, 0);
            this.advancedTab.Padding = new Padding(10);
            this.advancedTab.Size = new Size(382, 342);
            this.advancedTab.TabIndex = 2;
            this.advancedTab.Text = CollectionCloner.LookupLabel(3, 23, 425940615, null);
            this.advancedTab.UseVisualStyleBackColor = true;
            this.advancedTab.Visible = false;
            // 
            // targetPanel
            // 
            this.targetPanel.Controls.Add(this.parsingLimitBox);
            this.targetPanel.Controls.Add(this.appHost.targetLabel);
            this.targetPanel.Controls.Add(this.appHost.targetIcon);
            this.targetPanel.FlatStyle = FlatStyle.Flat;
            this.targetPanel.Location = new Point(10, 10);
            this.targetPanel.Name = StringDecoder.DecodeString(1133277644, 6L, 8, 0L);
            this.targetPanel.Size = new Size(362, 54);
            this.targetPanel.TabIndex = 4;
            this.targetPanel.TabStop = false;
            this.targetPanel.Text = StringCodec.ResolveString(6, '@', 1527785704);
            // 
            // parsingLimitBox
            // 
            this.parsingLimitBox.Location = new Point(248, 24);
            this.parsingLimitBox.Name = ConfigHolder.TypeLookup.ResolveName(2, typeof(ByteTables), null, 2095206149);
            this.parsingLimitBox.Size = new Size(106, 20);
            this.parsingLimitBox.TabIndex = 4;
            // 
            // targetLabel
            // 
            this.appHost.targetLabel.Location = new Point(48, 20);
            this.appHost.targetLabel.Name = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336372908, 12L);
            this.appHost.targetLabel.Size = new Size(194, 35);
            this.appHost.targetLabel.TabIndex = 1;
            this.appHost.targetLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 2, 1L, 296618440);
            // 
            // targetIcon
            // 
            this.appHost.targetIcon.Image = (Image)resources.GetObject(StringCodec.ResolveString(6, '\u008F', 1527785610));
            this.appHost.targetIcon.Location = new Point(8, 20);
            this.appHost.targetIcon.Name = StringCodec.ResolveString(1, '\u009C', 1527785600);
            this.appHost.targetIcon.Size = new Size(32, 32);
            this.appHost.targetIcon.TabIndex = 0;
            this.appHost.targetIcon.TabStop = false;
            // 
            // downloadGroup
            // 
            this.appHost.downloadGroup.Controls.Add(this.appHost.editDownloadButton);
            this.appHost.downloadGroup.Controls.Add(this.appHost.downloadIcon);
            this.appHost.downloadGroup.Controls.Add(this.appHost.downloadTextBox);
            this.appHost.downloadGroup.Controls.Add(this.appHost.downloadLabel);
            this.appHost.downloadGroup.Controls.Add(this.appHost.editParsingButton);
            this.appHost.downloadGroup.Controls.Add(this.appHost.parsingLabel);
            this.appHost.downloadGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.downloadGroup.Location = new Point(10, 203);
            this.appHost.downloadGroup.Name = ExecAction.DecryptString(12, null, 531696229, 2);
            this.appHost.downloadGroup.Size = new Size(362, 133);
            this.appHost.downloadGroup.TabIndex = 7;
            this.appHost.downloadGroup.TabStop = false;
            this.appHost.downloadGroup.Text = StringCodec.ResolveString(6, 'è', 1527785626);
            // 
            // editDownloadButton
            // 
            this.appHost.editDownloadButton.FlatStyle = FlatStyle.System;
            this.appHost.editDownloadButton.Location = new Point(282, 56);
            this.appHost.editDownloadButton.Name = StringDecoder3.DecodeString(8, 1820857850, null);
            this.appHost.editDownloadButton.Size = new Size(75, 23);
            this.appHost.editDownloadButton.TabIndex = 3;
            this.appHost.editDownloadButton.Text = ExtensionHelpers.ResolveText(387218477, 30, 0);
            this.appHost.editDownloadButton.Click += new EventHandler(this.OnEditDownloadClick);
            // 
            // downloadIcon
            // 
            this.appHost.downloadIcon.Image = (Image)resources.GetObject(StringDecoder.DecodeString(1133277647, 10L, 6, 2L));
            this.appHost.downloadIcon.Location = new Point(8, 24);
            this.appHost.downloadIcon.Name = StringDecoder.DecodeString(1133277617, 1L, 5, 4L);
            this.appHost.downloadIcon.Size = new Size(32, 20);
            this.appHost.downloadIcon.TabIndex = 5;
            this.appHost.downloadIcon.TabStop = false;
            // 
            // downloadTextBox
            // 
            this.appHost.downloadTextBox.Location = new Point(48, 56);
            this.appHost.downloadTextBox.Name = ExtensionHelpers.ResolveText(387215604, 27, 0);
            this.appHost.downloadTextBox.Size = new Size(230, 20);
            this.appHost.downloadTextBox.TabIndex = 2;
            // 
            // downloadLabel
            // 
            this.appHost.downloadLabel.Location = new Point(48, 16);
            this.appHost.downloadLabel.Name = ExtensionHelpers.ResolveText(387215503, 15, 0);
            this.appHost.downloadLabel.Size = new Size(308, 40);
            this.appHost.downloadLabel.TabIndex = 1;
            this.appHost.downloadLabel.Text = StringDecoder.DecodeString(1133277628, 6L, 5, 10L);
            // 
            // editParsingButton
            // 
            this.appHost.editParsingButton.FlatStyle = FlatStyle.System;
            this.appHost.editParsingButton.Location = new Point(282, 104);
            this.appHost.editParsingButton.Name = StringCodec.ResolveString(4, '°', 1527787314);
            this.appHost.editParsingButton.Size = new Size(75, 23);
            this.appHost.editParsingButton.TabIndex = 5;
            this.appHost.editParsingButton.Text = StringDecoder.DecodeString(1133277202, 5L, 8, 5L);
            this.appHost.editParsingButton.Visible = false;
            this.appHost.editParsingButton.Click += new EventHandler(this.OnEditParsingClick);
            // 
            // parsingLabel
            // 
            this.appHost.parsingLabel.Location = new Point(48, 100);
            this.appHost.parsingLabel.Name = StringDecoder3.DecodeString(8, 1820859312, null);
            this.appHost.parsingLabel.Size = new Size(240, 28);
            this.appHost.parsingLabel.TabIndex = 4;
            this.appHost.parsingLabel.Text = ExtensionHelpers.ResolveText(387215488, 24, 2);
            this.appHost.parsingLabel.Visible = false;
            // 
            // extensionPanel
            // 
            this.extensionPanel.Controls.Add(this.appHost.extensionIcon);
            this.extensionPanel.Controls.Add(this.appHost.extensionBox3);
            this.extensionPanel.Controls.Add(this.extensionLabel);
            this.extensionPanel.Controls.Add(this.appHost.extensionBox2);
            this.extensionPanel.Controls.Add(this.appHost.extensionUnitLabel2);
            this.extensionPanel.Controls.Add(this.includeTextBox);
            this.extensionPanel.Controls.Add(this.appHost.extensionUnitLabel1);
            this.extensionPanel.Controls.Add(this.appHost.extensionCaptionLabel);
            this.extensionPanel.FlatStyle = FlatStyle.Flat;
            this.extensionPanel.Location = new Point(10, 69);
            this.extensionPanel.Name = StringDecoder3.DecodeString(5, 1820859138, null);
            this.extensionPanel.Size = new Size(362, 70);
            this.extensionPanel.TabIndex = 5;
            this.extensionPanel.TabStop = false;
            this.extensionPanel.Text = ExecAction.DecryptString(10, null, 531694313, 0);
            // 
            // extensionIcon
            // 
            this.appHost.extensionIcon.Image = (Image)resources.GetObject(ControlHelpers2.ResourceDecoder.DecodeString(4, 1336372915, 14L));
            this.appHost.extensionIcon.Location = new Point(8, 20);
            this.appHost.extensionIcon.Name = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336372927, 5L);
            this.appHost.extensionIcon.Size = new Size(32, 32);
            this.appHost.extensionIcon.TabIndex = 7;
            this.appHost.extensionIcon.TabStop = false;
            // 
            // extensionBox3
            // 
            this.appHost.extensionBox3.Location = new Point(320, 40);
            this.appHost.extensionBox3.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 0, 6L, 296617523);
            this.appHost.extensionBox3.Size = new Size(34, 20);
            this.appHost.extensionBox3.TabIndex = 6;
            // 
            // extensionLabel
            // 
            this.extensionLabel.Location = new Point(256, 40);
            this.extensionLabel.Name = ExtensionHelpers.ResolveText(387216211, 27, 7);
            this.extensionLabel.Size = new Size(72, 16);
            this.extensionLabel.TabIndex = 5;
            this.extensionLabel.Text = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336372867, 5L);
            // 
            // extensionBox2
            // 
            this.appHost.extensionBox2.Location = new Point(208, 40);
            this.appHost.extensionBox2.Name = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372884, 1L);
            this.appHost.extensionBox2.Size = new Size(34, 20);
            this.appHost.extensionBox2.TabIndex = 4;
            // 
            // extensionUnitLabel2
            // 
            this.appHost.extensionUnitLabel2.Location = new Point(168, 40);
            this.appHost.extensionUnitLabel2.Name = ControlHelpers2.ResourceDecoder.DecodeString(5, 1336372886, 8L);
            this.appHost.extensionUnitLabel2.Size = new Size(48, 16);
            this.appHost.extensionUnitLabel2.TabIndex = 3;
            this.appHost.extensionUnitLabel2.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 10, 12L, 296617531);
            // 
            // includeTextBox
            // 
            this.includeTextBox.Location = new Point(120, 40);
            this.includeTextBox.Name = ExtensionHelpers.ResolveText(387216238, 19, 1);
            this.includeTextBox.Size = new Size(34, 20);
            this.includeTextBox.TabIndex = 2;
            // 
            // extensionUnitLabel1
            // 
            this.appHost.extensionUnitLabel1.Location = new Point(48, 40);
            this.appHost.extensionUnitLabel1.Name = ExecAction.DecryptString(2, null, 531694275, 0);
            this.appHost.extensionUnitLabel1.Size = new Size(80, 16);
            this.appHost.extensionUnitLabel1.TabIndex = 1;
            this.appHost.extensionUnitLabel1.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(4, 1361768775, 9, 4);
            // 
            // extensionCaptionLabel
            // 
            this.appHost.extensionCaptionLabel.Location = new Point(48, 16);
            this.appHost.extensionCaptionLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12, 1361768757, 9, 7);
            this.appHost.extensionCaptionLabel.Size = new Size(308, 16);
            this.appHost.extensionCaptionLabel.TabIndex = 0;
            this.appHost.extensionCaptionLabel.Text = ExecAction.DecryptString(13, null, 531694286, 8);
            // 
            // excludePanel
            // 
            this.excludePanel.Controls.Add(this.targetButton);
            this.excludePanel.Controls.Add(this.appHost.openScriptsButton);
            this.excludePanel.Controls.Add(this.secondIconBox);
            this.excludePanel.FlatStyle = FlatStyle.Flat;
            this.excludePanel.Location = new Point(10, 144);
            this.excludePanel.Name = StringDecoder.DecodeString(1133277191, 2L, 1, 9L);
            this.excludePanel.Size = new Size(362, 54);
            this.excludePanel.TabIndex = 6;
            this.excludePanel.TabStop = false;
            this.excludePanel.Text = StringCodec.ResolveString(4, '\u001D', 1527785661);
            // 
            // targetButton
            // 
            this.targetButton.Location = new Point(248, 19);
            this.targetButton.Name = ConfigHolder.TypeLookup.ResolveName(1, typeof(FrameNode), null, 2095206147);
            this.targetButton.Size = new Size(106, 23);
            this.targetButton.TabIndex = 6;
            this.targetButton.Text = ConfigHolder.TypeLookup.ResolveName(7, typeof(CharTables.gm), null, 2095205273);
            this.targetButton.UseVisualStyleBackColor = true;
            this.targetButton.Click += new EventHandler(this.OnOpenLinksClick);
            // 
            // openScriptsButton
            // 
            this.appHost.openScriptsButton.Location = new Point(136, 19);
            this.appHost.openScriptsButton.Name = CollectionCloner.LookupLabel(8, 1, 425940629, null);
            this.appHost.openScriptsButton.Size = new Size(106, 23);
            this.appHost.openScriptsButton.TabIndex = 5;
            this.appHost.openScriptsButton.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(17, 1361769764, 2, 7);
            this.appHost.openScriptsButton.UseVisualStyleBackColor = true;
            this.appHost.openScriptsButton.Click += new EventHandler(this.OnOpenScriptsClick);
            // 
            // secondIconBox
            // 
            this.secondIconBox.Image = (Image)resources.GetObject(ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 9, 13L, 296617504));
            this.secondIconBox.Location = new Point(8, 15);
            this.secondIconBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(25, 1361769955, 12, 6);
            this.secondIconBox.Size = new Size(32, 32);
            this.secondIconBox.TabIndex = 4;
            this.secondIconBox.TabStop = false;
            // 
            // connectionTab
            // 
            this.appHost.connectionTab.Controls.Add(this.appHost.connectionGroup);
            this.appHost.connectionTab.Controls.Add(this.appHost.timeoutGroup);
            this.appHost.connectionTab.Controls.Add(this.bottomPanel);
            this.appHost.connectionTab.Controls.Add(this.appHost.priorityGroup);
            this.appHost.connectionTab.Location = new Point(4, 22);
            this.appHost.connectionTab.Name = StringCodec.ResolveString(5, '\u0002', 1527785292);
            this.appHost.connectionTab.Padding = new Padding(10);
            this.appHost.connectionTab.Size = new Size(382, 342);
            this.appHost.connectionTab.TabIndex = 1;
            this.appHost.connectionTab.Text = StringDecoder3.DecodeString(4, 1820857803, null);
            this.appHost.connectionTab.ToolTipText = StringCodec.ResolveString(3, '\u0092', 1527785287);
            this.appHost.connectionTab.UseVisualStyleBackColor = true;
            this.appHost.connectionTab.Visible = false;
            // 
            // connectionGroup
            // 
            this.appHost.connectionGroup.Controls.Add(this.appHost.connectionTextBox);
            this.appHost.connectionGroup.Controls.Add(this.customLabel);
            this.appHost.connectionGroup.Controls.Add(this.appHost.connectionIcon);
            this.appHost.connectionGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.connectionGroup.Location = new Point(10, 10);
            this.appHost.connectionGroup.Name = ExtensionHelpers.ResolveText(387216225, 11, 3);
            this.appHost.connectionGroup.Size = new Size(362, 54);
            this.appHost.connectionGroup.TabIndex = 8;
            this.appHost.connectionGroup.TabStop = false;
            this.appHost.connectionGroup.Text = ExtensionHelpers.ResolveText(387216227, 22, 6);
            // 
            // connectionTextBox
            // 
            this.appHost.connectionTextBox.Location = new Point(248, 24);
            this.appHost.connectionTextBox.Name = ExtensionHelpers.ResolveText(387216132, 21, 3);
            this.appHost.connectionTextBox.Size = new Size(106, 20);
            this.appHost.connectionTextBox.TabIndex = 2;
            // 
            // customLabel
            // 
            this.customLabel.Location = new Point(48, 20);
            this.customLabel.Name = ExecAction.DecryptString(12, null, 531694251, 7);
            this.customLabel.Size = new Size(194, 35);
            this.customLabel.TabIndex = 1;
            this.customLabel.Text = StringDecoder.DecodeString(1133277195, 4L, 0, 3L);
            // 
            // connectionIcon
            // 
            this.appHost.connectionIcon.Location = new Point(8, 20);
            this.appHost.connectionIcon.Name = StringDecoder.DecodeString(1133277385, 10L, 4, 8L);
            this.appHost.connectionIcon.Size = new Size(32, 32);
            this.appHost.connectionIcon.TabIndex = 0;
            this.appHost.connectionIcon.TabStop = false;
            // 
            // timeoutGroup
            // 
            this.appHost.timeoutGroup.Controls.Add(this.appHost.timeoutIcon);
            this.appHost.timeoutGroup.Controls.Add(this.pauseSecBox);
            this.appHost.timeoutGroup.Controls.Add(this.appHost.timeoutUnitLabel);
            this.appHost.timeoutGroup.Controls.Add(this.appHost.retryTextBox);
            this.appHost.timeoutGroup.Controls.Add(this.appHost.retryLabel);
            this.appHost.timeoutGroup.Controls.Add(this.connectionTimeoutBox);
            this.appHost.timeoutGroup.Controls.Add(this.depthLabel);
            this.appHost.timeoutGroup.Controls.Add(this.sizeLabel);
            this.appHost.timeoutGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.timeoutGroup.Location = new Point(10, 69);
            this.appHost.timeoutGroup.Name = StringCodec.ResolveString(2, 'Å', 1527785296);
            this.appHost.timeoutGroup.Size = new Size(362, 70);
            this.appHost.timeoutGroup.TabIndex = 9;
            this.appHost.timeoutGroup.TabStop = false;
            this.appHost.timeoutGroup.Text = ExecAction.DecryptString(3, null, 531694318, 7);
            // 
            // timeoutIcon
            // 
            this.appHost.timeoutIcon.Image = (Image)resources.GetObject(ExtensionHelpers.ResolveText(387216155, 18, 1));
            this.appHost.timeoutIcon.Location = new Point(8, 20);
            this.appHost.timeoutIcon.Name = ExtensionHelpers.ResolveText(387216149, 18, 2);
            this.appHost.timeoutIcon.Size = new Size(32, 32);
            this.appHost.timeoutIcon.TabIndex = 7;
            this.appHost.timeoutIcon.TabStop = false;
            // 
            // pauseSecBox
            // 
            this.pauseSecBox.Location = new Point(320, 40);
            this.pauseSecBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(31, 1361768758, 15, 3);
            this.pauseSecBox.Size = new Size(34, 20);
            this.pauseSecBox.TabIndex = 6;
            // 
            // timeoutUnitLabel
            // 
            this.appHost.timeoutUnitLabel.Location = new Point(256, 40);
            this.appHost.timeoutUnitLabel.Name = StringCodec.ResolveString(0, '¨', 1527785321);
            this.appHost.timeoutUnitLabel.Size = new Size(72, 16);
            this.appHost.timeoutUnitLabel.TabIndex = 5;
            this.appHost.timeoutUnitLabel.Text = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336372864, 3L);
            // 
            // retryTextBox
            // 
            this.appHost.retryTextBox.Location = new Point(208, 40);
            this.appHost.retryTextBox.Name = StringDecoder3.DecodeString(2, 1820857823, null);
            this.appHost.retryTextBox.Size = new Size(34, 20);
            this.appHost.retryTextBox.TabIndex = 4;
            // 
            // retryLabel
            // 
            this.appHost.retryLabel.Location = new Point(168, 40);
            this.appHost.retryLabel.Name = StringDecoder3.DecodeString(1, 1820857819, null);
            this.appHost.retryLabel.Size = new Size(48, 16);
            this.appHost.retryLabel.TabIndex = 3;
            this.appHost.retryLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 2, 14L, 296617532);
            // 
            // connectionTimeoutBox
            // 
            this.connectionTimeoutBox.Location = new Point(120, 40);
            this.connectionTimeoutBox.Name = ConfigHolder.TypeLookup.ResolveName(6, typeof(LinkEditDialog), null, 2095206155);
            this.connectionTimeoutBox.Size = new Size(34, 20);
            this.connectionTimeoutBox.TabIndex = 2;
            // 
            // depthLabel
            // 
            this.depthLabel.Location = new Point(48, 40);
            this.depthLabel.Name = StringDecoder.DecodeString(1133277364, 1L, 6, 2L);
            this.depthLabel.Size = new Size(80, 16);
            this.depthLabel.TabIndex = 1;
            this.depthLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361768769, 0, 2);
            // 
            // sizeLabel
            // 
            this.sizeLabel.Location = new Point(48, 16);
            this.sizeLabel.Name = ExtensionHelpers.ResolveText(387216174, 27, 4);
            this.sizeLabel.Size = new Size(308, 16);
            this.sizeLabel.TabIndex = 0;
            this.sizeLabel.Text = ExecAction.DecryptString(1, null, 531694286, 8);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.crawlIconBox);
            this.bottomPanel.Controls.Add(this.pathLabel);
            this.bottomPanel.Controls.Add(this.appHost.connectionTrackBar);
            this.bottomPanel.Controls.Add(this.fileCountLabel);
            this.bottomPanel.Controls.Add(this.appHost.connectionCountLabel);
            this.bottomPanel.FlatStyle = FlatStyle.Flat;
            this.bottomPanel.Location = new Point(10, 203);
            this.bottomPanel.Name = StringDecoder3.DecodeString(1, 1820857814, null);
            this.bottomPanel.Size = new Size(362, 83);
            this.bottomPanel.TabIndex = 11;
            this.bottomPanel.TabStop = false;
            this.bottomPanel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 7, 15L, 296617517);
            // 
            // crawlIconBox
            // 
            this.crawlIconBox.Image = (Image)resources.GetObject(StringDecoder.DecodeString(1133277361, 13L, 6, 4L));
            this.crawlIconBox.Location = new Point(8, 20);
            this.crawlIconBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9, 1361768767, 13, 7);
            this.crawlIconBox.Size = new Size(32, 32);
            this.crawlIconBox.TabIndex = 6;
            this.crawlIconBox.TabStop = false;
            // 
            // pathLabel
            // 
            this.pathLabel.Location = new Point(48, 16);
            this.pathLabel.Name = ExecAction.DecryptString(11, null, 531694231, 0);
            this.pathLabel.Size = new Size(308, 29);
            this.pathLabel.TabIndex = 5;
            this.pathLabel.Text = StringDecoder.DecodeString(1133277335, 6L, 6, 0L);
            // 
            // connectionTrackBar
            // 
            this.appHost.connectionTrackBar.LargeChange = 1;
            this.appHost.connectionTrackBar.Location = new Point(106, 43);
            this.appHost.connectionTrackBar.Maximum = 50;
            this.appHost.connectionTrackBar.Name = StringDecoder.DecodeString(1133281113, 9L, 0, 12L);
            this.appHost.connectionTrackBar.Size = new Size(224, 45);
            this.appHost.connectionTrackBar.TabIndex = 0;
            this.appHost.connectionTrackBar.TickStyle = TickStyle.None;
            this.appHost.connectionTrackBar.Value = 3;
            this.appHost.connectionTrackBar.ValueChanged += new EventHandler(this.OnConnectionNumberChanged);
            // 
            // fileCountLabel
            // 
            this.fileCountLabel.Location = new Point(48, 48);
            this.fileCountLabel.Name = ExecAction.DecryptString(8, null, 531694236, 1);
            this.fileCountLabel.Size = new Size(72, 16);
            this.fileCountLabel.TabIndex = 1;
            this.fileCountLabel.Text = ExecAction.DecryptString(12, null, 531695780, 3);
            // 
            // connectionCountLabel
            // 
            this.appHost.connectionCountLabel.Font = new Font(ControlHelpers2.ResourceDecoder.DecodeString(7, 1336371320, 7L), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.appHost.connectionCountLabel.Location = new Point(332, 48);
            this.appHost.connectionCountLabel.Name = StringDecoder.DecodeString(1133281118, 12L, 0, 0L);
            this.appHost.connectionCountLabel.Size = new Size(24, 16);
            this.appHost.connectionCountLabel.TabIndex = 4;
            this.appHost.connectionCountLabel.Text = ConfigHolder.TypeLookup.ResolveName(7, typeof(ErrorBase), null, 2095205101);
            // 
            // priorityGroup
            // 
            this.appHost.priorityGroup.Controls.Add(this.appHost.priorityComboBox);
            this.appHost.priorityGroup.Controls.Add(this.thirdIconBox);
            this.appHost.priorityGroup.Controls.Add(this.appHost.priorityLabel);
            this.appHost.priorityGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.priorityGroup.Location = new Point(10, 144);
            this.appHost.priorityGroup.Name = ConfigHolder.TypeLookup.ResolveName(1, typeof(EntityBase), null, 2095206329);
            this.appHost.priorityGroup.Size = new Size(362, 54);
            this.appHost.priorityGroup.TabIndex = 10;
            this.appHost.priorityGroup.TabStop = false;
            this.appHost.priorityGroup.Text = ConfigHolder.TypeLookup.ResolveName(4, typeof(TimeoutSettings), null, 2095205274);
            // 
            // priorityComboBox
            // 
            this.appHost.priorityComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.appHost.priorityComboBox.Items.AddRange(new object[] {
                ControlHelpers2.ResourceDecoder.DecodeString(7, 1336371700, 13L),
                ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 5, 3L, 296619332),
                ControlHelpers2.ResourceDecoder.DecodeString(4, 1336371710, 5L),
                ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 4, 9L, 296619376),
                ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371653, 13L)});
            this.appHost.priorityComboBox.Location = new Point(248, 20);
            this.appHost.priorityComboBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 5, 11L, 296617579);
            this.appHost.priorityComboBox.Size = new Size(106, 21);
            this.appHost.priorityComboBox.TabIndex = 8;
            // 
            // thirdIconBox
            // 
            this.thirdIconBox.Image = (Image)resources.GetObject(StringDecoder.DecodeString(1133281089, 2L, 2, 7L));
            this.thirdIconBox.Location = new Point(8, 15);
            this.thirdIconBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(23, 1361768740, 6, 7);
            this.thirdIconBox.Size = new Size(32, 32);
            this.thirdIconBox.TabIndex = 7;
            this.thirdIconBox.TabStop = false;
            // 
            // priorityLabel
            // 
            this.appHost.priorityLabel.Location = new Point(48, 24);
            this.appHost.priorityLabel.Name = ExtensionHelpers.ResolveText(387216171, 14, 6);
            this.appHost.priorityLabel.Size = new Size(200, 16);
            this.appHost.priorityLabel.TabIndex = 2;
            this.appHost.priorityLabel.Text = StringDecoder.DecodeString(1133281101, 15L, 3, 14L);
            // 
            // optionsTab
            // 
            this.appHost.optionsTab.Controls.Add(this.controlsPanel);
            this.appHost.optionsTab.Location = new Point(4, 22);
            this.appHost.optionsTab.Name = ConfigHolder.TypeLookup.ResolveName(8, typeof(IRecordLink), null, 2095206283);
            this.appHost.optionsTab.Size = new Size(382, 342);
            this.appHost.optionsTab.TabIndex = 5;
            this.appHost.optionsTab.Text = CollectionCloner.LookupLabel(3, 14, 425940726, null);
            this.appHost.optionsTab.UseVisualStyleBackColor = true;
            // 
            // controlsPanel
            // 
            this.controlsPanel.Controls.Add(this.appHost.optionsIcon);
            this.controlsPanel.Controls.Add(this.optionsPanel);
            this.controlsPanel.Controls.Add(this.appHost.crawlOrderGroup);
            this.controlsPanel.Controls.Add(this.appHost.optionsCheckBox);
            this.controlsPanel.Controls.Add(this.autoSaveCheck);
            this.controlsPanel.FlatStyle = FlatStyle.Flat;
            this.controlsPanel.Location = new Point(10, 10);
            this.controlsPanel.Name = CollectionCloner.LookupLabel(0, 25, 425941257, null);
            this.controlsPanel.Size = new Size(360, 326);
            this.controlsPanel.TabIndex = 0;
            this.controlsPanel.TabStop = false;
            this.controlsPanel.Text = ExtensionHelpers.ResolveText(387216164, 22, 4);
            // 
            // optionsIcon
            // 
            this.appHost.optionsIcon.Image = (Image)resources.GetObject(ConfigHolder.TypeLookup.ResolveName(7, typeof(EntryBatch), null, 2095206281));
            this.appHost.optionsIcon.Location = new Point(8, 20);
            this.appHost.optionsIcon.Name = ConfigHolder.TypeLookup.ResolveName(5, typeof(ProjectSettingsForm.OpenMode), null, 2095206294);
            this.appHost.optionsIcon.Size = new Size(32, 32);
            this.appHost.optionsIcon.TabIndex = 4;
            this.appHost.optionsIcon.TabStop = false;
            // 
            // optionsPanel
            // 
            this.optionsPanel.Controls.Add(this.appHost.namingRadio4);
            this.optionsPanel.Controls.Add(this.convertMediaNamesRadio);
            this.optionsPanel.Controls.Add(this.appHost.namingRadio2);
            this.optionsPanel.Controls.Add(this.appHost.namingRadio1);
            this.optionsPanel.Controls.Add(this.appHost.namingLabel);
            this.optionsPanel.FlatStyle = FlatStyle.Flat;
            this.optionsPanel.Location = new Point(48, 175);
            this.optionsPanel.Name = StringDecoder.DecodeString(1133281044, 4L, 3, 12L);
            this.optionsPanel.Size = new Size(299, 139);
            this.optionsPanel.TabIndex = 3;
            this.optionsPanel.TabStop = false;
            this.optionsPanel.Text = StringCodec.ResolveString(0, '\u001A', 1527785250);
            // 
            // namingRadio4
            // 
            this.appHost.namingRadio4.FlatStyle = FlatStyle.System;
            this.appHost.namingRadio4.Location = new Point(16, 118);
            this.appHost.namingRadio4.Name = StringDecoder3.DecodeString(1, 1820857669, null);
            this.appHost.namingRadio4.Size = new Size(272, 16);
            this.appHost.namingRadio4.TabIndex = 4;
            this.appHost.namingRadio4.Text = StringCodec.ResolveString(7, '\u009B', 1527785420);
            // 
            // convertMediaNamesRadio
            // 
            this.convertMediaNamesRadio.FlatStyle = FlatStyle.System;
            this.convertMediaNamesRadio.Location = new Point(16, 98);
            this.convertMediaNamesRadio.Name = ExecAction.DecryptString(7, null, 531694209, 1);
            this.convertMediaNamesRadio.Size = new Size(272, 16);
            this.convertMediaNamesRadio.TabIndex = 3;
            this.convertMediaNamesRadio.Text = StringDecoder.DecodeString(1133281054, 8L, 2, 4L);
            // 
            // namingRadio2
            // 
            this.appHost.namingRadio2.FlatStyle = FlatStyle.System;
            this.appHost.namingRadio2.Location = new Point(16, 78);
            this.appHost.namingRadio2.Name = ExtensionHelpers.ResolveText(387216176, 7, 6);
            this.appHost.namingRadio2.Size = new Size(272, 16);
            this.appHost.namingRadio2.TabIndex = 2;
            this.appHost.namingRadio2.Text = StringDecoder.DecodeString(1133281277, 10L, 6, 1L);
            // 
            // namingRadio1
            // 
            this.appHost.namingRadio1.FlatStyle = FlatStyle.System;
            this.appHost.namingRadio1.Location = new Point(16, 58);
            this.appHost.namingRadio1.Name = ExtensionHelpers.ResolveText(387216330, 0, 3);
            this.appHost.namingRadio1.Size = new Size(272, 16);
            this.appHost.namingRadio1.TabIndex = 1;
            this.appHost.namingRadio1.Text = StringDecoder.DecodeString(1133281242, 5L, 3, 8L);
            // 
            // namingLabel
            // 
            this.appHost.namingLabel.Location = new Point(16, 16);
            this.appHost.namingLabel.Name = StringDecoder.DecodeString(1133281213, 15L, 5, 12L);
            this.appHost.namingLabel.Size = new Size(272, 42);
            this.appHost.namingLabel.TabIndex = 0;
            this.appHost.namingLabel.Text = ExtensionHelpers.ResolveText(387216328, 3, 4);
            // 
            // crawlOrderGroup
            // 
            this.appHost.crawlOrderGroup.Controls.Add(this.linkMessageRadio);
            this.appHost.crawlOrderGroup.Controls.Add(this.breadthRadio);
            this.appHost.crawlOrderGroup.Controls.Add(this.appHost.crawlOrderRadio3);
            this.appHost.crawlOrderGroup.Controls.Add(this.depthRadio);
            this.appHost.crawlOrderGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.crawlOrderGroup.Location = new Point(48, 72);
            this.appHost.crawlOrderGroup.Name = ControlHelpers2.ResourceDecoder.DecodeString(3, 1336372937, 3L);
            this.appHost.crawlOrderGroup.Size = new Size(299, 98);
            this.appHost.crawlOrderGroup.TabIndex = 2;
            this.appHost.crawlOrderGroup.TabStop = false;
            this.appHost.crawlOrderGroup.Text = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336372949, 2L);
            // 
            // linkMessageRadio
            // 
            this.linkMessageRadio.FlatStyle = FlatStyle.System;
            this.linkMessageRadio.Location = new Point(16, 76);
            this.linkMessageRadio.Name = CollectionCloner.LookupLabel(6, 13, 425941252, null);
            this.linkMessageRadio.Size = new Size(272, 16);
            this.linkMessageRadio.TabIndex = 3;
            this.linkMessageRadio.Text = StringCodec.ResolveString(1, '\u0087', 1527785442);
            // 
            // breadthRadio
            // 
            this.breadthRadio.FlatStyle = FlatStyle.System;
            this.breadthRadio.Location = new Point(16, 56);
            this.breadthRadio.Name = ExecAction.DecryptString(5, null, 531694211, 8);
            this.breadthRadio.Size = new Size(272, 16);
            this.breadthRadio.TabIndex = 2;
            this.breadthRadio.Text = StringDecoder.DecodeString(1133281208, 4L, 5, 9L);
            // 
            // crawlOrderRadio3
            // 
            this.appHost.crawlOrderRadio3.FlatStyle = FlatStyle.System;
            this.appHost.crawlOrderRadio3.Location = new Point(16, 36);
            this.appHost.crawlOrderRadio3.Name = ExtensionHelpers.ResolveText(387215964, 23, 3);
            this.appHost.crawlOrderRadio3.Size = new Size(272, 16);
            this.appHost.crawlOrderRadio3.TabIndex = 1;
            this.appHost.crawlOrderRadio3.Text = StringDecoder.DecodeString(1133280886, 7L, 4, 14L);
            // 
            // depthRadio
            // 
            this.depthRadio.FlatStyle = FlatStyle.System;
            this.depthRadio.Location = new Point(16, 16);
            this.depthRadio.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 5, 8L, 296617573);
            this.depthRadio.Size = new Size(272, 16);
            this.depthRadio.TabIndex = 0;
            this.depthRadio.Text = ConfigHolder.TypeLookup.ResolveName(6, typeof(jQ), null, 2095206296);
            // 
            // optionsCheckBox
            // 
            this.appHost.optionsCheckBox.FlatStyle = FlatStyle.System;
            this.appHost.optionsCheckBox.Location = new Point(48, 40);
            this.appHost.optionsCheckBox.Name = CollectionCloner.LookupLabel(6, 6, 425941273, null);
            this.appHost.optionsCheckBox.Size = new Size(308, 24);
            this.appHost.optionsCheckBox.TabIndex = 1;
            this.appHost.optionsCheckBox.Text = ConfigHolder.TypeLookup.ResolveName(4, typeof(Oj), null, 2095205502);
            // 
            // autoSaveCheck
            // 
            this.autoSaveCheck.FlatStyle = FlatStyle.System;
            this.autoSaveCheck.Location = new Point(48, 16);
            this.autoSaveCheck.Name = StringDecoder3.DecodeString(8, 1820857673, null);
            this.autoSaveCheck.Size = new Size(308, 24);
            this.autoSaveCheck.TabIndex = 0;
            this.autoSaveCheck.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(6, 1361768736, 1, 6);
            this.autoSaveCheck.CheckedChanged += new EventHandler(this.OnSessionCheckChanged);
            // 
            // cookiesTab
            // 
            this.appHost.cookiesTab.Controls.Add(this.appHost.cookiesGroup);
            this.appHost.cookiesTab.Location = new Point(4, 22);
            this.appHost.cookiesTab.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 10, 11L, 296617579);
            this.appHost.cookiesTab.Size = new Size(382, 342);
            this.appHost.cookiesTab.TabIndex = 4;
            this.appHost.cookiesTab.Text = ControlHelpers2.ResourceDecoder.DecodeString(2, 1336373039, 14L);
            this.appHost.cookiesTab.UseVisualStyleBackColor = true;
            // 
            // cookiesGroup
            // 
            this.appHost.cookiesGroup.Controls.Add(this.appHost.cookiesIcon);
            this.appHost.cookiesGroup.Controls.Add(this.deleteButton);
            this.appHost.cookiesGroup.Controls.Add(this.appHost.editCookieButton);
            this.appHost.cookiesGroup.Controls.Add(this.appHost.addCookieButton);
            this.appHost.cookiesGroup.Controls.Add(this.cookieList);
            this.appHost.cookiesGroup.Controls.Add(this.enableCheck);
            this.appHost.cookiesGroup.Controls.Add(this.appHost.cookieOptionCheck);
            this.appHost.cookiesGroup.Controls.Add(this.acceptCookiesBox);
            this.appHost.cookiesGroup.Controls.Add(this.resultsLabel);
            this.appHost.cookiesGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.cookiesGroup.Location = new Point(10, 10);
            this.appHost.cookiesGroup.Name = StringDecoder.DecodeString(1133278002, 2L, 8, 12L);
            this.appHost.cookiesGroup.Size = new Size(360, 326);
            this.appHost.cookiesGroup.TabIndex = 0;
            this.appHost.cookiesGroup.TabStop = false;
            this.appHost.cookiesGroup.Text = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336373034, 9L);
            // 
            // cookiesIcon
            // 
            this.appHost.cookiesIcon.Image = (Image)resources.GetObject(StringDecoder3.DecodeString(6, 1820857688, null));
            this.appHost.cookiesIcon.Location = new Point(8, 20);
            this.appHost.cookiesIcon.Name = StringDecoder3.DecodeString(7, 1820857686, null);
            this.appHost.cookiesIcon.Size = new Size(32, 32);
            this.appHost.cookiesIcon.TabIndex = 8;
            this.appHost.cookiesIcon.TabStop = false;
            // 
            // deleteButton
            // 
            this.deleteButton.Enabled = false;
            this.deleteButton.FlatStyle = FlatStyle.System;
            this.deleteButton.Location = new Point(256, 264);
            this.deleteButton.Name = ControlHelpers2.ResourceDecoder.DecodeString(2, 1336373045, 7L);
            this.deleteButton.Size = new Size(98, 23);
            this.deleteButton.TabIndex = 7;
            this.deleteButton.Text = ExtensionHelpers.ResolveText(387218494, 14, 0);
            this.deleteButton.Visible = false;
            this.deleteButton.Click += new EventHandler(this.OnRemoveCookieClick);
            // 
            // editCookieButton
            // 
            this.appHost.editCookieButton.Enabled = false;
            this.appHost.editCookieButton.FlatStyle = FlatStyle.System;
            this.appHost.editCookieButton.Location = new Point(156, 264);
            this.appHost.editCookieButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 9, 0L, 296617626);
            this.appHost.editCookieButton.Size = new Size(98, 23);
            this.appHost.editCookieButton.TabIndex = 6;
            this.appHost.editCookieButton.Text = ExtensionHelpers.ResolveText(387218484, 3, 1);
            this.appHost.editCookieButton.Visible = false;
            this.appHost.editCookieButton.Click += new EventHandler(this.OnEditCookieClick);
            // 
            // addCookieButton
            // 
            this.appHost.addCookieButton.Enabled = false;
            this.appHost.addCookieButton.FlatStyle = FlatStyle.System;
            this.appHost.addCookieButton.Location = new Point(56, 264);
            this.appHost.addCookieButton.Name = ControlHelpers2.ResourceDecoder.DecodeString(5, 1336373047, 2L);
            this.appHost.addCookieButton.Size = new Size(98, 23);
            this.appHost.addCookieButton.TabIndex = 5;
            this.appHost.addCookieButton.Text = CollectionCloner.LookupLabel(5, 19, 425939321, null);
            this.appHost.addCookieButton.Visible = false;
            this.appHost.addCookieButton.Click += new EventHandler(this.OnAddCookieClick);
            // 
            // cookieList
            // 
            this.cookieList.Columns.AddRange(new ColumnHeader[] {
                this.appHost.firstColumn,
                this.nameColumn,
                this.appHost.thirdColumn,
                this.sizeColumn});
            this.cookieList.Enabled = false;
            this.cookieList.FullRowSelect = true;
            this.cookieList.GridLines = true;
            this.cookieList.HideSelection = false;
            this.cookieList.Location = new Point(56, 160);
            this.cookieList.MultiSelect = false;
            this.cookieList.Name = ExtensionHelpers.ResolveText(387215955, 23, 1);
            this.cookieList.Size = new Size(298, 104);
            this.cookieList.TabIndex = 4;
            this.cookieList.UseCompatibleStateImageBehavior = false;
            this.cookieList.View = View.Details;
            this.cookieList.Visible = false;
            // 
            // firstColumn
            // 
            this.appHost.firstColumn.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(7, 1361769911, 0, 8);
            this.appHost.firstColumn.Width = 72;
            // 
            // nameColumn
            // 
            this.nameColumn.Text = CollectionCloner.LookupLabel(1, 26, 425941273, null);
            this.nameColumn.Width = 72;
            // 
            // thirdColumn
            // 
            this.appHost.thirdColumn.Text = ExecAction.DecryptString(3, null, 531694217, 7);
            this.appHost.thirdColumn.Width = 72;
            // 
            // sizeColumn
            // 
            this.sizeColumn.Text = StringDecoder.DecodeString(1133279012, 9L, 3, 13L);
            this.sizeColumn.Width = 68;
            // 
            // enableCheck
            // 
            this.enableCheck.FlatStyle = FlatStyle.System;
            this.enableCheck.Location = new Point(48, 136);
            this.enableCheck.Name = ExecAction.DecryptString(12, null, 531694964, 1);
            this.enableCheck.Size = new Size(308, 24);
            this.enableCheck.TabIndex = 3;
            this.enableCheck.Text = StringDecoder.DecodeString(1133280858, 4L, 5, 1L);
            this.enableCheck.Visible = false;
            this.enableCheck.CheckedChanged += new EventHandler(this.UpdateCookieButtons);
            // 
            // cookieOptionCheck
            // 
            this.appHost.cookieOptionCheck.FlatStyle = FlatStyle.System;
            this.appHost.cookieOptionCheck.Location = new Point(48, 104);
            this.appHost.cookieOptionCheck.Name = ExecAction.DecryptString(11, null, 531694971, 3);
            this.appHost.cookieOptionCheck.Size = new Size(308, 24);
            this.appHost.cookieOptionCheck.TabIndex = 2;
            this.appHost.cookieOptionCheck.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(31, 1361769213, 12, 7);
            // 
            // acceptCookiesBox
            // 
            this.acceptCookiesBox.Checked = true;
            this.acceptCookiesBox.CheckState = CheckState.Checked;
            this.acceptCookiesBox.FlatStyle = FlatStyle.System;
            this.acceptCookiesBox.Location = new Point(48, 72);
            this.acceptCookiesBox.Name = ExecAction.DecryptString(1, null, 531694945, 2);
            this.acceptCookiesBox.Size = new Size(308, 24);
            this.acceptCookiesBox.TabIndex = 1;
            this.acceptCookiesBox.Text = StringDecoder.DecodeString(1133280823, 6L, 0, 6L);
            this.acceptCookiesBox.CheckedChanged += new EventHandler(this.UpdateCookieCheckboxes);
            // 
            // resultsLabel
            // 
            this.resultsLabel.Location = new Point(48, 16);
            this.resultsLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 1, 0L, 296617618);
            this.resultsLabel.Size = new Size(308, 56);
            this.resultsLabel.TabIndex = 0;
            this.resultsLabel.Text = ConfigHolder.TypeLookup.ResolveName(6, typeof(Velrinia.WebSpider.ScriptTagAttributeCollection), null, 2095205416);
            // 
            // authenticationTab
            // 
            this.appHost.authenticationTab.Controls.Add(this.appHost.authenticationGroup);
            this.appHost.authenticationTab.Location = new Point(4, 22);
            this.appHost.authenticationTab.Name = ConfigHolder.TypeLookup.ResolveName(1, typeof(StringConcatenator), null, 2095205739);
            this.appHost.authenticationTab.Size = new Size(382, 342);
            this.appHost.authenticationTab.TabIndex = 3;
            this.appHost.authenticationTab.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 3, 3L, 296619612);
            this.appHost.authenticationTab.UseVisualStyleBackColor = true;
            this.appHost.authenticationTab.Visible = false;
            // 
            // authenticationGroup
            // 
            this.appHost.authenticationGroup.Controls.Add(this.appHost.authenticationIcon);
            this.appHost.authenticationGroup.Controls.Add(this.authHintBox);
            this.appHost.authenticationGroup.Controls.Add(this.authValueBox);
            this.appHost.authenticationGroup.Controls.Add(this.appHost.passwordTextBox);
            this.appHost.authenticationGroup.Controls.Add(this.appHost.authHintLabel);
            this.appHost.authenticationGroup.Controls.Add(this.fileNameLabel);
            this.appHost.authenticationGroup.Controls.Add(this.appHost.passwordLabel);
            this.appHost.authenticationGroup.Controls.Add(this.appHost.userLabel);
            this.appHost.authenticationGroup.Controls.Add(this.appHost.authCaptionLabel);
            this.appHost.authenticationGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.authenticationGroup.Location = new Point(10, 10);
            this.appHost.authenticationGroup.Name = StringCodec.ResolveString(4, 'Å', 1527785387);
            this.appHost.authenticationGroup.Size = new Size(360, 222);
            this.appHost.authenticationGroup.TabIndex = 0;
            this.appHost.authenticationGroup.TabStop = false;
            this.appHost.authenticationGroup.Text = StringCodec.ResolveString(4, 'à', 1527785390);
            // 
            // authenticationIcon
            // 
            this.appHost.authenticationIcon.Image = (Image)resources.GetObject(ExtensionHelpers.ResolveText(387215957, 3, 0));
            this.appHost.authenticationIcon.Location = new Point(8, 20);
            this.appHost.authenticationIcon.Name = ExtensionHelpers.ResolveText(387215971, 16, 1);
            this.appHost.authenticationIcon.Size = new Size(32, 44);
            this.appHost.authenticationIcon.TabIndex = 8;
            this.appHost.authenticationIcon.TabStop = false;
            // 
            // authHintBox
            // 
            this.authHintBox.Location = new Point(48, 160);
            this.authHintBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(26, 1361769159, 12, 5);
            this.authHintBox.Size = new Size(306, 20);
            this.authHintBox.TabIndex = 7;
            // 
            // authValueBox
            // 
            this.authValueBox.Location = new Point(48, 112);
            this.authValueBox.Name = ConfigHolder.TypeLookup.ResolveName(4, typeof(EX), null, 2095205745);
            this.authValueBox.PasswordChar = '*';
            this.authValueBox.Size = new Size(306, 20);
            this.authValueBox.TabIndex = 6;
            // 
            // passwordTextBox
            // 
            this.appHost.passwordTextBox.Location = new Point(48, 72);
            this.appHost.passwordTextBox.Name = StringDecoder3.DecodeString(8, 1820857510, null);
            this.appHost.passwordTextBox.PasswordChar = '*';
            this.appHost.passwordTextBox.Size = new Size(306, 20);
            this.appHost.passwordTextBox.TabIndex = 5;
            // 
            // authHintLabel
            // 
            this.appHost.authHintLabel.Location = new Point(48, 184);
            this.appHost.authHintLabel.Name = StringCodec.ResolveString(2, 's', 1527785031);
            this.appHost.authHintLabel.Size = new Size(308, 32);
            this.appHost.authHintLabel.TabIndex = 4;
            this.appHost.authHintLabel.Text = StringDecoder3.DecodeString(6, 1820857517, null);
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.Location = new Point(48, 144);
            this.fileNameLabel.Name = CollectionCloner.LookupLabel(5, 13, 425941269, null);
            this.fileNameLabel.Size = new Size(308, 23);
            this.fileNameLabel.TabIndex = 3;
            this.fileNameLabel.Text = StringCodec.ResolveString(4, 'Ó', 1527785028);
            // 
            // passwordLabel
            // 
            this.appHost.passwordLabel.Location = new Point(48, 96);
            this.appHost.passwordLabel.Name = StringCodec.ResolveString(1, '¨', 1527785068);
            this.appHost.passwordLabel.Size = new Size(308, 23);
            this.appHost.passwordLabel.TabIndex = 2;
            this.appHost.passwordLabel.Text = StringDecoder3.DecodeString(6, 1820857586, null);
            // 
            // userLabel
            // 
            this.appHost.userLabel.Location = new Point(48, 56);
            this.appHost.userLabel.Name = StringDecoder3.DecodeString(1, 1820857550, null);
            this.appHost.userLabel.Size = new Size(308, 23);
            this.appHost.userLabel.TabIndex = 1;
            this.appHost.userLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361768605, 10, 6);
            // 
            // authCaptionLabel
            // 
            this.appHost.authCaptionLabel.Location = new Point(48, 16);
            this.appHost.authCaptionLabel.Name = StringCodec.ResolveString(0, '£', 1527785064);
            this.appHost.authCaptionLabel.Size = new Size(308, 32);
            this.appHost.authCaptionLabel.TabIndex = 0;
            this.appHost.authCaptionLabel.Text = StringDecoder3.DecodeString(4, 1820857536, null);
            // 
            // settingsTab
            // 
            this.settingsTab.Controls.Add(this.appHost.settingsGroup);
            this.settingsTab.Controls.Add(this.hostPanel);
            this.settingsTab.Location = new Point(4, 22);
            this.settingsTab.Name = StringDecoder3.DecodeString(0, 1820857451, null);
            this.settingsTab.Size = new Size(382, 342);
            this.settingsTab.TabIndex = 6;
            this.settingsTab.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(2, 1361769158, 9, 3);
            this.settingsTab.UseVisualStyleBackColor = true;
            // 
            // settingsGroup
            // 
            this.appHost.settingsGroup.Controls.Add(this.cancelButton);
            this.appHost.settingsGroup.Controls.Add(this.appHost.extraButton);
            this.appHost.settingsGroup.Controls.Add(this.okButton);
            this.appHost.settingsGroup.Controls.Add(this.appHost.settingsIcon);
            this.appHost.settingsGroup.FlatStyle = FlatStyle.Flat;
            this.appHost.settingsGroup.Location = new Point(10, 69);
            this.appHost.settingsGroup.Name = StringDecoder.DecodeString(1133280793, 3L, 5, 15L);
            this.appHost.settingsGroup.Size = new Size(360, 73);
            this.appHost.settingsGroup.TabIndex = 1;
            this.appHost.settingsGroup.TabStop = false;
            this.appHost.settingsGroup.Text = StringDecoder.DecodeString(1133280777, 10L, 8, 2L);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(254, 19);
            this.cancelButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(15, 1361769143, 9, 5);
            this.cancelButton.Size = new Size(98, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = ExtensionHelpers.ResolveText(387215968, 5, 5);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.OnOpenDownloadDialog);
            // 
            // extraButton
            // 
            this.appHost.extraButton.Location = new Point(150, 19);
            this.appHost.extraButton.Name = ExecAction.DecryptString(0, null, 531694948, 2);
            this.appHost.extraButton.Size = new Size(98, 23);
            this.appHost.extraButton.TabIndex = 2;
            this.appHost.extraButton.UseVisualStyleBackColor = true;
            this.appHost.extraButton.Visible = false;
            // 
            // okButton
            // 
            this.okButton.Location = new Point(46, 19);
            this.okButton.Name = StringDecoder3.DecodeString(4, 1820857444, null);
            this.okButton.Size = new Size(98, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(15, 1361769141, 0, 0);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Visible = false;
            // 
            // settingsIcon
            // 
            this.appHost.settingsIcon.Image = (Image)resources.GetObject(ExtensionHelpers.ResolveText(387215986, 23, 2));
            this.appHost.settingsIcon.Location = new Point(8, 20);
            this.appHost.settingsIcon.Name = ExtensionHelpers.ResolveText(387215886, 13, 3);
            this.appHost.settingsIcon.Size = new Size(32, 32);
            this.appHost.settingsIcon.TabIndex = 0;
            this.appHost.settingsIcon.TabStop = false;
            // 
            // hostPanel
            // 
            this.hostPanel.Controls.Add(this.appHost.hostCheck);
            this.hostPanel.Controls.Add(this.appHost.hostIcon);
            this.hostPanel.FlatStyle = FlatStyle.Flat;
            this.hostPanel.Location = new Point(10, 10);
            this.hostPanel.Name = ExtensionHelpers.ResolveText(387215873, 23, 1);
            this.hostPanel.Size = new Size(360, 54);
            this.hostPanel.TabIndex = 0;
            this.hostPanel.TabStop = false;
            this.hostPanel.Text = StringDecoder3.DecodeString(6, 1820857467, null);
            // 
            // hostCheck
            // 
            this.appHost.hostCheck.AutoSize = true;
            this.appHost.hostCheck.Location = new Point(46, 20);
            this.appHost.hostCheck.Name = StringCodec.ResolveString(2, 'í', 1527785061);
            this.appHost.hostCheck.Size = new Size(153, 17);
            this.appHost.hostCheck.TabIndex = 1;
            this.appHost.hostCheck.Text = StringDecoder3.DecodeString(4, 1820857423, null);
            this.appHost.hostCheck.UseVisualStyleBackColor = true;
            this.appHost.hostCheck.CheckedChanged += new EventHandler(this.HandleOkClick);
            // 
            // hostIcon
            // 
            this.appHost.hostIcon.Image = (Image)resources.GetObject(StringDecoder.DecodeString(1133281010, 15L, 3, 6L));
            this.appHost.hostIcon.Location = new Point(8, 20);
            this.appHost.hostIcon.Name = StringDecoder.DecodeString(1133281018, 2L, 6, 11L);
            this.appHost.hostIcon.Size = new Size(32, 32);
            this.appHost.hostIcon.TabIndex = 0;
            this.appHost.hostIcon.TabStop = false;
            // 
            // ConfigPanel
            // 
            this.Controls.Add(this.mainTabs);
            this.Name = ControlHelpers2.ResourceDecoder.DecodeString(3, 1336373050, 9L);
            this.Padding = new Padding(5, 5, 5, 35);
            this.Size = new Size(392, 368);
            this.mainTabs.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.appHost.folderGroup.ResumeLayout(false);
            this.appHost.folderGroup.PerformLayout();
            ((ISupportInitialize)this.appHost.folderIcon).EndInit();
            this.appHost.generalOptionsGroup.ResumeLayout(false);
            ((ISupportInitialize)this.stopIconBox).EndInit();
            this.dialogs.ResumeLayout(false);
            ((ISupportInitialize)this.appHost.modeIcon).EndInit();
            this.depthPanel.ResumeLayout(false);
            this.depthPanel.PerformLayout();
            ((ISupportInitialize)this.firstIconBox).EndInit();
            this.advancedTab.ResumeLayout(false);
            this.targetPanel.ResumeLayout(false);
            this.targetPanel.PerformLayout();
            ((ISupportInitialize)this.appHost.targetIcon).EndInit();
            this.appHost.downloadGroup.ResumeLayout(false);
            this.appHost.downloadGroup.PerformLayout();
            ((ISupportInitialize)this.appHost.downloadIcon).EndInit();
            this.extensionPanel.ResumeLayout(false);
            this.extensionPanel.PerformLayout();
            ((ISupportInitialize)this.appHost.extensionIcon).EndInit();
            this.excludePanel.ResumeLayout(false);
            ((ISupportInitialize)this.secondIconBox).EndInit();
            this.appHost.connectionTab.ResumeLayout(false);
            this.appHost.connectionGroup.ResumeLayout(false);
            this.appHost.connectionGroup.PerformLayout();
            ((ISupportInitialize)this.appHost.connectionIcon).EndInit();
            this.appHost.timeoutGroup.ResumeLayout(false);
            this.appHost.timeoutGroup.PerformLayout();
            ((ISupportInitialize)this.appHost.timeoutIcon).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            ((ISupportInitialize)this.crawlIconBox).EndInit();
            ((ISupportInitialize)this.appHost.connectionTrackBar).EndInit();
            this.appHost.priorityGroup.ResumeLayout(false);
            ((ISupportInitialize)this.thirdIconBox).EndInit();
            this.appHost.optionsTab.ResumeLayout(false);
            this.controlsPanel.ResumeLayout(false);
            ((ISupportInitialize)this.appHost.optionsIcon).EndInit();
            this.optionsPanel.ResumeLayout(false);
            this.appHost.crawlOrderGroup.ResumeLayout(false);
            this.appHost.cookiesTab.ResumeLayout(false);
            this.appHost.cookiesGroup.ResumeLayout(false);
            ((ISupportInitialize)this.appHost.cookiesIcon).EndInit();
            this.appHost.authenticationTab.ResumeLayout(false);
            this.appHost.authenticationGroup.ResumeLayout(false);
            this.appHost.authenticationGroup.PerformLayout();
            ((ISupportInitialize)this.appHost.authenticationIcon).EndInit();
            this.settingsTab.ResumeLayout(false);
            this.appHost.settingsGroup.ResumeLayout(false);
            ((ISupportInitialize)this.appHost.settingsIcon).EndInit();
            this.hostPanel.ResumeLayout(false);
            this.hostPanel.PerformLayout();
            ((ISupportInitialize)this.appHost.hostIcon).EndInit();
            this.ResumeLayout(false);
        }
    }
}

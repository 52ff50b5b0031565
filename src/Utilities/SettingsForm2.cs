/*
 * A modal WinForms options dialog that edits the application context of a ProjectHost2 window
 * across five tabs: completion behaviour, favourite URLs and file types, proxy server, a disk free
 * space limit, and a constraints panel. The constructor clones the host's context before anything
 * else, then the Load methods copy context values into the controls. On OK, the Save methods write
 * control values straight into the live context objects, in a fixed order, stopping at the first
 * section that fails validation and keeping the dialog open. Cancel puts the clone back, which
 * undoes any sections already written by a failed attempt. The checkbox handlers enable or disable
 * dependent controls, and loading calls them directly so the enabled states match the loaded
 * values.
 */
using System;
using System.Windows.Forms;
using Velrinia.Application.WebSpiderFamily.UserInterface.Model;
using Velrinia.WebSpider;
using ApplicationContext = Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext;
using FileTypeSizeInfo = Velrinia.WebSpider.DownloadConstrains.FileTypeSizeInfo;

namespace Utilities
{
	public class SettingsForm2 : Form
	{
		/// <summary>
		/// Used as the message body, with the form title as caption, when the auto-save minutes
		/// fail to parse or parse to zero.
		/// </summary>
		public readonly String ValidationCaption = ExecAction.DecryptString(6, null, 531695995, 8);
		/// <summary>
		/// Shown by SaveProxyOptions when the address check fails; PortErrorMessage is shown when
		/// Int32.Parse rejects the port text.
		/// </summary>
		public readonly String AddressErrorMessage = "Proxy IP address or domain name is not invalid. \r\nPlease input a valid proxy IP address or domain name for use.";
		public readonly String PortErrorMessage = "Proxy port idnex is not invalid. \r\nPlease input a valid proxy port index for use.";
        /// <summary>
        /// Shown by SaveMemoryOptions when the megabyte text cannot be parsed as UInt64, for
        /// example when it is empty or negative.
        /// </summary>
        public readonly String DiskSpaceErrorMessage = "Disk free space limit is not invalid. \r\nPlease input a valid Disk free space limit.";

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Host whose application context is read on load and written on save; it also receives
		/// ApplyState after a successful save.
		/// </summary>
		private ProjectHost2 applicationWindowUI;
		/// <summary>
		/// Snapshot of the context taken in the constructor; cancelButton_Click hands it back to
		/// the host, because the save methods mutate the live context section by section.
		/// </summary>
		private ApplicationContext originalContext;
		/// <summary>
		/// Created in LoadAllOptions and placed on the constraints tab; its TrySaveSafely is the
		/// last step of SaveAllOptions.
		/// </summary>
		private ConfigPanel configPanel;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private HeaderGroupBox historyGroupBox;
		private HeaderGroupBox extendGrouBox2;
		private HeaderGroupBox separatorGroupBox;
		private HeaderGroupBox extendGrouBox4;
		private HeaderGroupBox extendGrouBox5;
		private HeaderGroupBox proxyGroupBox;
		private HeaderGroupBox reservedGroupBox;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.Button clearHistoryButton;
		private System.Windows.Forms.Button settingsButton;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.CheckBox recentHistoryCheckBox;
		private System.Windows.Forms.CheckBox forceExitCheckBox;
		private System.Windows.Forms.CheckBox saveOnCompletionCheckBox;
		private System.Windows.Forms.CheckBox autoSaveCheckBox;
		private System.Windows.Forms.CheckBox autoShutdownCheckBox;
		private System.Windows.Forms.CheckBox autoExitCheckBox;
		private System.Windows.Forms.CheckBox autoRunCheckBox;
		private System.Windows.Forms.CheckBox playSoundCheckBox;
		private System.Windows.Forms.CheckBox proxyEnabledCheckBox;
		private System.Windows.Forms.ComboBox shutdownActionComboBox;
		private System.Windows.Forms.ComboBox openActionComboBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label fileTypesLabel;
		private System.Windows.Forms.Label authenticationLabel;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.Label userNameLabel;
		private System.Windows.Forms.Label colonLabel;
		private System.Windows.Forms.Label freeDiskSpaceLimitLabel;
		private System.Windows.Forms.TextBox autoSaveMinutesTextBox;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox proxyPasswordTextBox;
		private System.Windows.Forms.TextBox proxyUserNameTextBox;
		private System.Windows.Forms.TextBox proxyPortTextBox;
		private System.Windows.Forms.TextBox proxyAddressTextBox;
		private System.Windows.Forms.TextBox free_disk_space_limit_text;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;

		public SettingsForm2(ProjectHost2 applicationWindowUI)
		{
			this.applicationWindowUI = applicationWindowUI;
			// The clone must be taken before LoadAllOptions or any save runs, so it reflects the
			// context exactly as it was when the dialog opened.
			this.originalContext = (ApplicationContext)applicationWindowUI.GetApplicationContext().Clone();
			// Controls must exist before LoadAllOptions writes values into them.
			InitializeComponent();
			// Raises the typing limit of the multiline favourites box to the largest int.
			this.textBox2.MaxLength = Int32.MaxValue;
			this.Text = applicationWindowUI.GetProjectName() + ConfigHolder.TypeLookup.h(5, typeof(tS), null, 2095204962);
			this.LoadAllOptions(applicationWindowUI);
			// Key-press filters on the three numeric boxes; the save methods still parse each
			// value and report failures, so the filters are not the only check.
			NumericInputFilter.AttachKeyPressFilter(this.autoSaveMinutesTextBox);
			NumericInputFilter.AttachKeyPressFilter(this.free_disk_space_limit_text);
			NumericInputFilter.AttachKeyPressFilter(this.proxyPortTextBox);
			ControlStyler2.ApplyThemeToCollection(this.Controls);
		}

		public void SelectGeneralPage()
		{
			this.tabControl1.SelectedTab = tabPage2;
		}

		public void SelectNetworkPage()
		{
			this.tabControl1.SelectedTab = tabPage4;
		}

		public void SelectStoragePage()
		{
			this.tabControl1.SelectedTab = tabPage3;
		}

		public void LoadGeneralOptions(ProjectHost2 applicationWindowUI)
		{
			System.ICloneable generalOptions = applicationWindowUI.GetApplicationContext().generalOptions;
			this.autoRunCheckBox.Checked = ((GeneralOptions)generalOptions).autoRunOpenedProject;
			this.autoExitCheckBox.Checked = ((GeneralOptions)generalOptions).autoExitProgramOnCompletion;
			this.autoShutdownCheckBox.Checked = ((GeneralOptions)generalOptions).autoShutdownSystemOnCompletion;
			this.autoSaveCheckBox.Checked = ((GeneralOptions)generalOptions).autoSaveProject;
			// Minutes are shown as a plain number; SaveGeneralOptions parses them back with
			// UInt32.Parse.
			this.autoSaveMinutesTextBox.Text = ((GeneralOptions)generalOptions).autoSaveProjectMinutes.ToString();
			// Set explicitly because the CheckedChanged handler only fires when Checked actually
			// changes value.
			this.autoSaveMinutesTextBox.Enabled = ((GeneralOptions)generalOptions).autoSaveProject;
			this.playSoundCheckBox.Checked = ((GeneralOptions)generalOptions).autoNotificationSettings.playSoundAfterDownloadingComplete;
            this.recentHistoryCheckBox.Checked = ((GeneralOptions)generalOptions).recentProjectHistoryEnabled;
			// The combo index is the enum's byte value, and SaveGeneralOptions casts the index
			// back the same way; the box has five items, so stored values 0 to 4 map to a row.
			this.openActionComboBox.SelectedIndex = (byte)((GeneralOptions)generalOptions).autoActionOptionOnProjectOpened;
			
			this.saveOnCompletionCheckBox.Checked = ((GeneralOptions)generalOptions).autoSaveOnProjectCompletion;
			// Same index-to-enum mapping as the open-action box, over its six items, so values 0
			// to 5.
			this.shutdownActionComboBox.SelectedIndex = (byte)((GeneralOptions)generalOptions).autoShutdownActionOptionOnProjectCompletion;
			this.forceExitCheckBox.Checked = ((GeneralOptions)generalOptions).autoForceProcessToExitOnShutdownComputer;

			// CheckedChanged does not fire when a loaded value equals the control's current state,
			// so the handlers are run by hand; they ignore their arguments, which is why null is
			// passed.
			this.autoRunCheckBox_CheckedChanged(null, null);
			this.autoShutdownCheckBox_CheckedChanged(null, null);
			this.playSoundCheckBox_CheckedChanged(null, null);
		}

		/// <summary>
		/// Appends one row per entry without clearing the list; callers that need a fresh list
		/// clear it first, as resetButton_Click does.
		/// </summary>
		protected void LoadFileTypes(FileTypeSizeInfo[] myFavoriteFileTypes)
		{
			// Null and empty arrays both leave the list as it is.
			if (myFavoriteFileTypes == null)
			{
				return;
			}
			else if (myFavoriteFileTypes.Length < 1)
			{
				return;
			}

			// BeginUpdate and EndUpdate batch the additions into one redraw.
			this.listView1.BeginUpdate();
			for (Int32 i = 0; i < myFavoriteFileTypes.Length; i++)
			{
				FileTypeSizeInfo myFavoriteFileType = myFavoriteFileTypes[i];
				// Columns are category, joined extensions, and the formatted lower and upper size
				// bounds; SaveFileTypes reverses this with SplitWords and ParseSizeRange.
				this.listView1.Items.Add(new ListViewItem(new string[] { myFavoriteFileType.category.ToString(), FileTypesPanel.JoinExtensions(myFavoriteFileType.extensions) , FileTypesPanel.FormatFrom(myFavoriteFileType.sizeRange), FileTypesPanel.FormatTo(myFavoriteFileType.sizeRange) }));
			}

			this.listView1.EndUpdate();
		}

		public void LoadFavorites(ProjectHost2 applicationWindowUI)
		{
			System.ICloneable myFavoritesOptions = applicationWindowUI.GetApplicationContext().myFavoritesOptions;
            // With no stored URLs, the box keeps the URL text set in InitializeComponent.
            if (((MyFavoritesOptions)myFavoritesOptions).myFavoriteURLs != null)
			{
				this.textBox2.Lines = ((MyFavoritesOptions)myFavoritesOptions).myFavoriteURLs;
			}

			// File types are loaded even when there are no URLs.
			this.LoadFileTypes(((MyFavoritesOptions)myFavoritesOptions).myFavoriteFileTypes);
		}

		public void LoadProxyOptions(ProjectHost2 applicationWindowUI)
		{
			System.ICloneable proxyServerOptions = applicationWindowUI.GetApplicationContext().proxyServerOptions;
			this.proxyEnabledCheckBox.Checked = ((ProxyServerOptions)proxyServerOptions).proxyServerEnabled;
			// The stored address and port are loaded whenever an address is stored, so enabling a
			// disabled proxy keeps them; until then the text boxes keep their designer defaults.
			// When the proxy is disabled, the early return skips loading the credentials.
			if (((ProxyServerOptions)proxyServerOptions).address != null)
			{
				this.proxyAddressTextBox.Text = ((ProxyServerOptions)proxyServerOptions).address;
				this.proxyPortTextBox.Text = ((ProxyServerOptions)proxyServerOptions).port.ToString();
			}
			if (!((ProxyServerOptions)proxyServerOptions).proxyServerEnabled)
			{
				this.proxyAddressTextBox.Enabled = false;
				this.proxyPortTextBox.Enabled = false;
				this.proxyUserNameTextBox.Enabled = false;
				this.proxyPasswordTextBox.Enabled = false;
				return;
			}

			if (((ProxyServerOptions)proxyServerOptions).authentication != null)
			{
				this.proxyUserNameTextBox.Text = ((ProxyServerOptions)proxyServerOptions).authentication.GetName();
				this.proxyPasswordTextBox.Text = ((ProxyServerOptions)proxyServerOptions).authentication.GetPassword();
			}
		}

		public void LoadMemoryOptions(ProjectHost2 applicationWindowUI)
		{
            System.ICloneable memoryOptions = applicationWindowUI.GetApplicationContext().memoryOptions;

            // Stored in bytes, shown in mebibytes; SaveMemoryOptions multiplies the typed number
            // by 1024 × 1024, so 500 becomes 524,288,000 bytes.
            this.free_disk_space_limit_text.Text = (((MemoryOptions)memoryOptions).freeDiskSpaceLimitBytes / (1024 * 1024)).ToString();
		}

		public void LoadAllOptions(ProjectHost2 applicationWindowUI)
		{
			this.LoadGeneralOptions(applicationWindowUI);
			this.LoadFavorites(applicationWindowUI);
			this.LoadProxyOptions(applicationWindowUI);
			this.LoadMemoryOptions(applicationWindowUI);

			// The panel gets the host's current context and sits at y = 46, just below the tab's
			// icon and label, which span y = 10 to 38.
			this.configPanel = new ConfigPanel(applicationWindowUI, applicationWindowUI.GetApplicationContext());
			this.configPanel.Location = new System.Drawing.Point(10, 46);
			this.tabPage5.Controls.Add(this.configPanel);
		}

		/// <summary>
		/// Builds every control, nests them in group boxes and five tab pages, sets texts and sizes
		/// and wires the event handlers; layout is suspended while building and resumed at the end.
		/// The order of the items in each combo box defines the enum values that the load and save
		/// methods map to indexes.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SettingsForm2));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.historyGroupBox = new HeaderGroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.clearHistoryButton = new System.Windows.Forms.Button();
			this.recentHistoryCheckBox = new System.Windows.Forms.CheckBox();
			this.extendGrouBox2 = new HeaderGroupBox();
			this.forceExitCheckBox = new System.Windows.Forms.CheckBox();
			this.shutdownActionComboBox = new System.Windows.Forms.ComboBox();
			this.separatorGroupBox = new HeaderGroupBox();
			this.saveOnCompletionCheckBox = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.openActionComboBox = new System.Windows.Forms.ComboBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.autoSaveMinutesTextBox = new System.Windows.Forms.TextBox();
			this.autoSaveCheckBox = new System.Windows.Forms.CheckBox();
			this.autoShutdownCheckBox = new System.Windows.Forms.CheckBox();
			this.autoExitCheckBox = new System.Windows.Forms.CheckBox();
			this.autoRunCheckBox = new System.Windows.Forms.CheckBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.extendGrouBox4 = new HeaderGroupBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.resetButton = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.fileTypesLabel = new System.Windows.Forms.Label();
			this.extendGrouBox5 = new HeaderGroupBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.proxyGroupBox = new HeaderGroupBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.proxyPasswordTextBox = new System.Windows.Forms.TextBox();
			this.proxyUserNameTextBox = new System.Windows.Forms.TextBox();
			this.proxyPortTextBox = new System.Windows.Forms.TextBox();
			this.proxyAddressTextBox = new System.Windows.Forms.TextBox();
			this.authenticationLabel = new System.Windows.Forms.Label();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.userNameLabel = new System.Windows.Forms.Label();
			this.colonLabel = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.proxyEnabledCheckBox = new System.Windows.Forms.CheckBox();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.reservedGroupBox = new HeaderGroupBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.label9 = new System.Windows.Forms.Label();
			this.free_disk_space_limit_text = new System.Windows.Forms.TextBox();
			this.freeDiskSpaceLimitLabel = new System.Windows.Forms.Label();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.label12 = new System.Windows.Forms.Label();
			this.saveButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.playSoundCheckBox = new System.Windows.Forms.CheckBox();
			this.settingsButton = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.historyGroupBox.SuspendLayout();
			this.extendGrouBox2.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.extendGrouBox4.SuspendLayout();
			this.extendGrouBox5.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.proxyGroupBox.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.reservedGroupBox.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Location = new System.Drawing.Point(10, 10);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(414, 450);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.historyGroupBox);
			this.tabPage1.Controls.Add(this.extendGrouBox2);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(406, 424);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "General Options";
			this.tabPage1.ToolTipText = "Configure General Options";
			// 
			// historyGroupBox
			// 
			this.historyGroupBox.Controls.Add(this.pictureBox1);
			this.historyGroupBox.Controls.Add(this.clearHistoryButton);
			this.historyGroupBox.Controls.Add(this.recentHistoryCheckBox);
			this.historyGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.historyGroupBox.Location = new System.Drawing.Point(10, 284);
			this.historyGroupBox.Name = "historyGroupBox";
			this.historyGroupBox.Size = new System.Drawing.Size(382, 62);
			this.historyGroupBox.TabIndex = 1;
			this.historyGroupBox.TabStop = false;
			this.historyGroupBox.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 3, 7L, 296619612);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = (System.Drawing.Image)(System.Drawing.Bitmap)resources.GetObject("img021.ico");
			this.pictureBox1.Location = new System.Drawing.Point(8, 20);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
			// 
			// clearHistoryButton
			// 
			this.clearHistoryButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.clearHistoryButton.Location = new System.Drawing.Point(242, 20);
			this.clearHistoryButton.Name = "clearHistoryButton";
			this.clearHistoryButton.Size = new System.Drawing.Size(128, 23);
			this.clearHistoryButton.TabIndex = 1;
			this.clearHistoryButton.Text = ExtensionHelpers.k(387218867, 0, 8);
			this.clearHistoryButton.Click += new System.EventHandler(this.clearHistoryButton_Click);
			// 
			// recentHistoryCheckBox
			// 
			this.recentHistoryCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.recentHistoryCheckBox.Location = new System.Drawing.Point(48, 20);
			this.recentHistoryCheckBox.Name = "i6";
			this.recentHistoryCheckBox.Size = new System.Drawing.Size(192, 24);
			this.recentHistoryCheckBox.TabIndex = 0;
			this.recentHistoryCheckBox.Text = "Record opened project list to recent project history list.";
			// 
			// extendGrouBox2
			// 
			this.extendGrouBox2.Controls.Add(this.settingsButton);
			this.extendGrouBox2.Controls.Add(this.playSoundCheckBox);
			this.extendGrouBox2.Controls.Add(this.forceExitCheckBox);
			this.extendGrouBox2.Controls.Add(this.shutdownActionComboBox);
			this.extendGrouBox2.Controls.Add(this.separatorGroupBox);
			this.extendGrouBox2.Controls.Add(this.saveOnCompletionCheckBox);
			this.extendGrouBox2.Controls.Add(this.label8);
			this.extendGrouBox2.Controls.Add(this.openActionComboBox);
			this.extendGrouBox2.Controls.Add(this.pictureBox5);
			this.extendGrouBox2.Controls.Add(this.label5);
			this.extendGrouBox2.Controls.Add(this.autoSaveMinutesTextBox);
			this.extendGrouBox2.Controls.Add(this.autoSaveCheckBox);
			this.extendGrouBox2.Controls.Add(this.autoShutdownCheckBox);
			this.extendGrouBox2.Controls.Add(this.autoExitCheckBox);
			this.extendGrouBox2.Controls.Add(this.autoRunCheckBox);
			this.extendGrouBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.extendGrouBox2.Location = new System.Drawing.Point(10, 10);
			this.extendGrouBox2.Name = "extendGrouBox2";
			this.extendGrouBox2.Size = new System.Drawing.Size(382, 264);
			this.extendGrouBox2.TabIndex = 0;
			this.extendGrouBox2.TabStop = false;
			this.extendGrouBox2.Text = "Web Project Download Completed";
			// 
			// forceExitCheckBox
			// 
            this.forceExitCheckBox.Location = new System.Drawing.Point(68, 199);
			this.forceExitCheckBox.Name = "h7";
			this.forceExitCheckBox.Size = new System.Drawing.Size(300, 24);
            this.forceExitCheckBox.TabIndex = 12;
			this.forceExitCheckBox.Text = "Force the mspider.exe process to exit.";
			// 
			// shutdownActionComboBox
			// 
			this.shutdownActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.shutdownActionComboBox.Items.AddRange(new object[] {
				"Log Off PC",
				"Hibernate PC",
				"Sleep PC",
				"Shutdown PC",
				"Restart PC",
				ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 10, 5L, 296619720)});
			this.shutdownActionComboBox.Location = new System.Drawing.Point(272, 175);
			this.shutdownActionComboBox.Name = "comboBox1";
			this.shutdownActionComboBox.Size = new System.Drawing.Size(97, 21);
			this.shutdownActionComboBox.TabIndex = 11;
			// 
			// separatorGroupBox
			// 
			this.separatorGroupBox.Location = new System.Drawing.Point(48, 86);
			this.separatorGroupBox.Name = "extendGrouBox4";
			this.separatorGroupBox.Size = new System.Drawing.Size(320, 3);
			this.separatorGroupBox.TabIndex = 6;
			this.separatorGroupBox.TabStop = false;
			// 
			// saveOnCompletionCheckBox
			// 
			this.saveOnCompletionCheckBox.Location = new System.Drawing.Point(48, 119);
			this.saveOnCompletionCheckBox.Name = "pR";
			this.saveOnCompletionCheckBox.Size = new System.Drawing.Size(320, 24);
			this.saveOnCompletionCheckBox.TabIndex = 8;
			this.saveOnCompletionCheckBox.Text = "Save web project file automatically.";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(48, 96);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(312, 23);
			this.label8.TabIndex = 7;
			this.label8.Text = "Shutdown PC action when project is completed:";
			// 
			// openActionComboBox
			// 
			this.openActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.openActionComboBox.Items.AddRange(new object[] {
				ExecAction.DecryptString(4, null, 531695739, 8),
				ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 8, 10L, 296619723),
				ExecAction.DecryptString(6, null, 531695735, 2),
				ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(5, 1361769648, 13, 7),
				ExecAction.DecryptString(0, null, 531695716, 3)});
			this.openActionComboBox.Location = new System.Drawing.Point(272, 22);
			this.openActionComboBox.Name = "openActionComboBox";
			this.openActionComboBox.Size = new System.Drawing.Size(97, 21);
			this.openActionComboBox.TabIndex = 2;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = (System.Drawing.Image)(System.Drawing.Bitmap)resources.GetObject("img034.ico");
			this.pictureBox5.Location = new System.Drawing.Point(8, 20);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(24, 28);
            this.pictureBox5.TabIndex = 7;
            this.pictureBox5.TabStop = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(328, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(50, 24);
			this.label5.TabIndex = 5;
			this.label5.Text = "Minutes.";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// autoSaveMinutesTextBox
			// 
			this.autoSaveMinutesTextBox.Location = new System.Drawing.Point(272, 48);
			this.autoSaveMinutesTextBox.Name = "textBox1";
			this.autoSaveMinutesTextBox.Size = new System.Drawing.Size(48, 20);
			this.autoSaveMinutesTextBox.TabIndex = 4;
			this.autoSaveMinutesTextBox.Text = "0";
			// 
			// autoSaveCheckBox
			// 
			this.autoSaveCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.autoSaveCheckBox.Location = new System.Drawing.Point(48, 48);
			this.autoSaveCheckBox.Name = "checkBox2";
			this.autoSaveCheckBox.Size = new System.Drawing.Size(184, 24);
			this.autoSaveCheckBox.TabIndex = 3;
			this.autoSaveCheckBox.Text = "Save web project file automatically.";
			this.autoSaveCheckBox.CheckedChanged += new System.EventHandler(this.autoSaveCheckBox_CheckedChanged);
			// 
			// autoShutdownCheckBox
			// 
			this.autoShutdownCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.autoShutdownCheckBox.Location = new System.Drawing.Point(48, 175);
			this.autoShutdownCheckBox.Name = "p0";
			this.autoShutdownCheckBox.Size = new System.Drawing.Size(176, 24);
			this.autoShutdownCheckBox.TabIndex = 10;
			this.autoShutdownCheckBox.Text = "Auto shutdown PC when done.";
            this.autoShutdownCheckBox.CheckedChanged += new System.EventHandler(this.autoShutdownCheckBox_CheckedChanged);
			// 
			// autoExitCheckBox
			// 
			this.autoExitCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.autoExitCheckBox.Location = new System.Drawing.Point(48, 147);
			this.autoExitCheckBox.Name = "ct";
			this.autoExitCheckBox.Size = new System.Drawing.Size(328, 24);
			this.autoExitCheckBox.TabIndex = 9;
			this.autoExitCheckBox.Text = "Auto exit mspider when project is completed.";
            // 
            // autoRunCheckBox
            // 
            this.autoRunCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.autoRunCheckBox.Location = new System.Drawing.Point(48, 20);
            this.autoRunCheckBox.Name = "checkBox3";
            this.autoRunCheckBox.Size = new System.Drawing.Size(224, 24);
			this.autoRunCheckBox.TabIndex = 1;
			this.autoRunCheckBox.Text = "Run opened web project automatically.";
			this.autoRunCheckBox.CheckedChanged += new System.EventHandler(this.autoRunCheckBox_CheckedChanged);
			// 
			// playSoundCheckBox
			// 
			this.playSoundCheckBox.Location = new System.Drawing.Point(48, 227);
			this.playSoundCheckBox.Name = "checkBox5";
			this.playSoundCheckBox.Size = new System.Drawing.Size(208, 24);
			this.playSoundCheckBox.TabIndex = 13;
			this.playSoundCheckBox.Text = "Play sound after project done.";
			this.playSoundCheckBox.CheckedChanged += new System.EventHandler(this.playSoundCheckBox_CheckedChanged);
			// 
			// settingsButton
			// 
			this.settingsButton.Location = new System.Drawing.Point(272, 227);
			this.settingsButton.Name = "settingsButton";
			this.settingsButton.Size = new System.Drawing.Size(97, 23);
			this.settingsButton.TabIndex = 14;
			this.settingsButton.Text = ConfigHolder.TypeLookup.h(2, typeof(ScreenRegion), null, 2095205155);
			this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.extendGrouBox4);
			this.tabPage2.Controls.Add(this.extendGrouBox5);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(406, 424);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "My Favorites";
			this.tabPage2.ToolTipText = "Configure My Favorites Options";
			// 
			// extendGrouBox4
			// 
			this.extendGrouBox4.Controls.Add(this.pictureBox2);
			this.extendGrouBox4.Controls.Add(this.resetButton);
			this.extendGrouBox4.Controls.Add(this.button1);
			this.extendGrouBox4.Controls.Add(this.button2);
			this.extendGrouBox4.Controls.Add(this.button3);
			this.extendGrouBox4.Controls.Add(this.listView1);
			this.extendGrouBox4.Controls.Add(this.fileTypesLabel);
			this.extendGrouBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.extendGrouBox4.Location = new System.Drawing.Point(10, 194);
			this.extendGrouBox4.Name = "extendGrouBox4";
			this.extendGrouBox4.Size = new System.Drawing.Size(382, 222);
			this.extendGrouBox4.TabIndex = 1;
			this.extendGrouBox4.TabStop = false;
			this.extendGrouBox4.Text = "File types";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = (System.Drawing.Image)(System.Drawing.Bitmap)resources.GetObject("img033.ico");
			this.pictureBox2.Location = new System.Drawing.Point(8, 20);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 44);
			this.pictureBox2.TabIndex = 9;
			this.pictureBox2.TabStop = false;
			// 
			// resetButton
			// 
			this.resetButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.resetButton.Location = new System.Drawing.Point(296, 192);
			this.resetButton.Name = "resetButton";
			this.resetButton.TabIndex = 8;
			this.resetButton.Text = ExtensionHelpers.k(387218476, 0, 1);
			this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(208, 192);
			this.button1.Name = "button1";
			this.button1.TabIndex = 7;
			this.button1.Text = "Remove";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button2.Location = new System.Drawing.Point(128, 192);
			this.button2.Name = "button2";
			this.button2.TabIndex = 6;
			this.button2.Text = "Edit";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button3.Location = new System.Drawing.Point(48, 192);
			this.button3.Name = "button3";
			this.button3.TabIndex = 5;
			this.button3.Text = "Add New";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						columnHeader1,
																						columnHeader2,
																						columnHeader3,
																						columnHeader4});
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(48, 48);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "fileTypeList";
			this.listView1.Size = new System.Drawing.Size(326, 136);
			this.listView1.TabIndex = 4;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Category";
			this.columnHeader1.Width = 55;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "File types";
			this.columnHeader2.Width = 147;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Minimum";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Maximum";
			// 
			// fileTypesLabel
			// 
			this.fileTypesLabel.Location = new System.Drawing.Point(48, 20);
			this.fileTypesLabel.Name = "Jo";
			this.fileTypesLabel.Size = new System.Drawing.Size(328, 28);
			this.fileTypesLabel.TabIndex = 0;
			this.fileTypesLabel.Text = "Mspider can auto recognize files of specified file types which\r\nare your favorites" +
	"";
			// 
			// extendGrouBox5
			// 
			this.extendGrouBox5.Controls.Add(this.pictureBox4);
			this.extendGrouBox5.Controls.Add(this.textBox2);
			this.extendGrouBox5.Controls.Add(this.label3);
			this.extendGrouBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.extendGrouBox5.Location = new System.Drawing.Point(10, 10);
			this.extendGrouBox5.Name = "extendGrouBox5";
			this.extendGrouBox5.Size = new System.Drawing.Size(382, 174);
			this.extendGrouBox5.TabIndex = 0;
			this.extendGrouBox5.TabStop = false;
			this.extendGrouBox5.Text = "My Favorites URL";
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = (System.Drawing.Image)(System.Drawing.Bitmap)resources.GetObject("img030.ico");
			this.pictureBox4.Location = new System.Drawing.Point(8, 20);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(32, 44);
			this.pictureBox4.TabIndex = 2;
			this.pictureBox4.TabStop = false;
			// 
			// textBox2
			// 
			this.textBox2.AcceptsReturn = true;
			this.textBox2.Location = new System.Drawing.Point(48, 48);
			this.textBox2.Multiline = true;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(328, 120);
			this.textBox2.TabIndex = 1;
			this.textBox2.Text = "http://favorites.example/";
			this.textBox2.WordWrap = false;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(48, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(328, 28);
			this.label3.TabIndex = 0;
			this.label3.Text = "Opener opens editor surface to edit URL related your others favorites\r\nweb site.\r" +
	"\n";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.proxyGroupBox);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(406, 424);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Proxy Server";
			this.tabPage3.ToolTipText = "Configure Proxy Server Options";
			// 
			// proxyGroupBox
			// 
			this.proxyGroupBox.Controls.Add(this.pictureBox3);
			this.proxyGroupBox.Controls.Add(this.proxyPasswordTextBox);
			this.proxyGroupBox.Controls.Add(this.proxyUserNameTextBox);
			this.proxyGroupBox.Controls.Add(this.proxyPortTextBox);
			this.proxyGroupBox.Controls.Add(this.proxyAddressTextBox);
			this.proxyGroupBox.Controls.Add(this.authenticationLabel);
			this.proxyGroupBox.Controls.Add(this.passwordLabel);
			this.proxyGroupBox.Controls.Add(this.userNameLabel);
			this.proxyGroupBox.Controls.Add(this.colonLabel);
			this.proxyGroupBox.Controls.Add(this.label7);
			this.proxyGroupBox.Controls.Add(this.label6);
			this.proxyGroupBox.Controls.Add(this.proxyEnabledCheckBox);
			this.proxyGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.proxyGroupBox.Location = new System.Drawing.Point(10, 10);
			this.proxyGroupBox.Name = "extendGrouBox1";
			this.proxyGroupBox.Size = new System.Drawing.Size(382, 190);
			this.proxyGroupBox.TabIndex = 0;
			this.proxyGroupBox.TabStop = false;
			this.proxyGroupBox.Text = "Proxy Server Options";
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = (System.Drawing.Image)(System.Drawing.Bitmap)resources.GetObject("img036.ico");
			this.pictureBox3.Location = new System.Drawing.Point(8, 20);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(32, 32);
			this.pictureBox3.TabIndex = 11;
			this.pictureBox3.TabStop = false;
			// 
			// proxyPasswordTextBox
			// 
			this.proxyPasswordTextBox.Location = new System.Drawing.Point(224, 152);
			this.proxyPasswordTextBox.Name = "textBox4";
			this.proxyPasswordTextBox.PasswordChar = '*';
			this.proxyPasswordTextBox.Size = new System.Drawing.Size(136, 20);
			this.proxyPasswordTextBox.TabIndex = 10;
			this.proxyPasswordTextBox.Text = StringCodec.ResolveString(0, 'k', 1527787341);
			// 
			// proxyUserNameTextBox
			// 
			this.proxyUserNameTextBox.Location = new System.Drawing.Point(48, 152);
			this.proxyUserNameTextBox.Name = "textBox3";
			this.proxyUserNameTextBox.Size = new System.Drawing.Size(136, 20);
			this.proxyUserNameTextBox.TabIndex = 9;
			this.proxyUserNameTextBox.Text = StringCodec.ResolveString(7, 'L', 1527787338);
			// 
			// proxyPortTextBox
			// 
			this.proxyPortTextBox.Location = new System.Drawing.Point(304, 72);
			this.proxyPortTextBox.Name = "textBox2";
			this.proxyPortTextBox.Size = new System.Drawing.Size(48, 20);
			this.proxyPortTextBox.TabIndex = 8;
			this.proxyPortTextBox.Text = "21";
			// 
			// proxyAddressTextBox
			// 
			this.proxyAddressTextBox.Location = new System.Drawing.Point(48, 72);
			this.proxyAddressTextBox.Name = "textBox1";
			this.proxyAddressTextBox.Size = new System.Drawing.Size(232, 20);
			this.proxyAddressTextBox.TabIndex = 7;
			this.proxyAddressTextBox.Text = "127.0.0.1";
			// 
			// authenticationLabel
			// 
			this.authenticationLabel.Location = new System.Drawing.Point(48, 112);
			this.authenticationLabel.Name = "label11";
			this.authenticationLabel.Size = new System.Drawing.Size(144, 16);
			this.authenticationLabel.TabIndex = 6;
			this.authenticationLabel.Text = "Proxy server authentication";
			// 
			// passwordLabel
			// 
			this.passwordLabel.Location = new System.Drawing.Point(224, 136);
			this.passwordLabel.Name = "label10";
			this.passwordLabel.Size = new System.Drawing.Size(56, 16);
			this.passwordLabel.TabIndex = 5;
			this.passwordLabel.Text = "Password:";
			// 
			// userNameLabel
			// 
			this.userNameLabel.Location = new System.Drawing.Point(48, 136);
			this.userNameLabel.Name = "label9";
			this.userNameLabel.Size = new System.Drawing.Size(64, 16);
			this.userNameLabel.TabIndex = 4;
			this.userNameLabel.Text = "User Name:";
			// 
			// colonLabel
			// 
			this.colonLabel.Location = new System.Drawing.Point(288, 72);
			this.colonLabel.Name = "colonLabel";
			this.colonLabel.Size = new System.Drawing.Size(8, 23);
			this.colonLabel.TabIndex = 3;
			this.colonLabel.Text = StringDecoder.DecodeString(1133278720, 11L, 0, 11L);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(304, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 16);
			this.label7.TabIndex = 2;
			this.label7.Text = "Port:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(48, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 1;
			this.label6.Text = "Address:";
			// 
			// proxyEnabledCheckBox
			// 
			this.proxyEnabledCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.proxyEnabledCheckBox.Location = new System.Drawing.Point(48, 20);
			this.proxyEnabledCheckBox.Name = "checkBox1";
			this.proxyEnabledCheckBox.Size = new System.Drawing.Size(240, 24);
			this.proxyEnabledCheckBox.TabIndex = 0;
			this.proxyEnabledCheckBox.Text = "Proxy server enable.";
			this.proxyEnabledCheckBox.CheckedChanged += new System.EventHandler(this.proxyEnabledCheckBox_CheckedChanged);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.reservedGroupBox);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(406, 424);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Others";
			this.tabPage4.ToolTipText = "Configure Other Options";
			// 
			// reservedGroupBox
			// 
			this.reservedGroupBox.Controls.Add(this.pictureBox6);
			this.reservedGroupBox.Controls.Add(this.label9);
			this.reservedGroupBox.Controls.Add(this.free_disk_space_limit_text);
			this.reservedGroupBox.Controls.Add(this.freeDiskSpaceLimitLabel);
			this.reservedGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.reservedGroupBox.Location = new System.Drawing.Point(10, 10);
			this.reservedGroupBox.Name = "extendGrouBox6";
			this.reservedGroupBox.Size = new System.Drawing.Size(382, 70);
			this.reservedGroupBox.TabIndex = 0;
			this.reservedGroupBox.TabStop = false;
			this.reservedGroupBox.Text = "Reserved";
			// 
			// pictureBox6
			// 
			this.pictureBox6.Image = (System.Drawing.Image)(System.Drawing.Bitmap)resources.GetObject("img023.ico");
			this.pictureBox6.Location = new System.Drawing.Point(8, 20);
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.Size = new System.Drawing.Size(32, 20);
			this.pictureBox6.TabIndex = 3;
			this.pictureBox6.TabStop = false;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(288, 33);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 16);
			this.label9.TabIndex = 2;
			this.label9.Text = "Mega Bytes.";
			// 
			// free_disk_space_limit_text
			// 
			this.free_disk_space_limit_text.Location = new System.Drawing.Point(248, 32);
			this.free_disk_space_limit_text.Name = "free_disk_space_limit_text";
			this.free_disk_space_limit_text.Size = new System.Drawing.Size(40, 20);
			this.free_disk_space_limit_text.TabIndex = 1;
			this.free_disk_space_limit_text.Text = "0";
			// 
			// freeDiskSpaceLimitLabel
			// 
			this.freeDiskSpaceLimitLabel.Location = new System.Drawing.Point(48, 20);
			this.freeDiskSpaceLimitLabel.Name = "freeDiskSpaceLimitLabel";
			this.freeDiskSpaceLimitLabel.Size = new System.Drawing.Size(200, 28);
			this.freeDiskSpaceLimitLabel.TabIndex = 0;
			this.freeDiskSpaceLimitLabel.Text = "Stop downloading and start cleaning the disk when the disk free space is less tha" +
    "n";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.pictureBox7);
			this.tabPage5.Controls.Add(this.label12);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(406, 424);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Constraints";
			this.tabPage5.ToolTipText = "Configure Reserved Options";
			// 
			// pictureBox7
			// 
			this.pictureBox7.Image = (System.Drawing.Image)(System.Drawing.Bitmap)resources.GetObject("img020.ico");
			this.pictureBox7.Location = new System.Drawing.Point(8, 10);
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.Size = new System.Drawing.Size(32, 32);
			this.pictureBox7.TabIndex = 1;
			this.pictureBox7.TabStop = false;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(48, 10);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(344, 28);
			this.label12.TabIndex = 0;
			this.label12.Text = "If the above are satisfied to mspider when puts in downloading visit web \r\nhtml pa" +
	"ge that of memory very big situation";
			// 
			// saveButton
			// 
			this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.saveButton.Location = new System.Drawing.Point(265, 468);
			this.saveButton.Name = "saveButton";
			this.saveButton.TabIndex = 1;
			this.saveButton.Text = "OK";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(350, 468);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// SettingsForm2
			// 
			AcceptButton = this.saveButton;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			CancelButton = this.cancelButton;
			ClientSize = new System.Drawing.Size(434, 499);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  cancelButton,
																		  saveButton,
																		  tabControl1});
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "OptionsGUI";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			tabControl1.ResumeLayout(false);
			tabPage1.ResumeLayout(false);
			historyGroupBox.ResumeLayout(false);
			extendGrouBox2.ResumeLayout(false);
			tabPage2.ResumeLayout(false);
			extendGrouBox4.ResumeLayout(false);
			extendGrouBox5.ResumeLayout(false);
			tabPage3.ResumeLayout(false);
			proxyGroupBox.ResumeLayout(false);
			tabPage4.ResumeLayout(false);
			reservedGroupBox.ResumeLayout(false);
			tabPage5.ResumeLayout(false);
			ResumeLayout(false);
		}

		private void button3_Click(object obj1, EventArgs obj2)
		{
			// Opens the shared file-type editor in add mode: false and four null fields, as
			// opposed to button2_Click's edit mode with the selected row's texts.
			FileTypesPanel.EditFileTypeItem(this.listView1, false, null, null, null, null);
		}

		private void proxyEnabledCheckBox_CheckedChanged(object obj1, EventArgs obj2)
		{
			// One flag drives all four proxy input boxes, matching the disabled state
			// LoadProxyOptions sets for a disabled proxy.
			Boolean enabled = this.proxyEnabledCheckBox.Checked;
			this.proxyAddressTextBox.Enabled = enabled;
			this.proxyPortTextBox.Enabled = enabled;
			this.proxyUserNameTextBox.Enabled = enabled;
			this.proxyPasswordTextBox.Enabled = enabled;
		}

		private void button2_Click(object obj1, EventArgs obj2)
		{
			// MultiSelect is off, so at most one row is selected; with none, the editor is not
			// opened.
			switch (this.listView1.SelectedItems.Count)
			{
				case (0):
					return;
			}

			ListViewItem listViewItem = this.listView1.SelectedItems[0];
			String category = listViewItem.Text;
			// Sub-items 1 to 3 are the extensions, minimum and maximum columns written by
			// LoadFileTypes.
			String text = listViewItem.SubItems[1].Text;
			String text2 = listViewItem.SubItems[2].Text;
			String text3 = listViewItem.SubItems[3].Text;
			FileTypesPanel.EditFileTypeItem(this.listView1, true, category, text, text2, text3);
		}

		private void button1_Click(object obj1, EventArgs obj2)
		{
			// Only removes rows from the list; the stored options change when SaveFileTypes runs
			// on OK.
			foreach (ListViewItem listViewItem in this.listView1.SelectedItems)
			{
				this.listView1.Items.Remove(listViewItem);
			}
		}

		private void resetButton_Click(object obj1, EventArgs obj2)
		{
			// Cleared first because LoadFileTypes appends rather than replaces.
			this.listView1.Items.Clear();
			this.LoadFileTypes(MyFavoritesOptions.BuildDefaultFileTypes());
		}

		private void clearHistoryButton_Click(object obj1, EventArgs obj2)
		{
			// Acts on the live context at once, not when OK is pressed.
			this.applicationWindowUI.GetApplicationContext().ClearRecentProjects();
		}

		private void settingsButton_Click(object obj1, EventArgs obj2)
		{
			// Opened modally and owned by this dialog.
			new SettingsForm((IWindowHost)this.applicationWindowUI).ShowDialog(this);
		}

		private void saveButton_Click(object obj1, EventArgs obj2)
		{
			// A failing section has already switched tabs and shown its message; DialogResult.None
			// keeps the dialog open so the user can correct the input.
			if (!this.SaveAllOptions(this.applicationWindowUI))
			{
				this.DialogResult = DialogResult.None;
				return;
			}

			((IDesignerContext)this.applicationWindowUI).ApplyState(((HostBase)this.applicationWindowUI).GetProjectContext(), ((HostBase)this.applicationWindowUI).GetHostBinding(), ((HostBase)this.applicationWindowUI).GetContentBinding());
			// Set only after every section saved and the host state was applied.
			this.DialogResult = DialogResult.OK;
		}

		private void cancelButton_Click(object obj1, EventArgs obj2)
		{
            // Restores the snapshot, since an earlier OK attempt may have written some sections
            // before another section failed.
            this.applicationWindowUI.SetApplicationContext(this.originalContext);

            this.DialogResult = DialogResult.Cancel;
		}

		public Boolean SaveGeneralOptions(ProjectHost2 applicationWindowUI)
		{
			// Validation failure does not stop the method; every field after the minutes is still
			// written, and only the result is false.
			Boolean result = true;
			Object generalOptions = applicationWindowUI.GetApplicationContext().generalOptions;
            
            (generalOptions as GeneralOptions).autoRunOpenedProject = this.autoRunCheckBox.Checked;
			(generalOptions as GeneralOptions).autoExitProgramOnCompletion = this.autoExitCheckBox.Checked;
			(generalOptions as GeneralOptions).autoShutdownSystemOnCompletion = this.autoShutdownCheckBox.Checked;
            (generalOptions as GeneralOptions).autoSaveProject = this.autoSaveCheckBox.Checked;
            // Minutes are only parsed while auto-save is on; otherwise the stored minutes keep
            // their old value.
            if (this.autoSaveCheckBox.Checked)
            {
                try
                {
                    (generalOptions as GeneralOptions).autoSaveProjectMinutes = System.UInt32.Parse(this.autoSaveMinutesTextBox.Text);

                    // Zero is rejected through the same catch as a parse error: "15" is stored,
                    // while "0", "abc" or "-5" all show the message.
                    if ((generalOptions as GeneralOptions).autoSaveProjectMinutes == 0)
                    {
                        throw new Exception();
                    }
                }
                catch
                {
                    result = false;
                    // Shows the general tab and focuses the minutes box before the message, then
                    // selects its text for retyping.
                    this.tabControl1.SelectedTab = this.tabPage1;
                    base.ActiveControl = this.autoSaveMinutesTextBox;
                    System.Windows.Forms.MessageBox.Show(this, this.ValidationCaption, this.Text, System.Windows.Forms.MessageBoxButtons.OK);
                    this.autoSaveMinutesTextBox.SelectAll();
                }
            }

			(generalOptions as GeneralOptions).autoActionOptionOnProjectOpened = (GeneralOptions.OpenedAction)(Byte)this.openActionComboBox.SelectedIndex;
            
			(generalOptions as GeneralOptions).autoSaveOnProjectCompletion = this.saveOnCompletionCheckBox.Checked;
			(generalOptions as GeneralOptions).autoShutdownActionOptionOnProjectCompletion = (GeneralOptions.CompletionAction)(Byte)this.shutdownActionComboBox.SelectedIndex;
			(generalOptions as GeneralOptions).autoForceProcessToExitOnShutdownComputer = this.forceExitCheckBox.Checked;
			(generalOptions as GeneralOptions).recentProjectHistoryEnabled = this.recentHistoryCheckBox.Checked;
			(generalOptions as GeneralOptions).autoNotificationSettings.playSoundAfterDownloadingComplete = this.playSoundCheckBox.Checked;
			// The recent-history setting also enables or disables this menu immediately.
			applicationWindowUI.GetProjectState().HelpSubMenu.Enabled = this.recentHistoryCheckBox.Checked;

			return result;
		}

		protected void SaveFileTypes(MyFavoritesOptions myFavoritesOptions)
		{
            // An empty list returns before assigning, so the stored file types stay as they were.
            if (this.listView1.Items.Count < 1)
			{
				return;
			}

			// Rebuilds the whole array in list order from each row's four column texts.
			FileTypeSizeInfo[] array = new FileTypeSizeInfo[this.listView1.Items.Count];
			for (Int32 i = 0; i < this.listView1.Items.Count; i++)
			{
				ListViewItem listViewItem2 = this.listView1.Items[i];
                array[i] = new FileTypeSizeInfo(listViewItem2.Text, FileTypesPanel.SplitWords(listViewItem2.SubItems[1].Text), SizeRangeDialog.ParseSizeRange(listViewItem2.SubItems[2].Text, listViewItem2.SubItems[3].Text));
			}

			myFavoritesOptions.myFavoriteFileTypes = array;
		}
		
        public Boolean SaveFavorites(ProjectHost2 applicationWindowUI)
		{
			System.ICloneable myFavoritesOptions = applicationWindowUI.GetApplicationContext().myFavoritesOptions;
			// The box is trimmed in place, so the user sees the trimmed text if the dialog stays
			// open.
			this.textBox2.Text = this.textBox2.Text.Trim();
			// When the trimmed text equals this resolved string, no URL list is stored; otherwise
			// every line becomes one entry, including blank lines between URLs.
			if (this.textBox2.Text == StringCodec.ResolveString(7, 'ë', 1527787338))
			{
				(myFavoritesOptions as MyFavoritesOptions).myFavoriteURLs = null;
			}
			else
			{
				((MyFavoritesOptions)myFavoritesOptions).myFavoriteURLs = this.textBox2.Lines;
			}

			this.SaveFileTypes((MyFavoritesOptions)myFavoritesOptions);

			// Never fails, so SaveAllOptions always goes on to the proxy section.
			return true;
		}

		public Boolean SaveProxyOptions(ProjectHost2 applicationWindowUI)
		{
			Boolean result = true;
			String text = null;
			Object proxyServerOptions = applicationWindowUI.GetApplicationContext().proxyServerOptions;
			(proxyServerOptions as ProxyServerOptions).proxyServerEnabled = this.proxyEnabledCheckBox.Checked;
			// A disabled proxy stores only the flag; the address, port and credentials keep their
			// previous values.
			if (!this.proxyEnabledCheckBox.Checked)
			{
				return result;
			}

			// When the trimmed address equals this resolved string, the address is rejected and
			// left unchanged; any other text is stored trimmed.
			if (this.proxyAddressTextBox.Text.Trim() == StringCodec.ResolveString(3, '/', 1527787342))
			{
				result = false;
				text = this.AddressErrorMessage;
				base.ActiveControl = this.proxyAddressTextBox;
			}
			else
			{
				(proxyServerOptions as ProxyServerOptions).address = this.proxyAddressTextBox.Text.Trim();
			}

			// The port is parsed only when its trimmed text differs from this resolved string;
			// otherwise the stored port stays unchanged.
			if (!(this.proxyPortTextBox.Text.Trim() == StringCodec.ResolveString(4, '\u009B', 1527787337)))
			{
				try
				{
					(proxyServerOptions as ProxyServerOptions).port = Int32.Parse(this.proxyPortTextBox.Text);
				}
				catch
				{
					// The port is checked after the address, so when both fail, the port message
					// and port focus are the ones shown.
					result = false;
					text = this.PortErrorMessage;
					base.ActiveControl = this.proxyPortTextBox;
				}
			}

			// A new Authentication replaces the stored one whenever the user name differs from
			// this resolved string; the password is stored untrimmed.
			if (!this.proxyUserNameTextBox.Text.Trim().Equals(StringCodec.ResolveString(5, '¨', 1527787336)))
			{
				(proxyServerOptions as ProxyServerOptions).authentication = new Authentication(this.proxyUserNameTextBox.Text, this.proxyPasswordTextBox.Text, (string)null);
			}

			// Errors are reported once, after every field has been checked: the tab is switched,
			// the message shown, and the focused box's text selected.
			if (!result)
			{
				this.tabControl1.SelectedTab = this.tabPage3;
				System.Windows.Forms.MessageBox.Show(this, text, this.Text, System.Windows.Forms.MessageBoxButtons.OK);
				if (base.ActiveControl is System.Windows.Forms.TextBox)
				{
					((System.Windows.Forms.TextBox)base.ActiveControl).SelectAll();
				}
			}

			return result;
		}

		public Boolean SaveMemoryOptions(ProjectHost2 applicationWindowUI)
		{
			object memoryOptions = applicationWindowUI.GetApplicationContext().memoryOptions;
            Boolean result = true;
            String text = null;
            try
            {
                (memoryOptions as MemoryOptions).freeDiskSpaceLimitBytes = UInt64.Parse(this.free_disk_space_limit_text.Text) * 1024UL * 1024UL;
            }
            catch
            {
                result = false;
                text = this.DiskSpaceErrorMessage;
                base.ActiveControl = this.free_disk_space_limit_text;
            }

            if (!result)
            {
                // Switches to the Others tab, where the disk limit box is, before showing the
                // message.
                this.tabControl1.SelectedTab = this.tabPage4;
                System.Windows.Forms.MessageBox.Show(this, text, this.Text, System.Windows.Forms.MessageBoxButtons.OK);
            }

            return result;
		}

		public Boolean SaveAllOptions(ProjectHost2 applicationWindowUI)
		{
			// Sections run in this order and stop at the first failure; sections before it have
			// already written into the live context.
			switch (this.SaveGeneralOptions(applicationWindowUI))
			{
				case (false):
					return false;
			}

			switch (this.SaveFavorites(applicationWindowUI))
			{
				case (false):
					return false;
			}

			switch (this.SaveProxyOptions(applicationWindowUI))
			{
				case (false):
					return false;
			}

            switch (this.SaveMemoryOptions(applicationWindowUI))
            {
                case (false):
                    return false;
            }

            // The constraints panel saves last, so its own validation only runs once the four
            // sections above have passed.
            switch (this.configPanel.TrySaveSafely())
			{
				case (false):
					return false;
			}

			return true;
		}

		protected override void Dispose(bool isManagedResource)
		{
			if (isManagedResource)
			{
				// components is only disposed when it is not null.
				if (null != this.components)
				{
					this.components.Dispose();
				}
			}
			
            base.Dispose(isManagedResource);
		}

		private void autoSaveCheckBox_CheckedChanged(Object obj1, EventArgs obj2)
		{
			this.autoSaveMinutesTextBox.Enabled = this.autoSaveCheckBox.Checked;
		}

		private void autoRunCheckBox_CheckedChanged(Object obj1, EventArgs obj2)
		{
			this.openActionComboBox.Enabled = this.autoRunCheckBox.Checked;
		}

		private void autoShutdownCheckBox_CheckedChanged(Object obj1, EventArgs obj2)
		{
			this.shutdownActionComboBox.Enabled = this.autoShutdownCheckBox.Checked;
            this.forceExitCheckBox.Enabled = this.autoShutdownCheckBox.Checked;
		}

		private void playSoundCheckBox_CheckedChanged(Object obj1, EventArgs obj2)
		{
			// The sound settings button is usable only while play sound is checked.
			this.settingsButton.Enabled = this.playSoundCheckBox.Checked;
		}

		internal static ComboBox.ObjectCollection GetComboItems<T0>(T0 comboBox, int key1, int key2) where T0 : ComboBox
		{
			// Returns the combo box's live item collection, so changes to it change the items the
			// box shows.
			return comboBox.Items;
		}
	}
}

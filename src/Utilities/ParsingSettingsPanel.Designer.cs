namespace Utilities
{
    partial class ParsingSettingsPanel
    {
        /// <summary>
        /// 清除所有使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法，您無法使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ParsingSettingsPanel));
            this.ParsingConstrain = new HeaderGroupBox();
            this.RemoteGetHtmlHelp = new System.Windows.Forms.PictureBox();
            this.label_4 = new System.Windows.Forms.Label();
            this.label_2 = new System.Windows.Forms.Label();
            this.depthTextBox = new System.Windows.Forms.ComboBox();
            this.label_8 = new System.Windows.Forms.Label();
            this.InitiativeHttp = new HeaderGroupBox();
            this.httpHelp = new System.Windows.Forms.PictureBox();
            this.mainServerOnly = new System.Windows.Forms.ComboBox();
            this.label_6 = new System.Windows.Forms.Label();
            this.NotStayOnDirectory = new HeaderGroupBox();
            this.resourceDownloadHelp = new System.Windows.Forms.PictureBox();
            this.browseFolderButton = new System.Windows.Forms.Button();
            this.deleteFileAction = new System.Windows.Forms.Button();
            this.descriptionFilterButton = new System.Windows.Forms.Button();
            this.label_9 = new System.Windows.Forms.Label();
            this.label_3 = new System.Windows.Forms.Label();
            this.label_1 = new System.Windows.Forms.Label();
            this.ParsingConstrain.SuspendLayout();
            this.InitiativeHttp.SuspendLayout();
            this.NotStayOnDirectory.SuspendLayout();
            this.SuspendLayout();
            // 
            // ParsingConstrain
            // 
            this.ParsingConstrain.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.RemoteGetHtmlHelp,
            this.label_4,
            this.label_2,
            this.depthTextBox,
            this.label_8});
            this.ParsingConstrain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ParsingConstrain.Location = new System.Drawing.Point(15, 20);
            this.ParsingConstrain.Name = "ParsingConstrain";
            this.ParsingConstrain.Size = new System.Drawing.Size(384, 100);
            this.ParsingConstrain.TabIndex = 0;
            this.ParsingConstrain.TabStop = false;
            this.ParsingConstrain.Text = "Grab website from internet";
            // 
            // RemoteGetHtmlHelp
            // 
            this.RemoteGetHtmlHelp.Image = ((System.Drawing.Image)(resources.GetObject("RemoteGetHtmlHelp.Image")));
            this.RemoteGetHtmlHelp.Location = new System.Drawing.Point(8, 24);
            this.RemoteGetHtmlHelp.Name = "RemoteGetHtmlHelp";
            this.RemoteGetHtmlHelp.Size = new System.Drawing.Size(32, 32);
            this.RemoteGetHtmlHelp.TabIndex = 4;
            this.RemoteGetHtmlHelp.TabStop = false;
            // 
            // label_4
            // 
            this.label_4.Location = new System.Drawing.Point(48, 24);
            this.label_4.Name = "label_4";
            this.label_4.Size = new System.Drawing.Size(328, 32);
            this.label_4.TabIndex = 3;
            this.label_4.Text = "Spider parsing and rewrite html files with local file links when these local file no longer exist";
            // 
            // label_2
            // 
            this.label_2.Location = new System.Drawing.Point(264, 67);
            this.label_2.Name = "label_2";
            this.label_2.Size = new System.Drawing.Size(40, 16);
            this.label_2.TabIndex = 2;
            this.label_2.Text = "UnLimit";
            // 
            // depthTextBox
            // 
            this.depthTextBox.Items.AddRange(new object[] {
            "UnLimit",
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "20",
            "30",
            "40",
            "50",
            "60"});
            this.depthTextBox.Location = new System.Drawing.Point(304, 64);
            this.depthTextBox.Name = "depthTextBox";
            this.depthTextBox.Size = new System.Drawing.Size(72, 21);
            this.depthTextBox.TabIndex = 1;
            this.depthTextBox.Text = ExecAction.MenuLabelSource(1, null, 531700806, 4);
            // 
            // label_8
            // 
            this.label_8.Location = new System.Drawing.Point(48, 64);
            this.label_8.Name = "label_8";
            this.label_8.Size = new System.Drawing.Size(200, 32);
            this.label_8.TabIndex = 0;
            this.label_8.Text = "Maximum depth allowed for WebSpider to grab";
            // 
            // InitiativeHttp
            // 
            this.InitiativeHttp.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.httpHelp,
            this.mainServerOnly,
            this.label_6});
            this.InitiativeHttp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.InitiativeHttp.Location = new System.Drawing.Point(15, 130);
            this.InitiativeHttp.Name = "InitiativeHttp";
            this.InitiativeHttp.Size = new System.Drawing.Size(384, 72);
            this.InitiativeHttp.TabIndex = 1;
            this.InitiativeHttp.TabStop = false;
            this.InitiativeHttp.Text = "Features";
            // 
            // httpHelp
            // 
            this.httpHelp.Image = ((System.Drawing.Image)(resources.GetObject("httpHelp.Image")));
            this.httpHelp.Location = new System.Drawing.Point(8, 24);
            this.httpHelp.Name = "httpHelp";
            this.httpHelp.Size = new System.Drawing.Size(32, 32);
            this.httpHelp.TabIndex = 2;
            this.httpHelp.TabStop = false;
            // 
            // mainServerOnly
            // 
            this.mainServerOnly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mainServerOnly.Items.AddRange(new object[] {
            ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371190, 8L),
            ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371178, 15L)});
            this.mainServerOnly.Location = new System.Drawing.Point(328, 32);
            this.mainServerOnly.Name = "mainServerOnly";
            this.mainServerOnly.Size = new System.Drawing.Size(48, 21);
            this.mainServerOnly.TabIndex = 1;
            // 
            // label_6
            // 
            this.label_6.Location = new System.Drawing.Point(48, 24);
            this.label_6.Name = "label_6";
            this.label_6.Size = new System.Drawing.Size(280, 32);
            this.label_6.TabIndex = 0;
            this.label_6.Text = "Spider start point directory (Uri) if empty, it will be the base Uri\'s own direc" +
                "tory, generally where the master page files are. ";
            // 
            // NotStayOnDirectory
            // 
            this.NotStayOnDirectory.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.resourceDownloadHelp,
            this.browseFolderButton,
            this.deleteFileAction,
            this.descriptionFilterButton,
            this.label_9,
            this.label_3,
            this.label_1});
            this.NotStayOnDirectory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NotStayOnDirectory.Location = new System.Drawing.Point(15, 212);
            this.NotStayOnDirectory.Name = "NotStayOnDirectory";
            this.NotStayOnDirectory.Size = new System.Drawing.Size(384, 128);
            this.NotStayOnDirectory.TabIndex = 2;
            this.NotStayOnDirectory.TabStop = false;
            this.NotStayOnDirectory.Text = "Detailed Constrains";
            // 
            // resourceDownloadHelp
            // 
            this.resourceDownloadHelp.Image = ((System.Drawing.Image)(resources.GetObject("resourceDownloadHelp.Image")));
            this.resourceDownloadHelp.Location = new System.Drawing.Point(8, 24);
            this.resourceDownloadHelp.Name = "resourceDownloadHelp";
            this.resourceDownloadHelp.Size = new System.Drawing.Size(32, 32);
            this.resourceDownloadHelp.TabIndex = 6;
            this.resourceDownloadHelp.TabStop = false;
            // 
            // browseFolderButton
            // 
            this.browseFolderButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.browseFolderButton.Location = new System.Drawing.Point(268, 88);
            this.browseFolderButton.Name = "browseFolderButton";
            this.browseFolderButton.Size = new System.Drawing.Size(108, 23);
            this.browseFolderButton.TabIndex = 5;
            this.browseFolderButton.Text = "Browse Folder...";
            this.browseFolderButton.Click += new System.EventHandler(this.doOpenProjectDirectoryDialog);
            // 
            // deleteFileAction
            // 
            this.deleteFileAction.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.deleteFileAction.Location = new System.Drawing.Point(268, 56);
            this.deleteFileAction.Name = "deleteFileAction";
            this.deleteFileAction.Size = new System.Drawing.Size(108, 23);
            this.deleteFileAction.TabIndex = 4;
            this.deleteFileAction.Text = "Delete Above Path";
            this.deleteFileAction.Click += new System.EventHandler(this.deleteOldProjectButton_Click);
            // 
            // descriptionFilterButton
            // 
            this.descriptionFilterButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.descriptionFilterButton.Location = new System.Drawing.Point(268, 24);
            this.descriptionFilterButton.Name = StringDecoder.DecodeString(1133278531, 3L, 8, 15L);
            this.descriptionFilterButton.Size = new System.Drawing.Size(108, 23);
            this.descriptionFilterButton.TabIndex = 3;
            this.descriptionFilterButton.Text = CollectionCloner.MenuLabelLookup(2, 12, 425939006, null);
            this.descriptionFilterButton.Click += new System.EventHandler(this.descriptionFilterButton_Click);
            // 
            // label_9
            // 
            this.label_9.Location = new System.Drawing.Point(48, 88);
            this.label_9.Name = "label_9";
            this.label_9.Size = new System.Drawing.Size(176, 16);
            this.label_9.TabIndex = 2;
            this.label_9.Text = ExecAction.MenuLabelSource(4, null, 531696946, 1);
            // 
            // label_3
            // 
            this.label_3.Location = new System.Drawing.Point(48, 56);
            this.label_3.Name = "label_3";
            this.label_3.Size = new System.Drawing.Size(160, 16);
            this.label_3.TabIndex = 1;
            this.label_3.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(28, 1361769948, 6, 1);
            // 
            // label_1
            // 
            this.label_1.Location = new System.Drawing.Point(48, 24);
            this.label_1.Name = "label_1";
            this.label_1.Size = new System.Drawing.Size(192, 16);
            this.label_1.TabIndex = 0;
            this.label_1.Text = ExecAction.MenuLabelSource(15, null, 531696936, 4);
            // 
            // ParsingSettingsPanel
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.NotStayOnDirectory,
            this.InitiativeHttp,
            this.ParsingConstrain});
            this.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9, 1361765589, 15, 8);
            this.Size = new System.Drawing.Size(416, 376);
            this.ParsingConstrain.ResumeLayout(false);
            this.InitiativeHttp.ResumeLayout(false);
            this.NotStayOnDirectory.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #region Variables
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label label_9;
        private System.Windows.Forms.Label label_8;
        private System.Windows.Forms.Label label_6;
        private System.Windows.Forms.Label label_4;
        private System.Windows.Forms.Label label_3;
        private System.Windows.Forms.Label label_2;
        private System.Windows.Forms.Label label_1;
        private System.Windows.Forms.PictureBox RemoteGetHtmlHelp;
        private System.Windows.Forms.PictureBox httpHelp;
        private HeaderGroupBox ParsingConstrain;
        private HeaderGroupBox InitiativeHttp;
        private HeaderGroupBox NotStayOnDirectory;
        private System.Windows.Forms.Button deleteFileAction;
        private System.Windows.Forms.Button browseFolderButton;
        private System.Windows.Forms.Button descriptionFilterButton;
        private System.Windows.Forms.ComboBox mainServerOnly;
        private System.Windows.Forms.ComboBox depthTextBox;
        private System.Windows.Forms.PictureBox resourceDownloadHelp;
        #endregion
    }
}

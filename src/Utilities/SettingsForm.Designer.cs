namespace Utilities {
    using System;
    using System.Windows.Forms;
    using Velrinia.Application;
    using Velrinia.WebSpider;
    using Velrinia.Application.WebSpiderFamily.UserInterface.Model;
    
    
    public partial class SettingsForm : System.Windows.Forms.Form {
        
        private void InitializeComponent() {
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.m_testButton = new System.Windows.Forms.Button();
            this.m_recipientsTextBox = new System.Windows.Forms.TextBox();
            this.m_passwordTextBox = new System.Windows.Forms.TextBox();
            this.m_userTextBox = new System.Windows.Forms.TextBox();
            this.m_portTextBox = new System.Windows.Forms.TextBox();
            this.m_serverTextBox = new System.Windows.Forms.TextBox();
            this.m_recipientsLabel = new System.Windows.Forms.Label();
            this.m_passwordLabel = new System.Windows.Forms.Label();
            this.m_userLabel = new System.Windows.Forms.Label();
            this.m_accountLabel = new System.Windows.Forms.Label();
            this.m_portLabel = new System.Windows.Forms.Label();
            this.m_serverLabel = new System.Windows.Forms.Label();
            this.m_serverRowLabel = new System.Windows.Forms.Label();
            this.m_chkEnableNotification = new System.Windows.Forms.CheckBox();
            this.m_okBtn = new System.Windows.Forms.Button();
            this.m_cancelBtn = new System.Windows.Forms.Button();
            this.m_tabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
                        this.generalTabPage});
            this.m_tabControl.Location = new System.Drawing.Point(10, 10);
            this.m_tabControl.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(13, 1361769658, 0, 4);
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(415, 230);
            this.m_tabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.AddRange(new System.Windows.Forms.Control[] {
                        this.m_testButton,
                        this.m_recipientsTextBox,
                        this.m_passwordTextBox,
                        this.m_userTextBox,
                        this.m_portTextBox,
                        this.m_serverTextBox,
                        this.m_recipientsLabel,
                        this.m_passwordLabel,
                        this.m_userLabel,
                        this.m_accountLabel,
                        this.m_portLabel,
                        this.m_serverLabel,
                        this.m_serverRowLabel,
                        this.m_chkEnableNotification});
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = StringCodec.ResolveString(2, '5', 1527787320);
            this.generalTabPage.Size = new System.Drawing.Size(407, 204);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = StringDecoder.DecodeString(1133273697, 7L, 5, 10L);
            // 
            // m_testButton
            // 
            this.m_testButton.Location = new System.Drawing.Point(330, 168);
            this.m_testButton.Name = ConfigHolder.TypeLookup.h(5, typeof(LinkKind), null, 2095204969);
            this.m_testButton.Size = new System.Drawing.Size(63, 23);
            this.m_testButton.TabIndex = 13;
            this.m_testButton.Text = ExtensionHelpers.k(387212569, 10, 5);
            this.m_testButton.Click += new System.EventHandler(this.TestBtnClick);
            // 
            // m_recipientsTextBox
            // 
            this.m_recipientsTextBox.Location = new System.Drawing.Point(152, 168);
            this.m_recipientsTextBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 12, 2L, 296619838);
            this.m_recipientsTextBox.Size = new System.Drawing.Size(168, 20);
            this.m_recipientsTextBox.TabIndex = 12;
            this.m_recipientsTextBox.Text = StringCodec.ResolveString(0, '\u009D', 1527787341);
            // 
            // m_passwordTextBox
            // 
            this.m_passwordTextBox.Location = new System.Drawing.Point(277, 115);
            this.m_passwordTextBox.Name = StringDecoder3.DecodeString(5, 1820859313, null);
            this.m_passwordTextBox.PasswordChar = '*';
            this.m_passwordTextBox.Size = new System.Drawing.Size(115, 20);
            this.m_passwordTextBox.TabIndex = 11;
            this.m_passwordTextBox.Text = StringCodec.ResolveString(1, '~', 1527787340);
            // 
            // m_userTextBox
            // 
            this.m_userTextBox.Location = new System.Drawing.Point(152, 115);
            this.m_userTextBox.Name = ExtensionHelpers.k(387216742, 2, 0);
            this.m_userTextBox.Size = new System.Drawing.Size(115, 20);
            this.m_userTextBox.TabIndex = 10;
            this.m_userTextBox.Text = StringCodec.ResolveString(5, '(', 1527787336);
            // 
            // m_portTextBox
            // 
            this.m_portTextBox.Location = new System.Drawing.Point(330, 62);
            this.m_portTextBox.Name = ExecAction.DecryptString(8, null, 531696544, 2);
            this.m_portTextBox.Size = new System.Drawing.Size(63, 20);
            this.m_portTextBox.TabIndex = 9;
            this.m_portTextBox.Text = StringCodec.ResolveString(2, '\u0091', 1527787343);
            // 
            // m_serverTextBox
            // 
            this.m_serverTextBox.Location = new System.Drawing.Point(152, 62);
            this.m_serverTextBox.Name = CollectionCloner.V(0, 14, 425939270, null);
            this.m_serverTextBox.Size = new System.Drawing.Size(168, 20);
            this.m_serverTextBox.TabIndex = 8;
            this.m_serverTextBox.Text = StringCodec.ResolveString(4, '=', 1527787337);
            // 
            // m_recipientsLabel
            // 
            this.m_recipientsLabel.Location = new System.Drawing.Point(35, 168);
            this.m_recipientsLabel.Name = StringCodec.ResolveString(5, 'Ô', 1527787385);
            this.m_recipientsLabel.Size = new System.Drawing.Size(117, 23);
            this.m_recipientsLabel.TabIndex = 7;
            this.m_recipientsLabel.Text = ExtensionHelpers.k(387212565, 3, 0);
            // 
            // m_passwordLabel
            // 
            this.m_passwordLabel.Location = new System.Drawing.Point(277, 97);
            this.m_passwordLabel.Name = ControlHelpers2.ResourceDecoder.DecodeString(1, 1336371342, 4L);
            this.m_passwordLabel.TabIndex = 6;
            this.m_passwordLabel.Text = StringDecoder.DecodeString(1133278738, 9L, 7, 4L);
            // 
            // m_userLabel
            // 
            this.m_userLabel.Location = new System.Drawing.Point(152, 97);
            this.m_userLabel.Name = StringDecoder3.DecodeString(0, 1820859312, null);
            this.m_userLabel.TabIndex = 5;
            this.m_userLabel.Text = ExtensionHelpers.k(387219417, 21, 6);
            // 
            // m_accountLabel
            // 
            this.m_accountLabel.Location = new System.Drawing.Point(35, 115);
            this.m_accountLabel.Name = ConfigHolder.TypeLookup.h(4, typeof(IE), null, 2095205023);
            this.m_accountLabel.Size = new System.Drawing.Size(117, 23);
            this.m_accountLabel.TabIndex = 4;
            this.m_accountLabel.Text = StringDecoder.DecodeString(1133273709, 14L, 1, 13L);
            // 
            // m_portLabel
            // 
            this.m_portLabel.Location = new System.Drawing.Point(330, 44);
            this.m_portLabel.Name = ExecAction.DecryptString(7, null, 531696543, 2);
            this.m_portLabel.Size = new System.Drawing.Size(72, 23);
            this.m_portLabel.TabIndex = 3;
            this.m_portLabel.Text = ExtensionHelpers.k(387212581, 31, 2);
            // 
            // m_serverLabel
            // 
            this.m_serverLabel.Location = new System.Drawing.Point(152, 44);
            this.m_serverLabel.Name = CollectionCloner.V(5, 22, 425939410, null);
            this.m_serverLabel.TabIndex = 2;
            this.m_serverLabel.Text = StringDecoder.DecodeString(1133278730, 12L, 3, 14L);
            // 
            // m_serverRowLabel
            // 
            this.m_serverRowLabel.Location = new System.Drawing.Point(35, 62);
            this.m_serverRowLabel.Name = CollectionCloner.V(8, 20, 425939571, null);
            this.m_serverRowLabel.Size = new System.Drawing.Size(117, 23);
            this.m_serverRowLabel.TabIndex = 1;
            this.m_serverRowLabel.Text = StringCodec.ResolveString(2, 'à', 1527783766);
            // 
            // m_chkEnableNotification
            // 
            this.m_chkEnableNotification.Location = new System.Drawing.Point(20, 10);
            this.m_chkEnableNotification.Name = ExecAction.DecryptString(2, null, 531696970, 5);
            this.m_chkEnableNotification.Size = new System.Drawing.Size(284, 24);
            this.m_chkEnableNotification.TabIndex = 0;
            this.m_chkEnableNotification.Text = StringDecoder3.DecodeString(7, 1820852904, null);
            this.m_chkEnableNotification.CheckedChanged += new System.EventHandler(this.EnablePanels);
            // 
            // okBtn
            // 
            this.m_okBtn.Location = new System.Drawing.Point(265, 248);
            this.m_okBtn.Name = StringDecoder3.DecodeString(3, 1820859144, null);
            this.m_okBtn.TabIndex = 1;
            this.m_okBtn.Text = ExecAction.DecryptString(8, null, 531696556, 6);
            this.m_okBtn.Click += new System.EventHandler(this.OkBtnClick);
            // 
            // cancelBtn
            // 
            this.m_cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelBtn.Location = new System.Drawing.Point(350, 248);
            this.m_cancelBtn.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361769653, 14, 6);
            this.m_cancelBtn.TabIndex = 2;
            this.m_cancelBtn.Text = ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371382, 11L);
            this.m_cancelBtn.Click += new System.EventHandler(this.CancelBtnClick);
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.m_okBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_cancelBtn;
            this.ClientSize = new System.Drawing.Size(434, 279);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                        this.m_cancelBtn,
                        this.m_okBtn,
                        this.m_tabControl});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringCodec.ResolveString(5, '/', 1527785024);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringDecoder.DecodeString(1133273667, 6L, 0, 15L);
            this.m_tabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Arguments and variables

        private System.ComponentModel.IContainer components;
        private TabControl m_tabControl;
        private TabPage generalTabPage;
        private Button m_okBtn;
        private Button m_cancelBtn;
        private Button m_testButton;
        private TextBox m_recipientsTextBox;
        private TextBox m_passwordTextBox;
        private TextBox m_userTextBox;
        private TextBox m_portTextBox;
        private TextBox m_serverTextBox;
        private CheckBox m_chkEnableNotification;
        private Label m_recipientsLabel;
        private Label m_passwordLabel;
        private Label m_userLabel;
        private Label m_accountLabel;
        private Label m_portLabel;
        private Label m_serverLabel;
        private Label m_serverRowLabel;
        private IWindowHost m_host;

        #endregion
    }
}

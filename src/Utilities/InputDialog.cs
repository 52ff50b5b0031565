/*
 * Collects a serial, a licensee name and an organisation in a fixed tool window, checks that none
 * is blank, then folds serial and licensee into one key and passes it with machine details to a
 * PageLoader. Several controls live in the shared LoginForm2.ControlSet rather than in fields, so
 * InitializeComponent must run before anything reads them. If Load returns without throwing, the
 * dialog closes, the application exits and the executable is started again.
 */
namespace Utilities {
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class InputDialog : Form {
        private TextBox licenseText;
        private TextBox statusText;
        private Label organisationLabel;
        private Label licensedToLabel;
        private static readonly string MissingFieldMessage;
        private static readonly string RegistrationErrorMessage;
        private Button closeButton;
        /// <summary>
        /// Holds passwordBox, confirmBox, actionButton, messageLabel, components and the owning
        /// form; Dispose disposes its components.
        /// </summary>
        private LoginForm2.ControlSet controls = new LoginForm2.ControlSet();
        private Button resetButton;

        static InputDialog() {
            MissingFieldMessage = "Please fill in all fields.";
            RegistrationErrorMessage = "Registration failed.";
        }

        public InputDialog(Form form) {
            Form startupForm = form;
            this.controls.dialogForm = startupForm;
            InitializeComponent();
            // actionButton exists only after InitializeComponent, which gives the title "License -
            // Register...".
            this.Text = string.Concat("License - ", this.controls.actionButton.Text, "...");
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.controls.passwordBox, "enter serial");
            toolTip.SetToolTip(this.licenseText, "daltebex");
            toolTip.SetToolTip(this.controls.confirmBox, "orgnaisation");
            toolTip.SetToolTip(this.closeButton, "Close " + Application.ProductName);
            toolTip.SetToolTip(this.controls.actionButton, "Buy the software");
        }

        /// <summary>
        /// The Reset button is also the CancelButton, so Escape closes the dialog through this
        /// handler.
        /// </summary>
        private void OnResetClicked(object sender, EventArgs e) {
            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.controls.components != null) {
                this.controls.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Joins the trimmed parts with one space, drops each space and uppercases the character
        /// after it. For example, " ab " and " john smith" give "ab john smith" and then
        /// "AbJohnSmith". A second space in a row is uppercased as itself and kept, so "a  b" gives
        /// "A b". Empty input gives "".
        /// </summary>
        public static string b(string serial, string licensedTo) {
            string text = (serial.Trim() + " " + licensedTo.TrimStart()).Trim();
            string result = "";
            bool capitalizeNext = false;
            for (int counter = 0; counter < text.Length; counter++) {
                char current = text[counter];
                if (counter == 0 || capitalizeNext) {
                    result = result + char.ToUpper(current);
                    capitalizeNext = false;
                } else if (current == ' ') {
                    capitalizeNext = true;
                } else {
                    result = result + current;
                }
            }
            return result;
        }

        private void OnRegisterClicked(object sender, EventArgs e) {
            string message = null;
            string serial = this.controls.passwordBox.Text.Trim();
            string licensee = this.licenseText.Text.Trim();
            string organization = this.controls.confirmBox.Text.Trim();
            if (serial == "") {
                message = MissingFieldMessage;
                this.ActiveControl = this.controls.passwordBox;
            } else if (licensee == "") {
                message = MissingFieldMessage;
                this.ActiveControl = this.licenseText;
            } else if (organization == "") {
                message = MissingFieldMessage;
                this.ActiveControl = this.controls.confirmBox;
            }
            // This check runs before any validation message is shown, so a false result closes the
            // dialog without reporting the blank field.
            if (!MainForm2.CanClose(null)) {
                Close();
                return;
            }
            if (message != null) {
                MessageBox.Show(message);
                // Selects the text of the blank field that was focused above.
                if (this.ActiveControl is TextBox) {
                    ((TextBox) this.ActiveControl).SelectAll();
                }
                return;
            }
            this.statusText.Text = "Registering, please wait...";
            // Repaints now so the status text shows before the blocking Load call.
            Refresh();
            try {
                string key = b(serial, licensee);
                SessionContext session = SessionContext.N;
                PageLoader loader = new PageLoader(session,
                    new MachineProfile(session, MainForm2.ConfigFileName, MainForm2.AppVersion, this.controls.dialogForm.ProductVersion, key, organization, MachineProfile.GetSystemUptime(), MachineProfile.GetOsVersion(), null, MachineProfile.BuildIdentifier()),
                    new MethodHandler(MainForm2.EnsureRegistryKey), null, new MethodHandler(ShowRegistrationError), null);
                loader.Load(false);
                Close();
                Application.Exit();
                Process.Start(Application.ExecutablePath);
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Passed to PageLoader as a callback in OnRegisterClicked.
        /// </summary>
        internal static void ShowRegistrationError(MachineProfile value) {
            MessageDialog.ShowErrorAndCopy(RegistrationErrorMessage, value.CachedValue);
        }

        private void OnCloseClicked(object sender, EventArgs e) {
            ShutdownHelper.P();
        }

        /// <summary>
        /// Fields sit at y 10, 40 and 70, with tab order serial, licensee, organisation. Register
        /// is the AcceptButton, so Enter starts registration.
        /// </summary>
        private void InitializeComponent() {
            this.controls.messageLabel = new Label();
            this.organisationLabel = new Label();
            this.controls.passwordBox = new TextBox();
            this.controls.confirmBox = new TextBox();
            this.statusText = new TextBox();
            this.closeButton = new Button();
            this.controls.actionButton = new Button();
            this.resetButton = new Button();
            this.licensedToLabel = new Label();
            this.licenseText = new TextBox();
            this.SuspendLayout();
            this.controls.messageLabel.AutoSize = true;
            this.controls.messageLabel.Location = new Point(10, 13);
            this.controls.messageLabel.Name = "label1";
            this.controls.messageLabel.Size = new Size(58, 13);
            this.controls.messageLabel.TabIndex = 1;
            this.controls.messageLabel.Text = "Serial (CD-Key):";
            this.organisationLabel.AutoSize = true;
            this.organisationLabel.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.organisationLabel.Location = new Point(10, 73);
            this.organisationLabel.Name = "label2";
            this.organisationLabel.Size = new Size(79, 13);
            this.organisationLabel.TabIndex = 5;
            this.organisationLabel.Text = "Organisation:";
            this.controls.passwordBox.Location = new Point(110, 10);
            this.controls.passwordBox.MaxLength = 64;
            this.controls.passwordBox.Name = "serialText";
            this.controls.passwordBox.Size = new Size(308, 20);
            this.controls.passwordBox.TabIndex = 2;
            this.controls.confirmBox.Location = new Point(110, 70);
            this.controls.confirmBox.MaxLength = 35;
            this.controls.confirmBox.Name = "organizationText";
            this.controls.confirmBox.Size = new Size(308, 20);
            this.controls.confirmBox.TabIndex = 6;
            this.statusText.Enabled = false;
            this.statusText.Location = new Point(10, 100);
            this.statusText.Name = "statusText";
            this.statusText.Size = new Size(408, 20);
            this.statusText.TabIndex = 7;
            this.statusText.TextAlign = HorizontalAlignment.Center;
            this.closeButton.FlatStyle = FlatStyle.System;
            this.closeButton.Location = new Point(10, 130);
            this.closeButton.Name = "cancelButton";
            this.closeButton.Size = new Size(128, 23);
            this.closeButton.TabIndex = 8;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new EventHandler(this.OnCloseClicked);
            this.controls.actionButton.FlatStyle = FlatStyle.System;
            this.controls.actionButton.Location = new Point(259, 130);
            this.controls.actionButton.Name = "registerButton";
            this.controls.actionButton.Size = new Size(75, 23);
            this.controls.actionButton.TabIndex = 9;
            this.controls.actionButton.Text = "Register";
            this.controls.actionButton.Click += new EventHandler(this.OnRegisterClicked);
            this.resetButton.DialogResult = DialogResult.Cancel;
            this.resetButton.FlatStyle = FlatStyle.System;
            this.resetButton.Location = new Point(344, 130);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new Size(75, 23);
            this.resetButton.TabIndex = 10;
            this.resetButton.Text = "Reset";
            this.resetButton.Click += new EventHandler(this.OnResetClicked);
            this.licensedToLabel.AutoSize = true;
            this.licensedToLabel.Location = new Point(10, 43);
            this.licensedToLabel.Name = "label3";
            this.licensedToLabel.Size = new Size(59, 13);
            this.licensedToLabel.TabIndex = 3;
            this.licensedToLabel.Text = "Licensed to:";
            this.licenseText.Location = new Point(110, 40);
            this.licenseText.MaxLength = 64;
            this.licenseText.Name = "licenseText";
            this.licenseText.Size = new Size(308, 20);
            this.licenseText.TabIndex = 4;
            this.AcceptButton = this.controls.actionButton;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.CancelButton = this.resetButton;
            this.ClientSize = new Size(431, 165);
            this.Controls.Add(this.licenseText);
            this.Controls.Add(this.licensedToLabel);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.controls.actionButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.statusText);
            this.Controls.Add(this.controls.confirmBox);
            this.Controls.Add(this.controls.passwordBox);
            this.Controls.Add(this.organisationLabel);
            this.Controls.Add(this.controls.messageLabel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "LicenseForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

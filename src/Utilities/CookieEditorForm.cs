namespace Utilities
{
    using System;
    using System.Drawing;
    using System.Net;
    using System.Windows.Forms;

    /// <summary>
    /// Edits one cookie: its name, value, domain and path. An existing cookie is changed in place
    /// when the dialog is accepted; with no cookie, a new one is built then and GetCookie returns
    /// it.
    /// </summary>
    public class CookieEditorForm : Form
    {
        private Cookie cookie;
        private Label nameLabel;
        private Label valueLabel;
        private Label domainLabel;
        private Label pathLabel;
        private TextBox nameBox;
        private TextBox valueBox;
        private TextBox domainBox;
        private TextBox pathBox;
        private Button okButton;
        private Button cancelButton;

        public CookieEditorForm(Cookie cookie)
        {
            this.cookie = cookie;
            this.InitializeComponent();
            if (cookie != null)
            {
                this.nameBox.Text = cookie.Name;
                this.valueBox.Text = cookie.Value;
                this.domainBox.Text = cookie.Domain;
                this.pathBox.Text = cookie.Path;
            }
            ControlStyler2.ApplyThemeToCollection(this.Controls);
        }

        public Cookie GetCookie()
        {
            return this.cookie;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.valueLabel = new Label();
            this.domainLabel = new Label();
            this.pathLabel = new Label();
            this.nameBox = new TextBox();
            this.valueBox = new TextBox();
            this.domainBox = new TextBox();
            this.pathBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            Label[] labels = new Label[] { this.nameLabel, this.valueLabel, this.domainLabel, this.pathLabel };
            TextBox[] boxes = new TextBox[] { this.nameBox, this.valueBox, this.domainBox, this.pathBox };
            string[] captions = new string[] { "Name:", "Value:", "Domain:", "Path:" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(12, 15 + i * 28);
                labels[i].Size = new Size(60, 16);
                labels[i].Text = captions[i];
                boxes[i].Location = new Point(78, 12 + i * 28);
                boxes[i].Size = new Size(280, 20);
                boxes[i].TabIndex = i;
                this.Controls.Add(labels[i]);
                this.Controls.Add(boxes[i]);
            }
            this.okButton.FlatStyle = FlatStyle.System;
            this.okButton.Location = new Point(202, 128);
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OnOkClick);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.FlatStyle = FlatStyle.System;
            this.cancelButton.Location = new Point(283, 128);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(370, 163);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CookieEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Cookie";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A name or value the Cookie class refuses keeps the dialog open on that field.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            Cookie edited = this.cookie != null ? this.cookie : new Cookie();
            try
            {
                edited.Name = this.nameBox.Text.Trim();
                edited.Value = this.valueBox.Text;
                edited.Domain = this.domainBox.Text.Trim();
                edited.Path = this.pathBox.Text.Trim();
            }
            catch (CookieException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.ActiveControl = this.nameBox;
                return;
            }
            this.cookie = edited;
            this.DialogResult = DialogResult.OK;
        }
    }
}

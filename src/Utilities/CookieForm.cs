namespace Utilities
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;

    /// <summary>
    /// A browser window for logging in to a site. Opened with an EntryBatch, it also lists the
    /// batch's access entries: a login form posted in the browser is recorded as a Full entry, and
    /// entries are added, edited and removed through RegistrationPanel. Changes go straight into
    /// the batch.
    /// </summary>
    public class CookieForm : Form
    {
        private EntryBatch batch;
        private string siteUrl;
        private ThreadEventWrapper loginHandler;
        private int addedEntries;
        private Panel addressPanel;
        private TextBox addressBox;
        private Button goButton;
        private WebBrowser browser;
        private Panel entryPanel;
        private ListView entryList;
        private ColumnHeader kindColumn;
        private ColumnHeader targetColumn;
        private ColumnHeader valueColumn;
        private Button addButton;
        private Button editButton;
        private Button removeButton;
        private Button closeButton;

        /// <summary>
        /// loginHandler runs when the window closes after entries were added to the batch; it
        /// may be null, and so may batch, which leaves only the browser.
        /// </summary>
        public CookieForm(EntryBatch batch, string siteUrl, string title, ThreadEventWrapper loginHandler)
        {
            this.batch = batch;
            this.siteUrl = siteUrl;
            this.loginHandler = loginHandler;
            this.InitializeComponent();
            this.Text = title;
            this.addressBox.Text = siteUrl;
            this.entryList.Visible = batch != null;
            this.addButton.Visible = batch != null;
            this.editButton.Visible = batch != null;
            this.removeButton.Visible = batch != null;
            if (batch == null)
            {
                this.closeButton.Top = 8;
                this.entryPanel.Height = this.closeButton.Height + 16;
            }
            this.RefreshList();
            ControlStyler2.ApplyThemeToCollection(this.Controls);
        }

        /// <summary>
        /// Opens the site in the browser window, so that the cookies it sets on login are kept by
        /// the system browser.
        /// </summary>
        public static void ShowCookiesFor(string url, IWin32Window owner)
        {
            using (CookieForm form = new CookieForm(null, url, url, null))
            {
                form.ShowDialog(owner);
            }
        }

        private void InitializeComponent()
        {
            this.addressPanel = new Panel();
            this.addressBox = new TextBox();
            this.goButton = new Button();
            this.browser = new WebBrowser();
            this.entryPanel = new Panel();
            this.entryList = new ListView();
            this.kindColumn = new ColumnHeader();
            this.targetColumn = new ColumnHeader();
            this.valueColumn = new ColumnHeader();
            this.addButton = new Button();
            this.editButton = new Button();
            this.removeButton = new Button();
            this.closeButton = new Button();
            this.addressPanel.SuspendLayout();
            this.entryPanel.SuspendLayout();
            this.SuspendLayout();
            this.addressBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.addressBox.Location = new Point(8, 6);
            this.addressBox.Size = new Size(530, 20);
            this.addressBox.TabIndex = 0;
            this.goButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.goButton.FlatStyle = FlatStyle.System;
            this.goButton.Location = new Point(546, 4);
            this.goButton.Size = new Size(75, 23);
            this.goButton.TabIndex = 1;
            this.goButton.Text = "Go";
            this.goButton.Click += new EventHandler(this.OnGoClick);
            this.addressPanel.Controls.Add(this.addressBox);
            this.addressPanel.Controls.Add(this.goButton);
            this.addressPanel.Dock = DockStyle.Top;
            this.addressPanel.Size = new Size(630, 32);
            this.browser.Dock = DockStyle.Fill;
            this.browser.TabIndex = 2;
            this.browser.Navigating += new WebBrowserNavigatingEventHandler(this.OnBrowserNavigating);
            this.browser.Navigated += new WebBrowserNavigatedEventHandler(this.OnBrowserNavigated);
            this.kindColumn.Text = "Kind";
            this.kindColumn.Width = 80;
            this.targetColumn.Text = "Address";
            this.targetColumn.Width = 300;
            this.valueColumn.Text = "Value";
            this.valueColumn.Width = 140;
            this.entryList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.entryList.Columns.AddRange(new ColumnHeader[] { this.kindColumn, this.targetColumn, this.valueColumn });
            this.entryList.FullRowSelect = true;
            this.entryList.HideSelection = false;
            this.entryList.Location = new Point(8, 8);
            this.entryList.MultiSelect = false;
            this.entryList.Size = new Size(530, 132);
            this.entryList.TabIndex = 3;
            this.entryList.View = View.Details;
            this.entryList.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
            this.entryList.DoubleClick += new EventHandler(this.OnEditClick);
            Button[] buttons = new Button[] { this.addButton, this.editButton, this.removeButton, this.closeButton };
            string[] captions = new string[] { "Add...", "Edit...", "Remove", "Close" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
                buttons[i].FlatStyle = FlatStyle.System;
                buttons[i].Location = new Point(546, 8 + i * 30);
                buttons[i].Size = new Size(75, 23);
                buttons[i].TabIndex = 4 + i;
                buttons[i].Text = captions[i];
            }
            this.addButton.Click += new EventHandler(this.OnAddClick);
            this.editButton.Click += new EventHandler(this.OnEditClick);
            this.removeButton.Click += new EventHandler(this.OnRemoveClick);
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.entryPanel.Controls.Add(this.entryList);
            this.entryPanel.Controls.AddRange(buttons);
            this.entryPanel.Dock = DockStyle.Bottom;
            this.entryPanel.Size = new Size(630, 148);
            // The browser is added first so that it fills what the two docked panels leave.
            this.Controls.Add(this.browser);
            this.Controls.Add(this.addressPanel);
            this.Controls.Add(this.entryPanel);
            this.AcceptButton = this.goButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(630, 460);
            this.MinimizeBox = false;
            this.Name = "CookieForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += new EventHandler(this.OnGoClick);
            this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
            this.addressPanel.ResumeLayout(false);
            this.addressPanel.PerformLayout();
            this.entryPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void OnGoClick(object sender, EventArgs e)
        {
            if (this.addressBox.Text.Trim().Length == 0)
                return;
            this.browser.Navigate(this.addressBox.Text.Trim());
        }

        private void OnBrowserNavigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            this.addressBox.Text = e.Url.ToString();
        }

        /// <summary>
        /// A post form whose action is the address being opened is the login being sent: its
        /// fields are kept as the data of a Full entry for that address, replacing an earlier
        /// entry recorded there.
        /// </summary>
        private void OnBrowserNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (this.batch == null || this.browser.Document == null || this.browser.Url == null)
                return;
            foreach (HtmlElement form in this.browser.Document.Forms)
            {
                if (!string.Equals(form.GetAttribute("method"), "post", StringComparison.OrdinalIgnoreCase))
                    continue;
                Uri action;
                if (!Uri.TryCreate(this.browser.Url, form.GetAttribute("action"), out action) || action != e.Url)
                    continue;
                string target = e.Url.ToString();
                AccessEntry entry = new AccessEntry(AccessKind.Full, target, AccessEntry.ToBytes(GetFormData(form)), null, null);
                for (int i = this.batch.Items.Count - 1; i >= 0; i--)
                {
                    if (this.batch.Items[i].Kind == AccessKind.Full && AccessEntry.Matches(target, this.batch.Items[i]))
                        this.batch.Items.RemoveAt(i);
                }
                this.batch.Items.Add(entry);
                this.addedEntries++;
                this.RefreshList();
                return;
            }
        }

        /// <summary>
        /// URL-encodes the named fields of the form as name=value pairs joined by '&amp;'; unchecked
        /// boxes and the buttons are left out.
        /// </summary>
        private static string GetFormData(HtmlElement form)
        {
            StringBuilder data = new StringBuilder();
            foreach (HtmlElement field in form.All)
            {
                string name = field.GetAttribute("name");
                if (string.IsNullOrEmpty(name))
                    continue;
                string tag = field.TagName.ToLowerInvariant();
                if (tag != "input" && tag != "select" && tag != "textarea")
                    continue;
                string type = field.GetAttribute("type").ToLowerInvariant();
                if (type == "submit" || type == "button" || type == "reset" || type == "image" || type == "file")
                    continue;
                if ((type == "checkbox" || type == "radio") && !string.Equals(field.GetAttribute("checked"), "true", StringComparison.OrdinalIgnoreCase))
                    continue;
                if (data.Length > 0)
                    data.Append('&');
                data.Append(HttpUtility.UrlEncode(name)).Append('=').Append(HttpUtility.UrlEncode(field.GetAttribute("value")));
            }
            return data.ToString();
        }

        private void RefreshList()
        {
            this.entryList.Items.Clear();
            if (this.batch != null)
            {
                foreach (AccessEntry entry in this.batch.Items)
                {
                    ListViewItem item = new ListViewItem(new string[] { AccessEntry.DescribeKind(entry), entry.Target, AccessEntry.GetValue(entry) });
                    item.Tag = entry;
                    this.entryList.Items.Add(item);
                }
            }
            this.OnSelectionChanged(null, null);
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            this.editButton.Enabled = this.entryList.SelectedItems.Count != 0;
            this.removeButton.Enabled = this.entryList.SelectedItems.Count != 0;
        }

        /// <summary>
        /// The new entry starts as Expired, which the panel shows empty; it is added only once the
        /// panel has given it a kind.
        /// </summary>
        private void OnAddClick(object sender, EventArgs e)
        {
            AccessEntry entry = new AccessEntry();
            entry.Kind = AccessKind.Expired;
            if (new ChoiceDialog(new RegistrationPanel(ref entry, this.siteUrl)).ShowDialog(this) != DialogResult.OK || entry.Kind == AccessKind.Expired)
                return;
            this.batch.Items.Add(entry);
            this.addedEntries++;
            this.RefreshList();
        }

        private void OnEditClick(object sender, EventArgs e)
        {
            if (this.entryList.SelectedItems.Count == 0)
                return;
            AccessEntry entry = (AccessEntry)this.entryList.SelectedItems[0].Tag;
            if (new ChoiceDialog(new RegistrationPanel(ref entry, this.siteUrl)).ShowDialog(this) == DialogResult.OK)
                this.RefreshList();
        }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            if (this.entryList.SelectedItems.Count == 0)
                return;
            this.batch.Items.Remove((AccessEntry)this.entryList.SelectedItems[0].Tag);
            this.RefreshList();
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.addedEntries > 0 && this.loginHandler != null)
                this.loginHandler();
        }

        internal sealed class HandlerContext
        {
        }
    }
}

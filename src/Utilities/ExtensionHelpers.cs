namespace Utilities
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Small window that names the product and its version; the static members decode the
    /// hidden strings and wrap a few framework calls.
    /// </summary>
    public class ExtensionHelpers : Form
    {
        private readonly bool modal;

        private readonly IWin32Window owner;

        private Label textLabel;

        private Button okButton;

        internal ExtensionHelpers(HN kind, string version, string title, string name, object owner, bool modal)
        {
            this.modal = modal;
            this.owner = owner as IWin32Window;
            this.textLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            this.textLabel.Location = new Point(12, 12);
            this.textLabel.Size = new Size(276, 40);
            this.textLabel.Text = name + " " + version;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.FlatStyle = FlatStyle.System;
            this.okButton.Location = new Point(213, 62);
            this.okButton.Size = new Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OnOkClick);
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(300, 97);
            this.Controls.Add(this.textLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = title;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the window, as a dialog when it was made modal.
        /// </summary>
        internal void I()
        {
            if (this.modal)
            {
                this.ShowDialog(this.owner);
                this.Dispose();
            }
            else
            {
                this.Show(this.owner);
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            this.Close();
        }

        internal static string k(int id, int b, int a)
        {
            return StringCodec.Placeholder("Eh", id ^ a);
        }

        internal static string DecodeString(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static string ResolveText(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static string DecodeText(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static string Lookup(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static string MenuHeaderSource(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static string LookupHeader(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static string GetLabelText(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static string GetString(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static string Decode(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static string GetText(int id, int b, int a)
        {
            return k(id, b, a);
        }

        internal static StringBuilder Append<T>(T builder, char value, int key, int seed) where T : class
        {
            return ((StringBuilder)(object)builder).Append(value);
        }

        internal static StringBuilder q<T>(T builder, char value, int key, int seed) where T : class
        {
            return Append(builder, value, key, seed);
        }

        /// <summary>
        /// 63 gives the host of the address, 62 its path and query.
        /// </summary>
        internal static string t<T>(T uri, int key, char seed) where T : Uri
        {
            switch (key ^ seed)
            {
                case 63:
                    return uri.Host;
                case 62:
                    return uri.PathAndQuery;
            }
            return null;
        }

        internal sealed class HeaderKind
        {
        }

        internal enum HN
        {
            m
        }
    }
}

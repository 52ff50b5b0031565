/*
 * A WinForms user control that lists the files of one extension found in a fixed project
 * directory, shown without that extension, and puts the chosen file's full path in a read-only
 * text box. The constructor builds the child controls and fills the list once. Picking a list
 * entry rebuilds a path from the directory, the separator, the entry and the extension. The browse
 * button instead takes the path from an open-file dialog and clears the list selection. Every text
 * change tells the host whether the box holds text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Utilities
{
    public class FileSelectorControl : UserControl, IFileSelector
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label captionLabel;
        private HostForm host;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.captionLabel = new System.Windows.Forms.Label();
            this.controls.v = new System.Windows.Forms.ListBox();
            this.controls.l = new System.Windows.Forms.Label();
            this.controls.X = new System.Windows.Forms.TextBox();
            this.controls.j = new System.Windows.Forms.Button();
            
            this.SuspendLayout();
            this.captionLabel.AutoSize = true;
            this.captionLabel.Location = new System.Drawing.Point(10, 10);
            this.captionLabel.Name = StringDecoder.DecodeString(1133278538, 13L, 1, 6L);
            this.captionLabel.Size = new System.Drawing.Size(337, 13);
            this.captionLabel.TabIndex = 0;
            this.captionLabel.Text = HashProvider.MenuLabelLookup(4, 27, 425941830, null);
            
            this.controls.v.FormattingEnabled = true;
            this.controls.v.Location = new System.Drawing.Point(10, 33);
            this.controls.v.Name = ExecAction.DecryptString(8, null, 531696229, 2);
            this.controls.v.Size = new System.Drawing.Size(503, 277);
            this.controls.v.TabIndex = 1;
            this.controls.v.SelectedIndexChanged += new System.EventHandler(this.OnListSelectedIndexChanged);

            this.controls.l.AutoSize = true;
            this.controls.l.Location = new System.Drawing.Point(7, 320);
            this.controls.l.Name = HashProvider.MenuLabelLookup(4, 14, 425939411, null);
            this.controls.l.Size = new System.Drawing.Size(59, 13);
            this.controls.l.TabIndex = 2;
            this.controls.l.Text = HashProvider.MenuLabelLookup(7, 10, 425941905, null);

            this.controls.X.Location = new System.Drawing.Point(85, 317);
            this.controls.X.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361769618, 13, 0);
            this.controls.X.ReadOnly = true;
            this.controls.X.Size = new System.Drawing.Size(347, 20);
            this.controls.X.TabIndex = 3;
            
            this.controls.X.TextChanged += new System.EventHandler(this.OnTextChanged);

            this.controls.j.Location = new System.Drawing.Point(438, 315);
            this.controls.j.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(21, 1361769618, 11, 4);
            this.controls.j.Size = new System.Drawing.Size(75, 23);
            this.controls.j.TabIndex = 4;
            this.controls.j.Text = HashProvider.MenuLabelLookup(2, 12, 425939971, null);
            this.controls.j.UseVisualStyleBackColor = true;
            this.controls.j.Click += new System.EventHandler(this.OnBrowseClick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controls.j);
            this.Controls.Add(this.controls.X);
            this.Controls.Add(this.controls.l);
            this.Controls.Add(this.controls.v);
            this.Controls.Add(this.captionLabel);
            this.Name = IntKeyResolver.MenuHeaderSource(387215205, 5, 3);
            this.Size = new System.Drawing.Size(523, 349);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private static readonly string FileExtension = StringDecoder.DecodeString(1133279493, 4L, 1, 1L);
        /// <summary>
        /// Created by the field initializer, which runs before the constructor body, so its members
        /// exist when InitializeComponent assigns them.
        /// </summary>
        private ControlSet controls = new ControlSet();
        private static readonly string ProjectDirectory = MainForm.DefaultDirectory;

        public FileSelectorControl(HostForm host)
        {
            this.host = host;

            // Must come before LoadItems, which adds entries to the list box created here.
            this.InitializeComponent();
            this.LoadItems();
        }
        public bool HasText()
        {
            // Compares against a decoded value rather than testing the length.
            return (this.controls.X.Text != StringCodec.ResolveString(6, '\t', 1527787339));
        }
        public string GetTitle()
        {
            return ExecAction.DecryptString(6, null, 531695114, 8);
        }
        public string GetTypeName()
        {
            return ConfigHolder.TypeLookup.h(3, typeof(StringConcatenator), null, 2095202442);
        }
        public bool AcceptsInput()
        {
            return true;
        }
        public string GetStrippedText()
        {
            return this.StripSuffix(this.controls.X.Text);
        }
        public Control GetItemsControl()
        {
            return this.controls.v;
        }
        public string StripSuffix(string path)
        {
            string name = PathHelper.SubstringAfterColon(path);
            if (!name.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase))
            {
                return name;
            }
            // Removes only the trailing extension: with a 4-character extension, a 10-character
            // name keeps its first 6 characters.
            return name.Substring(0, name.Length - FileExtension.Length);
        }
        private void LoadItems()
        {
            // Directory.GetFiles throws on a missing directory, so the directory is created first.
            if (!Directory.Exists(ProjectDirectory))
            {
                Directory.CreateDirectory(ProjectDirectory);
            }
            String[] files = Directory.GetFiles(
                    ProjectDirectory,
                    StringCodec.ResolveString(5, 't', 1527785513) + FileExtension);
            // Stops repainting until EndUpdate, so the list does not redraw once for each added
            // file.
            this.controls.v.BeginUpdate();
            for (int i = 0; i < files.Length; i++)
            {
                this.controls.v.Items.Add(
                    this.StripSuffix(files[i])
                    );
            }
            this.controls.v.EndUpdate();
        }
        private void OnListSelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedItem to null in OnBrowseClick raises this event; this guard keeps
            // the browsed path from being overwritten.
            if (this.controls.v.SelectedItem != null)
            {
                this.controls.X.Text = (ProjectDirectory + PathConstants.Separator) + this.controls.v.SelectedItem + FileExtension;
            }
        }
        private void OnBrowseClick(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.RestoreDirectory = true;
            dialog.DefaultExt = FileExtension;
            dialog.Filter = string.Concat(
                ExecAction.DecryptString(11, null, 531697592, 3),
                Helpers.GetEnvironmentText('ʮ', 'ʌ'),
                IntKeyResolver.MenuHeaderSource(387215221, 5, 7),
                FileExtension,
                IntKeyResolver.MenuHeaderSource(387215105, 16, 7),
                FileExtension);
            // FilterIndex counts from 1, so 2 selects the second description and pattern pair.
            dialog.FilterIndex = 2;
            // Does nothing if the directory already exists.
            Directory.CreateDirectory(ProjectDirectory);
            dialog.InitialDirectory = ProjectDirectory;
            dialog.Title = StringDecoder.DecodeString(1133279531, 0L, 4, 5L);
            if (dialog.ShowDialog(this.host) == DialogResult.OK)
            {
                this.controls.X.Text = dialog.FileName;
                this.controls.v.SelectedItem = null;
            }
        }
        private void OnTextChanged(object sender, EventArgs e)
        {
            // Passes the HasText result to the host.
            this.host.ya(this.HasText());
        }
    }
}

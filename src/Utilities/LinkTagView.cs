namespace Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Velrinia.WebSpider;

    /// <summary>
    /// Lists the link tags of a collection and adds, edits and removes them through
    /// LinkEditDialog. Changes go straight into the collection; OnCancel puts back the entries it
    /// held when the view was built.
    /// </summary>
    public class LinkTagView : UserControl
    {
        private LinkTagCollection linkTags;
        private LinkTagCollection savedTags;
        private ListView tagList;
        private ColumnHeader nameColumn;
        private ColumnHeader uriColumn;
        private ColumnHeader baseColumn;
        private ColumnHeader descriptionColumn;
        private Button addButton;
        private Button editButton;
        private Button removeButton;
        private Button defaultsButton;

        public LinkTagView(LinkTagCollection linkTags)
        {
            this.linkTags = linkTags;
            this.savedTags = (LinkTagCollection)linkTags.Clone();
            this.InitializeComponent();
            this.RefreshList();
        }

        private void InitializeComponent()
        {
            this.tagList = new ListView();
            this.nameColumn = new ColumnHeader();
            this.uriColumn = new ColumnHeader();
            this.baseColumn = new ColumnHeader();
            this.descriptionColumn = new ColumnHeader();
            this.addButton = new Button();
            this.editButton = new Button();
            this.removeButton = new Button();
            this.defaultsButton = new Button();
            this.SuspendLayout();
            this.nameColumn.Text = "Tag";
            this.nameColumn.Width = 100;
            this.uriColumn.Text = "Link attribute";
            this.uriColumn.Width = 110;
            this.baseColumn.Text = "Base attribute";
            this.baseColumn.Width = 110;
            this.descriptionColumn.Text = "Description";
            this.descriptionColumn.Width = 70;
            this.tagList.Columns.AddRange(new ColumnHeader[] { this.nameColumn, this.uriColumn, this.baseColumn, this.descriptionColumn });
            this.tagList.FullRowSelect = true;
            this.tagList.GridLines = true;
            this.tagList.HideSelection = false;
            this.tagList.Location = new Point(6, 6);
            this.tagList.MultiSelect = false;
            this.tagList.Size = new Size(390, 262);
            this.tagList.Sorting = SortOrder.Ascending;
            this.tagList.TabIndex = 0;
            this.tagList.View = View.Details;
            this.tagList.SelectedIndexChanged += new EventHandler(this.OnSelectionChanged);
            this.tagList.DoubleClick += new EventHandler(this.OnEditClick);
            Button[] buttons = new Button[] { this.addButton, this.editButton, this.removeButton, this.defaultsButton };
            string[] captions = new string[] { "Add...", "Edit...", "Remove", "Defaults" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].FlatStyle = FlatStyle.System;
                buttons[i].Location = new Point(402, 6 + i * 29);
                buttons[i].Size = new Size(75, 23);
                buttons[i].TabIndex = i + 1;
                buttons[i].Text = captions[i];
            }
            this.addButton.Click += new EventHandler(this.OnAddClick);
            this.editButton.Click += new EventHandler(this.OnEditClick);
            this.removeButton.Click += new EventHandler(this.OnRemoveClick);
            this.defaultsButton.Click += new EventHandler(this.OnDefaultsClick);
            this.Controls.Add(this.tagList);
            this.Controls.AddRange(buttons);
            this.Name = "LinkTagView";
            this.Size = new Size(482, 276);
            this.ResumeLayout(false);
        }

        public bool IsConfirmed()
        {
            return true;
        }

        public void OnCancel()
        {
            this.linkTags.CopyFrom(this.savedTags);
        }

        /// <summary>
        /// Rebuilds the list from the collection; each row keeps its LinkTag in Tag.
        /// </summary>
        private void RefreshList()
        {
            this.tagList.BeginUpdate();
            this.tagList.Items.Clear();
            IEnumerator<KeyValuePair<string, IList<LinkTag>>> pairs = this.linkTags.GetEnumerator2();
            while (pairs.MoveNext())
            {
                if (pairs.Current.Value == null)
                    continue;
                foreach (LinkTag link in pairs.Current.Value)
                {
                    ListViewItem item = new ListViewItem(new string[] { link.name, link.uriAttName, link.baseAttName, link.hasDescription.ToString() });
                    item.Tag = link;
                    this.tagList.Items.Add(item);
                }
            }
            pairs.Dispose();
            this.tagList.EndUpdate();
            this.OnSelectionChanged(null, null);
        }

        private LinkTag GetSelectedTag()
        {
            if (this.tagList.SelectedItems.Count == 0)
                return null;
            return (LinkTag)this.tagList.SelectedItems[0].Tag;
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            this.editButton.Enabled = this.tagList.SelectedItems.Count != 0;
            this.removeButton.Enabled = this.tagList.SelectedItems.Count != 0;
        }

        /// <summary>
        /// The dialog builds a new tag without adding it anywhere, so it is added here.
        /// </summary>
        private void OnAddClick(object sender, EventArgs e)
        {
            using (LinkEditDialog dialog = new LinkEditDialog(null, this.linkTags))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                this.linkTags.AddTag(dialog.GetLink());
            }
            this.RefreshList();
        }

        /// <summary>
        /// With the collection passed in, the dialog itself moves a renamed tag to its new name.
        /// </summary>
        private void OnEditClick(object sender, EventArgs e)
        {
            LinkTag link = this.GetSelectedTag();
            if (link == null)
                return;
            using (LinkEditDialog dialog = new LinkEditDialog(link, this.linkTags))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            this.RefreshList();
        }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            LinkTag link = this.GetSelectedTag();
            if (link == null)
                return;
            this.linkTags.RemoveTag(link);
            this.RefreshList();
        }

        private void OnDefaultsClick(object sender, EventArgs e)
        {
            this.linkTags.Reset();
            this.RefreshList();
        }

        internal static void SetDialogTitle<T0, T1>(T1 dialog, T0 title, char key1, int key2) where T0 : class where T1 : FileDialog
        {
            dialog.Title = (string)(object)title;
        }

        internal static void SetControlEnabled<T0>(T0 control, bool enabled, char key1, int key2) where T0 : Control
        {
            control.Enabled = enabled;
        }

        internal sealed class ItemState
        {
            internal ILabelSet State;
        }

        internal sealed class CultureHolder
        {
            internal CultureInfo Culture;
        }
    }
}

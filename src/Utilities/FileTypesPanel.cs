/*
 * A WinForms panel that edits the project's list of file-type download rules: each row holds a
 * category, a space-separated extension list and a lower and upper size bound. RefreshFileTypeList
 * fills the list view from project.downloadConstrains, and SaveFileTypes clears those rules and
 * rebuilds them from the rows. Rows are added from a context menu of favorite file types or
 * through SizeRangeDialog, edited in place, or removed. Three buttons open ConstraintsDialog on
 * the shared project and then recompute their own state through UpdateButtonStates. The
 * IConfigView members only forward to the public methods.
 */
#pragma warning disable
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Utilities
{
	public class FileTypesPanel : System.Windows.Forms.UserControl, IConfigView
	{
		/// <summary>
		/// Separates extensions both when joining and when splitting them; the static constructor
		/// sets it to a space.
		/// </summary>
		public static readonly char ValueSeparator;
		/// <summary>
		/// Never assigned, so it stays 0: the category is the first column, ahead of the three
		/// indexes below.
		/// </summary>
		public readonly int CategoryIndex;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ColumnHeader categoryColumn;
		private System.Windows.Forms.ColumnHeader extensionsColumn;
		private System.Windows.Forms.ColumnHeader toColumn;
		private StrikeButton menuButton;
		private System.Windows.Forms.Button editButton;
		private HeaderGroupBox constraintsGroup;
		private System.Windows.Forms.Button fileNameButton;
		private System.Windows.Forms.Button descriptionButton;
		private Velrinia.WebSpider.ProjectContext project;
		private System.Windows.Forms.PictureBox constraintsPicture;
		private System.Windows.Forms.Label descriptionLabel;
		private System.Windows.Forms.Label fileNameLabel;
		/// <summary>
		/// Holds the controls that InitializeComponent creates into it, together with the host
		/// options that BuildContextMenu reads.
		/// </summary>
		private ConstraintBuilder.DecodeHelpers.FormControls formControls;
		/// <summary>
		/// Splits context-menu text back into category and extensions in OnMenuItemClick.
		/// </summary>
		public readonly char ColonSeparator = ':';
		public readonly int ExtensionsIndex = 1;
		public readonly int FromIndex = 2;
		public readonly int ToIndex = 3;

		public FileTypesPanel(Velrinia.WebSpider.ProjectContext a, ProjectHost2 b) : base()
		{
			// Options must be set before BuildContextMenu reads it, and menuButton exists only
			// after InitializeComponent, so these calls cannot be reordered.
			formControls.Options = b;
			InitializeComponent();
			menuButton.SetShowLine(true);
			project = a;
			BuildContextMenu();
			ControlStyler2.ApplyThemeToCollection(this.Controls);
		}

		public static void FitButtonText(System.Windows.Forms.Button a, string b)
		{
			Graphics graphics = a.CreateGraphics();
			float suffixWidth = graphics.MeasureString(b, a.Font, a.ClientSize.Width).Width;
			float textWidth = graphics.MeasureString(a.Text, a.Font, a.ClientSize.Width).Width;
			float padWidth = graphics.MeasureString(ExtensionHelpers.k(387219338, 28, 2), a.Font, a.ClientSize.Width).Width;
			// The cast truncates before the integer halving: a width of 108 with widths of 20, 40
			// and 4 gives (48 / 4) = 12, then 6 pad strings on each side. A negative count skips
			// both loops.
			int padCount = (int)((a.ClientSize.Width - suffixWidth - textWidth) / padWidth) / 2;
			string text = StringCodec.ResolveString(0, 'Ð', 1527787341);
			for (int i = 0; i < padCount; i++)
			{
				text = string.Concat(text, ExtensionHelpers.k(387219342, 17, 6));
			}
			text = string.Concat(text, a.Text);
			for (int i = 0; i < padCount; i++)
			{
				text = string.Concat(text, ExtensionHelpers.k(387219337, 19, 1));
			}
			text = string.Concat(text, b);
			a.Text = text;
			graphics.Dispose();
		}

		protected override void Dispose(bool a)
		{
			if (a && components != null)
			{
				components.Dispose();
			}
			base.Dispose(a);
		}

		/// <summary>
		/// Builds two group boxes inside Host. The lower one, at y 212, holds the three constraint
		/// buttons with their labels and picture. The upper one holds the four-column list view
		/// plus the menu, edit and remove buttons; OkButton is wired to OnRemoveClick.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(FileTypesPanel));
			formControls.Host = new System.Windows.Forms.Panel();
			constraintsGroup = new HeaderGroupBox();
			constraintsPicture = new System.Windows.Forms.PictureBox();
			fileNameButton = new System.Windows.Forms.Button();
			formControls.CancelButton = new System.Windows.Forms.Button();
			descriptionButton = new System.Windows.Forms.Button();
			fileNameLabel = new System.Windows.Forms.Label();
			formControls.Caption = new System.Windows.Forms.Label();
			descriptionLabel = new System.Windows.Forms.Label();
			formControls.Owner = new HeaderGroupBox();
			formControls.Preview = new System.Windows.Forms.PictureBox();
			formControls.OkButton = new System.Windows.Forms.Button();
			editButton = new System.Windows.Forms.Button();
			menuButton = new StrikeButton();
			formControls.ListView = new System.Windows.Forms.ListView();
			categoryColumn = new System.Windows.Forms.ColumnHeader();
			extensionsColumn = new System.Windows.Forms.ColumnHeader();
			formControls.HeaderColumn = new System.Windows.Forms.ColumnHeader();
			toColumn = new System.Windows.Forms.ColumnHeader();
			formControls.Host.SuspendLayout();
			constraintsGroup.SuspendLayout();
			formControls.Owner.SuspendLayout();
			this.SuspendLayout();

			formControls.Host.Controls.AddRange(new System.Windows.Forms.Control[] { constraintsGroup, formControls.Owner });
			formControls.Host.Name = ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371335, 13L);
			formControls.Host.Size = new System.Drawing.Size(416, 368);
			formControls.Host.TabIndex = 1;

			constraintsGroup.Controls.AddRange(new System.Windows.Forms.Control[] { constraintsPicture, fileNameButton, formControls.CancelButton, descriptionButton, fileNameLabel, formControls.Caption, descriptionLabel });
			constraintsGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			constraintsGroup.Location = new System.Drawing.Point(15, 212);
			constraintsGroup.Name = ExecAction.DecryptString(6, null, 531696972, 3);
			constraintsGroup.Size = new System.Drawing.Size(384, 128);
			constraintsGroup.TabIndex = 13;
			constraintsGroup.TabStop = false;
			constraintsGroup.Text = CollectionCloner.V(6, 16, 425938973, null);

			constraintsPicture.Image = (System.Drawing.Bitmap)resources.GetObject(ControlHelpers2.ResourceDecoder.DecodeString(1, 1336371560, 5L));
			constraintsPicture.Location = new System.Drawing.Point(8, 24);
			constraintsPicture.Name = StringDecoder.DecodeString(1133278531, 11L, 8, 0L);
			constraintsPicture.Size = new System.Drawing.Size(32, 32);
			constraintsPicture.TabIndex = 6;
			constraintsPicture.TabStop = false;

			fileNameButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			fileNameButton.Location = new System.Drawing.Point(268, 88);
			fileNameButton.Name = ExecAction.DecryptString(0, null, 531696105, 7);
			fileNameButton.Size = new System.Drawing.Size(108, 23);
			fileNameButton.TabIndex = 5;
			fileNameButton.Text = StringDecoder3.DecodeString(8, 1820859037, null);
			fileNameButton.Click += new System.EventHandler(OnFileNameClick);

			formControls.CancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			formControls.CancelButton.Location = new System.Drawing.Point(268, 56);
			formControls.CancelButton.Name = StringDecoder3.DecodeString(3, 1820859315, null);
			formControls.CancelButton.Size = new System.Drawing.Size(108, 23);
			formControls.CancelButton.TabIndex = 4;
			formControls.CancelButton.Text = StringDecoder.DecodeString(1133278537, 7L, 6, 11L);
			formControls.CancelButton.Click += new System.EventHandler(OnUrlClick);

			descriptionButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			descriptionButton.Location = new System.Drawing.Point(268, 24);
			descriptionButton.Name = ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371329, 2L);
			descriptionButton.Size = new System.Drawing.Size(108, 23);
			descriptionButton.TabIndex = 3;
			descriptionButton.Text = CollectionCloner.V(8, 25, 425938996, null);
			descriptionButton.Click += new System.EventHandler(OnDescriptionClick);

			fileNameLabel.Location = new System.Drawing.Point(48, 88);
			fileNameLabel.Name = StringCodec.ResolveString(3, '\u0017', 1527787127);
			fileNameLabel.Size = new System.Drawing.Size(176, 16);
			fileNameLabel.TabIndex = 2;
			fileNameLabel.Text = ExecAction.DecryptString(3, null, 531696944, 3);

			formControls.Caption.Location = new System.Drawing.Point(48, 56);
			formControls.Caption.Name = StringDecoder3.DecodeString(0, 1820859143, null);
			formControls.Caption.Size = new System.Drawing.Size(160, 16);
			formControls.Caption.TabIndex = 1;
			formControls.Caption.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(23, 1361769944, 6, 5);

			descriptionLabel.Location = new System.Drawing.Point(48, 24);
			descriptionLabel.Name = StringCodec.ResolveString(7, 'E', 1527787124);
			descriptionLabel.Size = new System.Drawing.Size(192, 16);
			descriptionLabel.TabIndex = 0;
			descriptionLabel.Text = ExecAction.DecryptString(8, null, 531696938, 6);

			formControls.Owner.Controls.AddRange(new System.Windows.Forms.Control[] { formControls.Preview, formControls.OkButton, editButton, menuButton, formControls.ListView });
			formControls.Owner.FlatStyle = System.Windows.Forms.FlatStyle.System;
			formControls.Owner.Location = new System.Drawing.Point(15, 20);
			formControls.Owner.Name = ExtensionHelpers.k(387218513, 23, 8);
			formControls.Owner.Size = new System.Drawing.Size(384, 182);
			formControls.Owner.TabIndex = 12;
			formControls.Owner.TabStop = false;
			formControls.Owner.Text = ConfigHolder.TypeLookup.h(8, typeof(AppSession.yg), null, 2095205333);

			formControls.Preview.Image = (System.Drawing.Bitmap)resources.GetObject(ExecAction.DecryptString(12, null, 531697138, 0));
			formControls.Preview.Location = new System.Drawing.Point(8, 24);
			formControls.Preview.Name = StringDecoder3.DecodeString(4, 1820859312, null);
			formControls.Preview.Size = new System.Drawing.Size(32, 32);
			formControls.Preview.TabIndex = 4;
			formControls.Preview.TabStop = false;

			formControls.OkButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			formControls.OkButton.Location = new System.Drawing.Point(268, 148);
			formControls.OkButton.Name = ExtensionHelpers.k(387218631, 14, 4);
			formControls.OkButton.Size = new System.Drawing.Size(108, 23);
			formControls.OkButton.TabIndex = 3;
			formControls.OkButton.Text = ExtensionHelpers.k(387218494, 5, 0);
			formControls.OkButton.Click += new System.EventHandler(OnRemoveClick);

			editButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			editButton.Location = new System.Drawing.Point(158, 148);
			editButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361769658, 4, 4);
			editButton.Size = new System.Drawing.Size(108, 23);
			editButton.TabIndex = 2;
			editButton.Text = ExtensionHelpers.k(387218480, 11, 5);
			editButton.Click += new System.EventHandler(OnEditClick);

			menuButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			menuButton.Location = new System.Drawing.Point(48, 148);
			menuButton.Name = ConfigHolder.TypeLookup.h(2, typeof(tP), null, 2095204974);
			menuButton.Size = new System.Drawing.Size(108, 23);
			menuButton.TabIndex = 1;
			menuButton.Text = StringDecoder.DecodeString(1133278527, 15L, 2, 11L);
			menuButton.Click += new System.EventHandler(OnMenuButtonClick);

			formControls.ListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { categoryColumn, extensionsColumn, formControls.HeaderColumn, toColumn });
			formControls.ListView.FullRowSelect = true;
			formControls.ListView.GridLines = true;
			formControls.ListView.HideSelection = false;
			formControls.ListView.Location = new System.Drawing.Point(48, 24);
			formControls.ListView.MultiSelect = false;
			formControls.ListView.Name = StringCodec.ResolveString(1, 'p', 1527787389);
			formControls.ListView.Size = new System.Drawing.Size(326, 120);
			formControls.ListView.TabIndex = 0;
			formControls.ListView.View = System.Windows.Forms.View.Details;

			categoryColumn.Text = CollectionCloner.V(2, 30, 425939319, null);
			categoryColumn.Width = 55;
			extensionsColumn.Text = ExecAction.DecryptString(6, null, 531695644, 4);
			extensionsColumn.Width = 147;
			formControls.HeaderColumn.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 10, 7L, 296619908);
			toColumn.Text = StringCodec.ResolveString(7, '¼', 1527787317);

			this.Controls.AddRange(new System.Windows.Forms.Control[] { formControls.Host });
			this.Name = StringDecoder.DecodeString(1133278499, 7L, 0, 0L);
			this.Size = new System.Drawing.Size(416, 376);
			formControls.Host.ResumeLayout(false);
			constraintsGroup.ResumeLayout(false);
			formControls.Owner.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public void DisposeResources()
		{
			this.Dispose(true);
		}

		public System.Windows.Forms.Control GetMenuButton()
		{
			return menuButton;
		}

		public string GetTitleText()
		{
			return ExtensionHelpers.k(387219003, 22, 5);
		}

		public string GetDescriptionText()
		{
			return StringCodec.ResolveString(3, 'ª', 1527787020);
		}

		public void ResetConstraints()
		{
			project.downloadConstrains.InitializeFields();
		}

		/// <summary>
		/// Returns null for null input, or when NumericHelpers.MatchesText accepts the text.
		/// Otherwise the text is normalized, passed through StringConcatenator.o, and split on the
		/// space separator; String.Split keeps empty entries between adjacent separators.
		/// </summary>
		public static string[] SplitWords(string a)
		{
			if (a == null)
			{
				return null;
			}
			if (NumericHelpers.MatchesText(a))
			{
				return null;
			}
			string trimmed = NetworkUtilities.NormalizePathText<string>(a, 226, '°');
			string separator = StringDecoder.DecodeString(1133278926, 5L, 3, 5L);
			a = StringConcatenator.o<string, string, string>(trimmed, separator, ValueSeparator.ToString(), 903, 911);
			return a.Split(new char[] { ValueSeparator });
		}

		/// <summary>
		/// Each extension is followed by the separator, so the result ends with a space:
		/// ["jpg","png"] gives the starting string plus "jpg png ". The array must not be null.
		/// </summary>
		public static string JoinExtensions(string[] a)
		{
			string result = StringCodec.ResolveString(8, 'è', 1527787333);
			for (int n = 0; n < a.Length; n++)
			{
				result = string.Concat(result, a[n], ValueSeparator);
			}
			return result;
		}

		/// <summary>
		/// A from value of -1 takes the fixed-text branch; any other value is written as number,
		/// separator, then the unit name indexed by unitFrom.
		/// </summary>
		public static string FormatFrom(Velrinia.WebSpider.SizeRange a)
		{
			if (a.from == -1d)
			{
				return StringCodec.ResolveString(1, 'Ê', 1527787340);
			}
			return PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(a.from.ToString(), ExtensionHelpers.k(387219336, 11, 0), SizeRangeDialog.UnitNames[a.unitFrom], 876, 783);
		}

		/// <summary>
		/// Mirrors FormatFrom for the upper bound, checking -1 and using unitTo.
		/// </summary>
		public static string FormatTo(Velrinia.WebSpider.SizeRange a)
		{
			if (a.to == -1d)
			{
				return StringCodec.ResolveString(0, 'Ú', 1527787341);
			}
			return PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(a.to.ToString(), ExtensionHelpers.k(387219328, 23, 8), SizeRangeDialog.UnitNames[a.unitTo], 230, 133);
		}

		public void RefreshFileTypeList()
		{
			formControls.ListView.Items.Clear();
			// Each rule becomes one row whose columns match CategoryIndex, ExtensionsIndex,
			// FromIndex and ToIndex, which SaveFileTypes reads back.
			foreach (Velrinia.WebSpider.DownloadConstrains.FileTypeSizeInfo info in project.downloadConstrains.GetFileTypeSizeList())
			{
				formControls.ListView.Items.Add(new System.Windows.Forms.ListViewItem(new string[]
				{
					info.category,
					JoinExtensions(info.extensions),
					FormatFrom(info.sizeRange),
					FormatTo(info.sizeRange)
				}));
			}
			this.UpdateButtonStates();
		}

		/// <summary>
		/// Each button is passed true when at least one of its two kinds is not enabled. The pairs
		/// are None/Low for the description button, Medium/High for CancelButton, and
		/// Critical/Fatal for the file-name button.
		/// </summary>
		public void UpdateButtonStates()
		{
			ParsingSettingsPanel.ApplyLabelState(descriptionButton, !project.downloadConstrains.IsKindEnabled(NetworkUtilities.ErrorLevel.None) || !project.downloadConstrains.IsKindEnabled(NetworkUtilities.ErrorLevel.Low));
			ParsingSettingsPanel.ApplyLabelState(formControls.CancelButton, !project.downloadConstrains.IsKindEnabled(NetworkUtilities.ErrorLevel.Medium) || !project.downloadConstrains.IsKindEnabled(NetworkUtilities.ErrorLevel.High));
			ParsingSettingsPanel.ApplyLabelState(fileNameButton, !project.downloadConstrains.IsKindEnabled(NetworkUtilities.ErrorLevel.Critical) || !project.downloadConstrains.IsKindEnabled(NetworkUtilities.ErrorLevel.Fatal));
		}

		public bool TrySave()
		{
			return this.SaveFileTypes();
		}

		void IConfigView.yo()
		{
			this.DisposeResources();
		}

		System.Windows.Forms.Control IConfigView.yn()
		{
			return this.GetMenuButton();
		}

		string IConfigView.yx()
		{
			return this.GetTitleText();
		}

		string IConfigView.yy()
		{
			return this.GetDescriptionText();
		}

		void IConfigView.yw()
		{
			this.RefreshFileTypeList();
		}

		bool IConfigView.ye()
		{
			// Both this member and yh end in SaveFileTypes; yh goes through TrySave.
			return this.SaveFileTypes();
		}

		bool IConfigView.yh()
		{
			return this.TrySave();
		}

		public bool SaveFileTypes()
		{
			// Existing file types are cleared first, so the list view replaces the stored rules
			// rather than merging with them.
			project.GetDownloadConstraints().ResetFileTypes();
			foreach (System.Windows.Forms.ListViewItem item in formControls.ListView.Items)
			{
				string extensions = item.SubItems[ExtensionsIndex].Text;
				// A parse result that is not a SizeRange reaches AddFileType as null through the
				// as cast.
				object range = SizeRangeDialog.ParseSizeRange(item.SubItems[FromIndex].Text, item.SubItems[ToIndex].Text);
				project.GetDownloadConstraints().AddFileType(item.SubItems[CategoryIndex].Text, SplitWords(extensions), range as Velrinia.WebSpider.SizeRange);
			}
			// Returns true in every case; no row can make the save report failure.
			return true;
		}

		protected void BuildContextMenu()
		{
			Velrinia.WebSpider.DownloadConstrains.FileTypeSizeInfo[] favorites = formControls.Options.GetApplicationContext().myFavoritesOptions.myFavoriteFileTypes;
			// With no favorites, no context menu is created, and OnMenuButtonClick then does
			// nothing.
			if (favorites == null)
			{
				return;
			}
			menuButton.ContextMenu = new System.Windows.Forms.ContextMenu();
			System.EventHandler handler = new System.EventHandler(OnMenuItemClick);
			for (int n = 0; n < favorites.Length; n++)
			{
				Velrinia.WebSpider.DownloadConstrains.FileTypeSizeInfo info = favorites[n];
				// The item text is category, colon, a fixed string, then the joined extensions.
				// OnMenuItemClick splits on that colon, so a colon inside a category shifts the
				// parts.
				menuButton.ContextMenu.MenuItems.Add(string.Concat(new object[]
				{
					info.category,
					ColonSeparator,
					ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(25, 1361769916, 4, 7),
					JoinExtensions(info.extensions)
				}), handler);
			}
			// This last item shares the handler; any item whose text has no colon opens the editor
			// for a new row instead.
			menuButton.ContextMenu.MenuItems.Add(ExtensionHelpers.k(387219165, 5, 5), handler);
		}

		private void OnMenuButtonClick(object a, System.EventArgs b)
		{
			if (menuButton.ContextMenu == null)
			{
				return;
			}
			// Opens the menu directly below the button's left edge.
			menuButton.ContextMenu.Show(menuButton, new System.Drawing.Point(0, menuButton.Size.Height));
		}

		protected void OnMenuItemClick(object a, System.EventArgs b)
		{
			if (!(a is System.Windows.Forms.MenuItem))
			{
				return;
			}
			string text = ((System.Windows.Forms.MenuItem)a).Text;
			string[] parts = text.Split(new char[] { ColonSeparator });
			// Only the first two parts are used, so any extra colons in the extensions are
			// dropped.
			if (parts.Length > 1)
			{
				formControls.ListView.Items.Add(new System.Windows.Forms.ListViewItem(new string[]
				{
					NetworkUtilities.NormalizePathText<string>(parts[0], 294, 'Ŵ'),
					NetworkUtilities.NormalizePathText<string>(parts[1], 719, 'ʝ'),
					StringCodec.ResolveString(5, 'c', 1527787336),
					StringCodec.ResolveString(0, 'Õ', 1527787341)
				}));
				return;
			}
			EditFileTypeItem(formControls.ListView, false, null, null, null, null);
		}

		/// <summary>
		/// When b is false the result is appended. When b is true it replaces the first selected
		/// row, and it is discarded if nothing is selected. The four strings prefill the dialog in
		/// column order.
		/// </summary>
		public static void EditFileTypeItem(System.Windows.Forms.ListView a, bool b, string f, string h, string n, string o)
		{
			SizeRangeDialog dialog = new SizeRangeDialog();
			if (f != null)
			{
				dialog.SetWidthText(f);
			}
			if (h != null)
			{
				dialog.SetHeightText(h);
			}
			if (n != null)
			{
				dialog.SetMaximum(n);
			}
			if (o != null)
			{
				dialog.SetMinimum(o);
			}
			if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}
			Velrinia.WebSpider.SizeRange range = dialog.GetSizeRange() as Velrinia.WebSpider.SizeRange;
			string[] units = SizeRangeDialog.UnitNames;
			string fromText = StringCodec.ResolveString(8, '5', 1527787333);
			string toText = StringCodec.ResolveString(3, 'm', 1527787342);
			// A bound of -1 keeps the preset text. Otherwise, for example, from 10 with unitFrom 1
			// gives "10", the separator, then UnitNames[1].
			if (range.from != -1d)
			{
				fromText = string.Concat((object)range.from, ExtensionHelpers.k(387219341, 9, 5), units[range.unitFrom]);
			}
			if (range.to != -1d)
			{
				toText = string.Concat((object)range.to, ExtensionHelpers.k(387219328, 21, 8), units[range.unitTo]);
			}
			// The dialog's width and height texts become the category and extensions columns.
			System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[]
			{
				dialog.GetWidthText(),
				dialog.GetHeightText(),
				fromText,
				toText
			});
			if (!b)
			{
				a.Items.Add(item);
			}
			else if (a.SelectedIndices.Count > 0)
			{
				a.Items[a.SelectedIndices[0]] = item;
			}
			dialog.Dispose();
		}

		private void OnEditClick(object a, System.EventArgs b)
		{
			if (formControls.ListView.SelectedIndices.Count < 1)
			{
				return;
			}
			System.Windows.Forms.ListViewItem item = formControls.ListView.SelectedItems[0];
			// Passes the selected row's four columns in the order EditFileTypeItem uses to prefill
			// the dialog.
			EditFileTypeItem(formControls.ListView, true, item.SubItems[CategoryIndex].Text, item.SubItems[ExtensionsIndex].Text, item.SubItems[FromIndex].Text, item.SubItems[ToIndex].Text);
		}

		private void OnRemoveClick(object a, System.EventArgs b)
		{
			// MultiSelect is off, so at most one row is removed.
			foreach (System.Windows.Forms.ListViewItem item in formControls.ListView.SelectedItems)
			{
				formControls.ListView.Items.Remove(item);
			}
		}

		private void OnDescriptionClick(object a, System.EventArgs b)
		{
			// The project field is passed by ref, so the dialog can replace it; the button states
			// are recomputed afterwards from whatever project results.
			new ConstraintsDialog(ConstraintsDialog.ModeEdit, ref project).ShowDialog(this);
			this.UpdateButtonStates();
		}

		private void OnUrlClick(object a, System.EventArgs b)
		{
			ConstraintsDialog dialog = new ConstraintsDialog(ConstraintsDialog.ModeEdit, ref project);
			// The same dialog as OnDescriptionClick, but with focus moved to another input before
			// it is shown.
			dialog.FocusExcludeBox();
			dialog.ShowDialog(this);
			this.UpdateButtonStates();
		}

		private void OnFileNameClick(object a, System.EventArgs b)
		{
			ConstraintsDialog dialog = new ConstraintsDialog(ConstraintsDialog.ModeEdit, ref project);
			dialog.FocusDepthBox();
			dialog.ShowDialog(this);
			this.UpdateButtonStates();
		}

		static FileTypesPanel()
		{
			// Bootstrap.Q runs before the separator is set, which can only happen here because
			// ValueSeparator is static readonly.
			Bootstrap.Q();
			ValueSeparator = ' ';
		}
	}
}

/*
 * Shows a modal WinForms dialog that collects a width text, a height text and an optional
 * two-bound size range, where each bound is a number plus a unit picked from a four-entry list.
 * Callers may preload the fields with the Set methods, show the dialog, then read results with the
 * Get methods. GetSizeRange returns only what the OK handler last stored in the shared sizeFields
 * model. The static parsers turn "number unit" strings into a SizeRange against the same UnitNames
 * table, with -1 marking an absent bound.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Velrinia.WebSpider;


namespace Utilities
{
	public class SizeRangeDialog : Form
	{
		public readonly string InvalidEntryMessage = ExecAction.DecryptString(15, null, 531694392, 8);
		public readonly string RangeErrorMessage = ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 8, 13L, 296618371);
		public readonly string ValidationMessage = StringDecoder3.DecodeString(3, 1820857337, null);
		public readonly string ExceptionMessage = ExtensionHelpers.DecodeString(387215661, 27, 0);
		
		/// <summary>
		/// Filled by the static constructor. A unit is an index into this array, and the Set
		/// methods treat it as the same index as the unit combo boxes' SelectedIndex.
		/// </summary>
		public static string[] UnitNames;
		
		Label widthLabel;
		TextBox widthTextBox;
		Label heightLabel;
		Label fromLabel;
		ComboBox fromUnitComboBox;
		Button okButton;
		Button cancelButton;
		Container components;
		/// <summary>
		/// Holds several controls plus the Range result. It must exist before InitializeComponent
		/// runs, because that method assigns controls into it.
		/// </summary>
		ControlFinder.SizeRangeNamespaceHelper.SizeRangeModel sizeFields;
		
		public SizeRangeDialog()
		{
			sizeFields = new ControlFinder.SizeRangeNamespaceHelper.SizeRangeModel();
			InitializeComponent();
			// Both unit lists start at index 1, which matches the default unit that ParseSizeRange
			// uses.
			sizeFields.ToUnitComboBox.SelectedIndex = 1;
			fromUnitComboBox.SelectedIndex = 1;
			ActiveControl = widthTextBox;
			ControlStyler2.ApplyThemeToCollection(Controls);
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			widthLabel = new Label();
			widthTextBox = new TextBox();
			heightLabel = new Label();
			sizeFields.HeightTextBox = new TextBox();
			fromLabel = new Label();
			sizeFields.FromTextBox = new TextBox();
			fromUnitComboBox = new ComboBox();
			sizeFields.ToLabel = new Label();
			sizeFields.ToTextBox = new TextBox();
			sizeFields.ToUnitComboBox = new ComboBox();
			okButton = new Button();
			cancelButton = new Button();
			sizeFields.NoteLabel = new Label();
			SuspendLayout();
			
			widthLabel.Location = new Point(24, 16);
			widthLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(4, 1361769962, 8, 2);
			widthLabel.Size = new Size(352, 23);
			widthLabel.TabIndex = 0;
			widthLabel.Text = StringDecoder3.DecodeString(0, 1820857141, null);
			
			widthTextBox.Location = new Point(24, 32);
			widthTextBox.Name = StringCodec.ResolveString(0, '\u000E', 1527787442);
			widthTextBox.Size = new Size(344, 20);
			widthTextBox.TabIndex = 1;
			widthTextBox.Text = StringCodec.ResolveString(1, 'ù', 1527787340);
			
			heightLabel.Location = new Point(24, 64);
			heightLabel.Name = StringCodec.ResolveString(8, '5', 1527787283);
			heightLabel.Size = new Size(344, 32);
			heightLabel.TabIndex = 2;
			heightLabel.Text = StringDecoder3.DecodeString(5, 1820857206, null);
			
			sizeFields.HeightTextBox.Location = new Point(24, 94);
			sizeFields.HeightTextBox.Name = CollectionCloner.DecodeString(3, 22, 425939273, null);
			sizeFields.HeightTextBox.Size = new Size(344, 20);
			sizeFields.HeightTextBox.TabIndex = 3;
			sizeFields.HeightTextBox.Text = StringCodec.ResolveString(3, '\u009F', 1527787342);
			
			fromLabel.Location = new Point(24, 160);
			fromLabel.Name = StringDecoder3.DecodeString(5, 1820859150, null);
			fromLabel.Size = new Size(88, 23);
			fromLabel.TabIndex = 4;
			fromLabel.Text = StringDecoder3.DecodeString(3, 1820857079, null);
			
			sizeFields.FromTextBox.Location = new Point(102, 160);
			sizeFields.FromTextBox.Name = StringDecoder3.DecodeString(2, 1820858620, null);
			sizeFields.FromTextBox.TabIndex = 5;
			sizeFields.FromTextBox.Text = StringCodec.ResolveString(2, '\u0015', 1527787343);
			
			fromUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			fromUnitComboBox.Items.AddRange(new object[] {
				ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 14, 12L, 296618448),
				ControlHelpers2.ResourceDecoder.DecodeString(8, 1336372797, 10L),
				ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 10, 4L, 296618460),
				ControlHelpers2.ResourceDecoder.DecodeString(4, 1336372788, 9L)});
			fromUnitComboBox.Location = new Point(206, 160);
			fromUnitComboBox.Name = ExtensionHelpers.DecodeString(387218521, 13, 0);
			fromUnitComboBox.Size = new Size(56, 21);
			fromUnitComboBox.TabIndex = 6;
			
			sizeFields.ToLabel.Location = new Point(24, 192);
			sizeFields.ToLabel.Name = StringDecoder3.DecodeString(6, 1820859314, null);
			sizeFields.ToLabel.Size = new Size(88, 23);
			sizeFields.ToLabel.TabIndex = 7;
			sizeFields.ToLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(11, 1361768947, 14, 1);
			
			sizeFields.ToTextBox.Location = new Point(102, 192);
			sizeFields.ToTextBox.Name = StringDecoder3.DecodeString(2, 1820858838, null);
			sizeFields.ToTextBox.TabIndex = 8;
			sizeFields.ToTextBox.Text = StringCodec.ResolveString(3, '7', 1527787342);
			
			sizeFields.ToUnitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			sizeFields.ToUnitComboBox.Items.AddRange(new object[] {
				ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 11, 11L, 296618448),
				ControlHelpers2.ResourceDecoder.DecodeString(5, 1336372784, 14L),
				ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 14, 13L, 296618461),
				ControlHelpers2.ResourceDecoder.DecodeString(5, 1336372789, 5L)});
			sizeFields.ToUnitComboBox.Location = new Point(206, 192);
			sizeFields.ToUnitComboBox.Name = ExecAction.DecryptString(3, null, 531696110, 0);
			sizeFields.ToUnitComboBox.Size = new Size(56, 21);
			sizeFields.ToUnitComboBox.TabIndex = 9;
			
			okButton.FlatStyle = FlatStyle.System;
			okButton.Location = new Point(296, 160);
			okButton.Name = ConfigHolder.TypeLookup.DecodeString(5, typeof(ControlFinder.SizeRangeNamespaceHelper), null, 2095204969);
			okButton.TabIndex = 10;
			okButton.Text = ExecAction.DecryptString(13, null, 531696554, 0);
			okButton.Click += new EventHandler(OnOkClick);
			
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.FlatStyle = FlatStyle.System;
			cancelButton.Location = new Point(296, 192);
			cancelButton.Name = StringCodec.ResolveString(2, 'X', 1527787324);
			cancelButton.TabIndex = 11;
			cancelButton.Text = ControlHelpers2.ResourceDecoder.DecodeString(5, 1336371377, 6L);
			cancelButton.Click += new EventHandler(OnCancelClick);
			
			sizeFields.NoteLabel.Location = new Point(24, 128);
			sizeFields.NoteLabel.Name = ExecAction.DecryptString(6, null, 531695777, 2);
			sizeFields.NoteLabel.Size = new Size(264, 32);
			sizeFields.NoteLabel.TabIndex = 12;
			sizeFields.NoteLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(15, 1361768938, 5, 8);
			
			AcceptButton = okButton;
			AutoScaleBaseSize = new Size(5, 13);
			CancelButton = cancelButton;
			ClientSize = new Size(392, 232);
			Controls.AddRange(new Control[] {
				sizeFields.NoteLabel,
				cancelButton,
				okButton,
				sizeFields.ToUnitComboBox,
				sizeFields.ToTextBox,
				sizeFields.ToLabel,
				fromUnitComboBox,
				sizeFields.FromTextBox,
				fromLabel,
				sizeFields.HeightTextBox,
				heightLabel,
				widthTextBox,
				widthLabel});
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = ExecAction.DecryptString(3, null, 531694338, 1);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = ExtensionHelpers.DecodeString(387215864, 17, 5);
			ResumeLayout(false);
		}
		
		/// <summary>
		/// Splits at the last space, so "10 X" gives number "10" and unit "X". On null or the
		/// sentinel text, value becomes -1 and unit is left untouched. An unmatched unit leaves
		/// unit equal to UnitNames.Length. Text with no space makes Substring(0, -1) throw, and a
		/// bad number makes double.Parse throw.
		/// </summary>
		public static void ParseSizeValue(string text, ref double value, ref int unit)
		{
			if(text == null || text == StringCodec.ResolveString(0, 'µ', 1527787341)) {
				value = -1.0;
				return;
			}
			int space = text.LastIndexOf(' ');
			string unitText = NetworkUtilities.NormalizePathText<string>(text.Substring(space + 1), 284, 'Ŏ');
			string number = NetworkUtilities.NormalizePathText<string>(text.Substring(0, space), 270, 'Ŝ');
			value = double.Parse(number);
			for(unit = 0; unit < UnitNames.Length; unit++) {
				if(unitText.Equals(UnitNames[unit]))
					return;
			}
		}
		
		/// <summary>
		/// A missing bound stays -1 with unit 1 because ParseSizeValue returns before touching the
		/// unit.
		/// </summary>
		public static SizeRange ParseSizeRange(string from, string to)
		{
			double fromValue = -1.0;
			double toValue = -1.0;
			int fromUnit = 1;
			int toUnit = 1;
			ParseSizeValue(from, ref fromValue, ref fromUnit);
			ParseSizeValue(to, ref toValue, ref toUnit);
			return new SizeRange(fromValue, fromUnit, toValue, toUnit);
		}
		
		public void SetWidthText(string text)
		{
			widthTextBox.Text = text;
		}
		
		public void SetHeightText(string text)
		{
			sizeFields.HeightTextBox.Text = text;
		}
		
		/// <summary>
		/// Writes into the From box and its unit list. An unknown unit keeps the current selection,
		/// and if names repeat the last match wins.
		/// </summary>
		public void SetMaximum(string text)
		{
			if(text == null || text == StringCodec.ResolveString(2, 'ê', 1527787343))
				return;
			int space = text.LastIndexOf(' ');
			string unitText = text.Substring(space + 1);
			sizeFields.FromTextBox.Text = text.Substring(0, space);
			for(int i = 0; i < UnitNames.Length; i++) {
				if(unitText == UnitNames[i])
					fromUnitComboBox.SelectedIndex = i;
			}
		}
		
		/// <summary>
		/// Same as SetMaximum but fills the To box and its unit list.
		/// </summary>
		public void SetMinimum(string text)
		{
			if(text == null || text == StringCodec.ResolveString(0, ':', 1527787341))
				return;
			int space = text.LastIndexOf(' ');
			string unitText = text.Substring(space + 1);
			sizeFields.ToTextBox.Text = text.Substring(0, space);
			for(int i = 0; i < UnitNames.Length; i++) {
				if(unitText == UnitNames[i])
					sizeFields.ToUnitComboBox.SelectedIndex = i;
			}
		}
		
		public string GetWidthText()
		{
			return widthTextBox.Text;
		}
		
		public string GetHeightText()
		{
			return sizeFields.HeightTextBox.Text;
		}
		
		public SizeRange GetSizeRange()
		{
			return sizeFields.Range;
		}
		
		void OnOkClick(object sender, EventArgs e)
		{
			sizeFields.HeightTextBox.Text = sizeFields.HeightTextBox.Text.Trim();
			// Width is checked before height, so only the first failing field is reported and
			// focused.
			if(NetworkUtilities.NormalizePathText<string>(widthTextBox.Text, 315, 'ũ') == StringCodec.ResolveString(3, 'M', 1527787342)) {
				MessageDialog.ShowSimpleDialog(this, null, Text, InvalidEntryMessage, null);
				ActiveControl = widthTextBox;
			} else if(NetworkUtilities.NormalizePathText<string>(sizeFields.HeightTextBox.Text, 89, '\u000B') == StringCodec.ResolveString(2, 'é', 1527787343)) {
				MessageDialog.ShowSimpleDialog(this, null, Text, RangeErrorMessage, null);
				ActiveControl = sizeFields.HeightTextBox;
			} else {
				string message = null;
				double from = -1.0;
				double to = -1.0;
				try {
					// A bound whose box holds the sentinel text stays -1.
					if(sizeFields.FromTextBox.Text != StringCodec.ResolveString(2, '¹', 1527787343))
						from = double.Parse(sizeFields.FromTextBox.Text);
					if(sizeFields.ToTextBox.Text != StringCodec.ResolveString(8, '\u001C', 1527787333))
						to = double.Parse(sizeFields.ToTextBox.Text);
					sizeFields.Range = new SizeRange(from, fromUnitComboBox.SelectedIndex, to, sizeFields.ToUnitComboBox.SelectedIndex);
					// The order check runs only when an upper bound was given.
					if(to != -1.0 && sizeFields.Range.GetFromBytes() > sizeFields.Range.GetToBytes())
						message = ValidationMessage;
				} catch {
					message = ExceptionMessage;
				}
				if(message == null) {
					// Setting DialogResult closes the modal dialog.
					DialogResult = DialogResult.OK;
				} else {
					MessageDialog.ShowSimpleDialog(this, null, Text, message, null);
					ActiveControl = sizeFields.FromTextBox;
				}
			}
			// Selects the focused text so the user can retype it directly.
			if(ActiveControl is TextBox)
				((TextBox) ActiveControl).SelectAll();
		}
		
		void OnCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
		
		/// <summary>
		/// Runs before UnitNames is first used, so the static parsers work without creating a
		/// dialog.
		/// </summary>
		static SizeRangeDialog()
		{
			UnitNames = new string[] {
				StringDecoder3.DecodeString(8, 1820859324, null),
				ControlHelpers2.ResourceDecoder.DecodeString(4, 1336372785, 6L),
				ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 3, 11L, 296618463),
				ControlHelpers2.ResourceDecoder.DecodeString(3, 1336372787, 0L)};
		}
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
	public class DelimiterSettingsDialog : Form
	{
		private Label urlLabel;
		private GroupBox rangeGroup;
		private RadioButton lettersRadio;
		private Label digitsLabel;
		private NumericUpDown fromValue;
		private NumericUpDown toValue;
		private TextBox fromCharBox;
		private TextBox toCharBox;
		private Label secondLabel;
		private Label middleLabel;
		private Label lastLabel;
		private TextBox secondPreview;
		private TextBox lastPreview;
		private Button okButton;
		private Container components;
		private PreferencePage.ControlGroup parts = new PreferencePage.ControlGroup();

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DelimiterSettingsDialog));
			parts.captionLabel = new Label();
			urlLabel = new Label();
			rangeGroup = new GroupBox();
			toCharBox = new TextBox();
			fromCharBox = new TextBox();
			parts.valueSpinner = new NumericUpDown();
			toValue = new NumericUpDown();
			fromValue = new NumericUpDown();
			parts.unitLabel = new Label();
			digitsLabel = new Label();
			parts.titleLabel = new Label();
			parts.hintLabel = new Label();
			lettersRadio = new RadioButton();
			parts.optionButton = new RadioButton();
			parts.pathTextBox = new TextBox();
			parts.detailLabel = new Label();
			secondLabel = new Label();
			middleLabel = new Label();
			lastLabel = new Label();
			parts.nameTextBox = new TextBox();
			secondPreview = new TextBox();
			lastPreview = new TextBox();
			okButton = new Button();
			parts.browseButton = new Button();
			rangeGroup.SuspendLayout();
			((ISupportInitialize)parts.valueSpinner).BeginInit();
			((ISupportInitialize)toValue).BeginInit();
			((ISupportInitialize)fromValue).BeginInit();
			SuspendLayout();
			parts.captionLabel.Location = new Point(10, 10);
			parts.captionLabel.Name = "pictureBox1";
			parts.captionLabel.Size = new Size(485, 50);
			parts.captionLabel.TabIndex = 0;
			parts.captionLabel.Text = resources.GetString("spider");
			urlLabel.Location = new Point(10, 65);
			urlLabel.Name = "_tab";
			urlLabel.Size = new Size(30, 21);
			urlLabel.TabIndex = 1;
			urlLabel.Text = "Topics";
			urlLabel.TextAlign = ContentAlignment.MiddleLeft;
			rangeGroup.Controls.Add(toCharBox);
			rangeGroup.Controls.Add(fromCharBox);
			rangeGroup.Controls.Add(parts.valueSpinner);
			rangeGroup.Controls.Add(toValue);
			rangeGroup.Controls.Add(fromValue);
			rangeGroup.Controls.Add(parts.unitLabel);
			rangeGroup.Controls.Add(digitsLabel);
			rangeGroup.Controls.Add(parts.titleLabel);
			rangeGroup.Controls.Add(parts.hintLabel);
			rangeGroup.Controls.Add(lettersRadio);
			rangeGroup.Controls.Add(parts.optionButton);
			rangeGroup.Location = new Point(10, 95);
			rangeGroup.Name = "groupBox1";
			rangeGroup.Size = new Size(485, 86);
			rangeGroup.TabIndex = 3;
			rangeGroup.TabStop = false;
			rangeGroup.Text = "Clear Parsers";
			toCharBox.Location = new Point(266, 51);
			toCharBox.MaxLength = 1;
			toCharBox.Name = "textBox1";
			toCharBox.Size = new Size(56, 20);
			toCharBox.TabIndex = 10;
			toCharBox.Text = "z";
			toCharBox.TextChanged += new EventHandler(OnToCharChanged);
			fromCharBox.Location = new Point(150, 51);
			fromCharBox.MaxLength = 1;
			fromCharBox.Name = "_startPage";
			fromCharBox.Size = new Size(56, 20);
			fromCharBox.TabIndex = 9;
			fromCharBox.Text = "a";
			fromCharBox.TextChanged += new EventHandler(OnFromCharChanged);
			parts.valueSpinner.Location = new Point(432, 22);
			NumericUpDown gXWIIP = parts.valueSpinner;
			int[] bits = new int[4];
			bits[0] = 1;
			gXWIIP.Minimum = new decimal(bits);
			parts.valueSpinner.Name = "_maxPages";
			parts.valueSpinner.Size = new Size(40, 20);
			parts.valueSpinner.TabIndex = 8;
			NumericUpDown gXWIIP2 = parts.valueSpinner;
			int[] bits2 = new int[4];
			bits2[0] = 3;
			gXWIIP2.Value = new decimal(bits2);
			parts.valueSpinner.ValueChanged += new EventHandler(OnDigitsChanged);
			toValue.Location = new Point(266, 22);
			toValue.Name = "_maxLinkLevel";
			toValue.Size = new Size(56, 20);
			toValue.TabIndex = 7;
			NumericUpDown gXWIIP3 = toValue;
			int[] bits3 = new int[4];
			bits3[0] = 100;
			gXWIIP3.Value = new decimal(bits3);
			toValue.ValueChanged += new EventHandler(OnToValueChanged);
			fromValue.Location = new Point(150, 22);
			fromValue.Name = "_maxThreads";
			fromValue.Size = new Size(56, 20);
			fromValue.TabIndex = 6;
			fromValue.ValueChanged += new EventHandler(OnFromValueChanged);
			parts.unitLabel.Location = new Point(327, 49);
			parts.unitLabel.Name = "_delayBetweenRequests";
			parts.unitLabel.Size = new Size(153, 23);
			parts.unitLabel.TabIndex = 5;
			parts.unitLabel.Text = "Delay between requests(ms)";
			parts.unitLabel.TextAlign = ContentAlignment.MiddleLeft;
			digitsLabel.Location = new Point(327, 20);
			digitsLabel.Name = "_requestTimeout";
			digitsLabel.Size = new Size(100, 23);
			digitsLabel.TabIndex = 4;
			digitsLabel.Text = "Request timeout(s)";
			digitsLabel.TextAlign = ContentAlignment.MiddleRight;
			parts.titleLabel.Location = new Point(211, 20);
			parts.titleLabel.Name = "_retryAttempts";
			parts.titleLabel.Size = new Size(50, 23);
			parts.titleLabel.TabIndex = 3;
			parts.titleLabel.Text = "Retry attempts";
			parts.titleLabel.TextAlign = ContentAlignment.MiddleRight;
			parts.hintLabel.Location = new Point(95, 20);
			parts.hintLabel.Name = "_variable3";
			parts.hintLabel.Size = new Size(50, 23);
			parts.hintLabel.TabIndex = 2;
			parts.hintLabel.Text = "Time out";
			parts.hintLabel.TextAlign = ContentAlignment.MiddleRight;
			lettersRadio.FlatStyle = FlatStyle.System;
			lettersRadio.Location = new Point(10, 49);
			lettersRadio.Name = "radioButton2";
			lettersRadio.Size = new Size(80, 24);
			lettersRadio.TabIndex = 1;
			lettersRadio.Text = "Expert";
			parts.optionButton.Checked = true;
			parts.optionButton.FlatStyle = FlatStyle.System;
			parts.optionButton.Location = new Point(10, 20);
			parts.optionButton.Name = "radioButton1";
			parts.optionButton.Size = new Size(80, 24);
			parts.optionButton.TabIndex = 0;
			parts.optionButton.TabStop = true;
			parts.optionButton.Text = "Citizen";
			parts.optionButton.CheckedChanged += new EventHandler(OnModeChanged);
			parts.pathTextBox.Location = new Point(42, 65);
			parts.pathTextBox.Name = "_query";
			parts.pathTextBox.Size = new Size(453, 20);
			parts.pathTextBox.TabIndex = 2;
			parts.pathTextBox.TextChanged += new EventHandler(UpdatePreview);
			parts.detailLabel.Location = new Point(10, 196);
			parts.detailLabel.Name = "_end";
			parts.detailLabel.Size = new Size(100, 20);
			parts.detailLabel.TabIndex = 4;
			parts.detailLabel.Text = "To";
			parts.detailLabel.TextAlign = ContentAlignment.MiddleLeft;
			secondLabel.Location = new Point(10, 221);
			secondLabel.Name = "_var1";
			secondLabel.Size = new Size(100, 20);
			secondLabel.TabIndex = 5;
			secondLabel.Text = "Variable1";
			secondLabel.TextAlign = ContentAlignment.MiddleLeft;
			middleLabel.Location = new Point(10, 241);
			middleLabel.Name = "_var2";
			middleLabel.Size = new Size(100, 20);
			middleLabel.TabIndex = 6;
			middleLabel.Text = "Variable2";
			middleLabel.TextAlign = ContentAlignment.MiddleLeft;
			lastLabel.Location = new Point(10, 261);
			lastLabel.Name = "_var3";
			lastLabel.Size = new Size(100, 20);
			lastLabel.TabIndex = 7;
			lastLabel.Text = "Variable3";
			lastLabel.TextAlign = ContentAlignment.MiddleLeft;
			parts.nameTextBox.Enabled = false;
			parts.nameTextBox.Location = new Point(115, 196);
			parts.nameTextBox.Name = "_end";
			parts.nameTextBox.Size = new Size(380, 20);
			parts.nameTextBox.TabIndex = 8;
			secondPreview.Enabled = false;
			secondPreview.Location = new Point(115, 221);
			secondPreview.Name = "_var1ToVariable";
			secondPreview.Size = new Size(380, 20);
			secondPreview.TabIndex = 9;
			lastPreview.Enabled = false;
			lastPreview.Location = new Point(115, 261);
			lastPreview.Name = "_var3ToVariable";
			lastPreview.Size = new Size(380, 20);
			lastPreview.TabIndex = 10;
			okButton.FlatStyle = FlatStyle.System;
			okButton.Location = new Point(335, 296);
			okButton.Name = "button2";
			okButton.Size = new Size(75, 23);
			okButton.TabIndex = 11;
			okButton.Text = "Ok";
			okButton.Click += new EventHandler(OnAcceptClick);
			parts.browseButton.FlatStyle = FlatStyle.System;
			parts.browseButton.Location = new Point(420, 296);
			parts.browseButton.Name = "button1";
			parts.browseButton.Size = new Size(75, 23);
			parts.browseButton.TabIndex = 12;
			parts.browseButton.Text = "Cancel";
			parts.browseButton.Click += new EventHandler(OnCancelClick);
			AcceptButton = okButton;
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(504, 330);
			base.Controls.Add(parts.browseButton);
			base.Controls.Add(okButton);
			base.Controls.Add(lastPreview);
			base.Controls.Add(secondPreview);
			base.Controls.Add(parts.nameTextBox);
			base.Controls.Add(lastLabel);
			base.Controls.Add(middleLabel);
			base.Controls.Add(secondLabel);
			base.Controls.Add(parts.detailLabel);
			base.Controls.Add(parts.pathTextBox);
			base.Controls.Add(rangeGroup);
			base.Controls.Add(urlLabel);
			base.Controls.Add(parts.captionLabel);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Name = "ClearParsers";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Configuration Wizard";
			rangeGroup.ResumeLayout(false);
			rangeGroup.PerformLayout();
			((ISupportInitialize)parts.valueSpinner).EndInit();
			((ISupportInitialize)toValue).EndInit();
			((ISupportInitialize)fromValue).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		public DelimiterSettingsDialog()
		{
			InitializeComponent();
			parts.captionLabel.Text = parts.captionLabel.Text.Replace("\\n", "\r\n");
			// The new decimal(-1, -1, -1, false, 0) value is decimal.MaxValue. Later casts of
			// these values to int throw if they exceed int range.
			fromValue.Maximum = new decimal(-1, -1, -1, false, 0);
			toValue.Maximum = new decimal(-1, -1, -1, false, 0);
			parts.valueSpinner.Maximum = new decimal(-1, -1, -1, false, 0);
			// Syncs which controls are enabled with the initially checked radio button and fills
			// the preview.
			OnModeChanged(null, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Fills the marker in text with each value of a number range (zero-padded to digits) or a
		/// letter range. Returns null if text is null, has no marker, or the range is empty. A
		/// reversed range is swapped, built ascending, then reversed.
		/// </summary>
		public static string[] SplitQuoted(string text, char marker, bool numeric, int first, int last, int digits, char firstChar, char lastChar, bool shorten)
		{
			bool reversed = false;
			if (text == null || text.IndexOf(marker) == -1)
			{
				return null;
			}
			if (numeric)
			{
				if (last < first)
				{
					int swap = last;
					last = first;
					first = swap;
					reversed = true;
				}
			}
			else if (lastChar < firstChar)
			{
				char swap = lastChar;
				lastChar = firstChar;
				firstChar = swap;
				reversed = true;
			}
			// Always at least 1 after the swap, so the check below only matters if the subtraction
			// overflows.
			int count = (numeric ? last - first : lastChar - firstChar) + 1;
			if (count < 1)
			{
				return null;
			}
			if (count < 3 || !numeric)
			{
				shorten = false;
			}
			string[] result = new string[shorten ? 4 : count];
			if (numeric)
			{
				int limit = (int)Math.Pow(10.0, digits);
				for (int value = first; value <= last; value++)
				{
					// In shortened mode only the first two and last two values are produced, so
					// the array holds 4 entries whatever the range size. Example: 1..100 keeps 1,
					// 2, 99, 100.
					if (shorten && value + 1 < last && value - first > 1)
					{
						continue;
					}
					int zeros = 0;
					if (value == 0)
					{
						// Zero would loop forever in the scaling loop above, so it gets digits
						// zeros directly; the writing loop then emits digits-1 of them before the
						// "0".
						zeros = digits;
					}
					else
					{
						// Counts how many times value must be multiplied by 10 to reach limit.
						// Example: digits=3, value 7 gives 3 steps, and the loop below writes
						// zeros-1 = 2 zeros, giving "007".
						for (int scaled = value; scaled / limit <= 0; scaled *= 10)
						{
							zeros++;
						}
					}
					string number = "";
					for (; zeros > 1; zeros--)
					{
						number += "0";
					}
					number += value.ToString();
					// The last two values go into the final two slots: for last=100, value 99
					// lands at 4-1-100+99 = 2.
					result[shorten && value + 1 >= last ? result.Length - 1 - last + value : value - first] = text.Replace(marker.ToString(), number);
				}
				// For a reversed shortened range, the second slot is dropped, leaving three
				// entries before the reversal.
				if (reversed && result.Length == 4)
				{
					result = new string[] { result[0], result[2], result[3] };
				}
			}
			else
			{
				for (int code = firstChar; code <= lastChar; code++)
				{
					result[code - firstChar] = text.Replace(marker, (char)code);
				}
			}
			if (reversed)
			{
				Array.Reverse(result);
			}
			return result;
		}

		public string[] ParseInput()
		{
			// Throws if either letter box is empty, because Text[0] has no character to read.
			return SplitQuoted(parts.pathTextBox.Text, '*', parts.optionButton.Checked, (int)fromValue.Value, (int)toValue.Value, (int)parts.valueSpinner.Value, fromCharBox.Text[0], toCharBox.Text[0], false);
		}

		private void OnAcceptClick(object sender, EventArgs e)
		{
			string text = null;
			try
			{
				text = parts.pathTextBox.Text;
				// Only checks that the text parses as a Uri; any parse failure reaches the catch
				// and keeps the dialog open.
				new Uri(text);
				if (text.IndexOf('*') == -1)
				{
					throw new Exception("Invalid topics");
				}
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Invalid URL: " + ex.Message);
				DialogResult = DialogResult.None;
			}
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void OnModeChanged(object sender, EventArgs e)
		{
			fromValue.Enabled = parts.optionButton.Checked;
			toValue.Enabled = parts.optionButton.Checked;
			parts.valueSpinner.Enabled = parts.optionButton.Checked;
			fromCharBox.Enabled = !parts.optionButton.Checked;
			toCharBox.Enabled = !parts.optionButton.Checked;
			UpdatePreview(null, null);
		}

		private void UpdatePreview(object sender, EventArgs e)
		{
			if (parts.pathTextBox.Text.IndexOf(':') == -1)
			{
				return;
			}
			if (parts.pathTextBox.Text.IndexOf('*') == -1)
			{
				return;
			}
			// SplitQuoted reads the first character of each box, so both must be non-empty even in
			// number mode.
			if (fromCharBox.Text.Length == 0 || toCharBox.Text.Length == 0)
			{
				return;
			}
			string[] array = SplitQuoted(parts.pathTextBox.Text, '*', parts.optionButton.Checked, (int)fromValue.Value, (int)toValue.Value, (int)parts.valueSpinner.Value, fromCharBox.Text[0], toCharBox.Text[0], true);
			if (array == null || array.Length == 0)
			{
				return;
			}
			parts.nameTextBox.Text = array[0];
			secondPreview.Text = ((array.Length > 1) ? array[1] : array[0]);
			// With fewer than three entries, the last preview repeats the final available entry.
			lastPreview.Text = ((array.Length > 2) ? array[array.Length - 1] : ((array.Length > 1) ? array[1] : array[0]));
		}

		private void OnFromValueChanged(object sender, EventArgs e)
		{
			UpdatePreview(null, null);
		}

		private void OnToValueChanged(object sender, EventArgs e)
		{
			UpdatePreview(null, null);
		}

		private void OnDigitsChanged(object sender, EventArgs e)
		{
			UpdatePreview(null, null);
		}

		private void OnFromCharChanged(object sender, EventArgs e)
		{
			if (fromCharBox.Text.Length == 0)
			{
				return;
			}
			if (char.IsLetter(fromCharBox.Text[0]))
			{
				UpdatePreview(null, null);
			}
			else
			{
				// Resetting Text raises TextChanged again, which then updates the preview with
				// "a".
				fromCharBox.Text = "a";
			}
		}

		private void OnToCharChanged(object sender, EventArgs e)
		{
			if (toCharBox.Text.Length == 0)
			{
				return;
			}
			if (char.IsLetter(toCharBox.Text[0]))
			{
				UpdatePreview(null, null);
			}
			else
			{
				toCharBox.Text = "z";
			}
		}

		internal static bool StartsWithText<T0, T1>(T0 text, T1 prefix, int key1, int key2) where T0 : class where T1 : class
		{
			return ((string)(object)text).StartsWith((string)(object)prefix);
		}

		internal static Point GetLocation<T0>(T0 control, int key1, int key2) where T0 : Control
		{
			return control.Location;
		}

		internal static void SetHeight<T0>(T0 control, int height, int key1, int key2) where T0 : Control
		{
			control.Height = height;
		}

		internal sealed class ModelHolder
		{
			internal ProjectHost2 model;

			internal ModelHolder()
			{
			}
		}

		internal sealed class ControlSet
		{
			internal IContainer components;
			internal Panel panelLeft;
			internal Panel panelRight;
			internal Label lblHeader;
			internal RadioButton radioFirst;
			internal RadioButton radioSecond;
			internal RadioButton radioThird;
			internal DateInputControl optionsModel;
			internal OptionsPanel selectionModel;
			internal TaskPicker tableModel;
			internal GroupBox groupBoxOptions;
			internal CredentialsPanel stateModel;
			internal IOptionsView[] itemModels;

			internal ControlSet()
			{
			}
		}
	}
}

/*
 * Lets the user pick one of three radio-button modes for the user agent stored in a Preferences
 * object, and saves the choice on confirm. The constructor builds the controls, keeps the
 * preferences, then loads the current value to check the matching mode. OnModeChanged keeps the
 * inputs' enabled state in step with the checked mode.
 */
namespace Utilities
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Velrinia.WebSpider;

	public class PreferencesPanel2 : UserControl, ChoiceDialog.IDialogHost
	{
		private GroupBox groupBox;

		private TextBox customTextBox;

		private RadioButton customRadio;

		private TextBox valueTextBox;

		private PictureBox iconPictureBox;

		private Label descriptionLabel;

		private SettingsForm.ControlBag controls = new SettingsForm.ControlBag();

		protected override void Dispose(bool b)
		{
			// Disposes the bag's component only when disposing managed resources and only if it
			// was created.
			if (b && controls.a != null)
			{
				controls.a.Dispose();
			}
			base.Dispose(b);
		}

		private void InitializeComponent()
		{
			object obj = new ComponentResourceManager(typeof(PreferencesPanel2));
			this.groupBox = new GroupBox();
			this.customTextBox = new TextBox();
			this.controls.h = new Button();
			this.valueTextBox = new TextBox();
			this.controls.v = new RadioButton();
			this.customRadio = new RadioButton();
			this.controls.f = new RadioButton();
			this.iconPictureBox = new PictureBox();
			this.descriptionLabel = new Label();
			this.groupBox.SuspendLayout();
			((ISupportInitialize)this.iconPictureBox).BeginInit();
			base.SuspendLayout();
			this.groupBox.AutoSize = true;
			this.groupBox.Controls.Add(this.descriptionLabel);
			this.groupBox.Controls.Add(this.iconPictureBox);
			this.groupBox.Controls.Add(this.customTextBox);
			this.groupBox.Controls.Add(this.controls.h);
			this.groupBox.Controls.Add(this.valueTextBox);
			this.groupBox.Controls.Add(this.controls.v);
			this.groupBox.Controls.Add(this.customRadio);
			this.groupBox.Controls.Add(this.controls.f);
			this.groupBox.Location = new Point(10, 10);
			this.groupBox.Name = ConfigHolder.TypeLookup.h(2, typeof(IE), null, 2095205017);
			this.groupBox.Size = new Size(498, 199);
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			this.groupBox.Text = CollectionCloner.V(4, 30, 425940049, null);
			this.customTextBox.Location = new Point(110, 127);
			this.customTextBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361769620, 11, 2);
			this.customTextBox.Size = new Size(382, 20);
			this.customTextBox.TabIndex = 5;
			this.controls.h.Location = new Point(417, 160);
			this.controls.h.Name = ControlHelpers2.ResourceDecoder.DecodeString(1, 1336371342, 9L);
			this.controls.h.Size = new Size(75, 20);
			this.controls.h.TabIndex = 4;
			this.controls.h.Text = StringDecoder.DecodeString(1133277702, 3L, 3, 12L);
			this.controls.h.UseVisualStyleBackColor = true;
			this.controls.h.Visible = false;
			this.controls.h.Click += new EventHandler(this.OnBrowseClick);
			this.valueTextBox.Location = new Point(110, 92);
			this.valueTextBox.Name = CollectionCloner.V(5, 23, 425939387, null);
			this.valueTextBox.ReadOnly = true;
			this.valueTextBox.Size = new Size(382, 20);
			this.valueTextBox.TabIndex = 3;
			this.controls.v.AutoSize = true;
			this.controls.v.Location = new Point(47, 163);
			this.controls.v.Name = ExtensionHelpers.k(387216741, 8, 3);
			this.controls.v.Size = new Size(77, 17);
			this.controls.v.TabIndex = 2;
			this.controls.v.TabStop = true;
			this.controls.v.Text = ExtensionHelpers.k(387216497, 14, 6);
			this.controls.v.UseVisualStyleBackColor = true;
			this.customRadio.AutoSize = true;
			this.customRadio.Location = new Point(47, 128);
			this.customRadio.Name = ExecAction.DecryptString(15, null, 531696601, 4);
			this.customRadio.Size = new Size(63, 17);
			this.customRadio.TabIndex = 1;
			this.customRadio.TabStop = true;
			this.customRadio.Text = ExecAction.DecryptString(14, null, 531693787, 0);
			this.customRadio.UseVisualStyleBackColor = true;
			this.controls.f.AutoSize = true;
			this.controls.f.Location = new Point(48, 93);
			this.controls.f.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 4, 0L, 296619832);
			this.controls.f.Size = new Size(62, 17);
			this.controls.f.TabIndex = 0;
			this.controls.f.TabStop = true;
			this.controls.f.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 9, 7L, 296617990);
			this.controls.f.UseVisualStyleBackColor = true;
			this.iconPictureBox.Location = new Point(8, 20);
			this.iconPictureBox.Name = ExtensionHelpers.k(387218521, 24, 0);
			this.iconPictureBox.Size = new Size(32, 32);
			this.iconPictureBox.TabIndex = 6;
			this.iconPictureBox.TabStop = false;
			this.descriptionLabel.Location = new Point(48, 20);
			this.descriptionLabel.Name = StringCodec.ResolveString(0, '\u009E', 1527787388);
			this.descriptionLabel.Size = new Size(444, 69);
			this.descriptionLabel.TabIndex = 7;
			this.descriptionLabel.Text = (obj as ComponentResourceManager).GetString(StringCodec.ResolveString(4, '\u0006', 1527786373));
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			base.Controls.Add(this.groupBox);
			base.Name = StringDecoder.DecodeString(1133277707, 8L, 4, 4L);
			base.Size = new Size(520, 220);
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			((ISupportInitialize)this.iconPictureBox).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		public PreferencesPanel2(Preferences preferences)
		{
			// The controls must exist before LoadSettings sets their text and checks a radio
			// button.
			this.InitializeComponent();
			this.controls.K = preferences;
			this.LoadSettings();
		}

		private void LoadSettings()
		{
			object obj;
			this.valueTextBox.Text = StringDecoder3.DecodeString(3, 1820859251, null);
			obj = this.controls.K.GetUserAgent();
			this.customTextBox.Text = (obj as string);
			// A null user agent checks f, a value matching the fixed string checks v, and any
			// other value checks customRadio.
			if (obj == null)
			{
				this.controls.f.Checked = true;
			}
			else if (OptionsPanel.MatchesText<string, string>((string)obj, StringCodec.ResolveString(8, 'ª', 1527787333), 487, 465))
			{
				this.controls.v.Checked = true;
			}
			else
			{
				this.customRadio.Checked = true;
			}
			// Handlers are attached only after the initial check, so setting Checked above does
			// not call OnModeChanged; the direct call then applies the enabled state once.
			obj = new EventHandler(this.OnModeChanged);
			this.controls.f.CheckedChanged += (obj as EventHandler);
			this.customRadio.CheckedChanged += (obj as EventHandler);
			this.controls.v.CheckedChanged += (obj as EventHandler);
			this.OnModeChanged(null, null);
		}

		private void OnModeChanged(object sender, EventArgs e)
		{
			this.valueTextBox.Enabled = this.controls.f.Checked;
			this.controls.h.Enabled = this.controls.f.Checked;
			this.customTextBox.Enabled = this.customRadio.Checked;
		}

		public Control GetContent()
		{
			return this;
		}

		public string GetTitle()
		{
			return this.groupBox.Text;
		}

		public bool IsConfirmed()
		{
			object obj;
			// Null goes with f, the custom text with customRadio and the fixed string with v; with
			// none checked it throws before saving.
			if (this.controls.f.Checked)
			{
				obj = null;
			}
			else if (this.customRadio.Checked)
			{
				obj = this.customTextBox.Text;
			}
			else
			{
				if (!this.controls.v.Checked)
				{
					throw new Exception(ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 9, 15L, 296618037));
				}
				obj = StringCodec.ResolveString(4, 'ü', 1527787337);
			}
			this.controls.K.SetUserAgent((obj as string));
			return true;
		}

		public void OnCancel()
		{
		}

		private void OnBrowseClick(object sender, EventArgs e)
		{
		}

		internal sealed class ControlSet
		{
			internal Label titleLabel;

			internal TextBox nameBox;

			internal TextBox urlBox;

			internal TextBox depthBox;

			internal TextBox limitBox;

			internal Label sizeLabel;

			internal Label sourceLabel;

			internal TextBox headerBox;

			internal TextBox footerBox;

			internal TextBox noteBox;

			internal ProjectHost2 settings;

			internal ControlSet()
			{
			}
		}

		/// <summary>
		/// Ignores both arguments and always returns the system ControlDark pen.
		/// </summary>
		internal static System.Drawing.Pen N(int key1, int key2)
		{
			return System.Drawing.SystemPens.ControlDark;
		}
	}
}

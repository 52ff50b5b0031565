/*
 * A user control whose checkbox shows or hides a name box, a password box and their labels, with
 * the name prefilled from the current identity. The host form given to the constructor supplies a
 * settings object. LoadCheckedState reads that object's flag into the checkbox, and
 * SaveCheckedState writes it back as 6 when checked or 3 when not. Callers read the checkbox and
 * both inputs through the getters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Utilities
{
	public class CredentialsPanel : UserControl
	{
		/// <summary>
		/// Designer components are disposed only when called with true; the base class is disposed
		/// either way.
		/// </summary>
		protected override void Dispose(bool a)
		{
			bool flag = !a;
			if (!flag)
			{
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(a);
		}
		private void InitializeComponent()
		{
			this.enableCheckBox = new CheckBox();
			this.controlSet.Caption = new Label();
			this.passwordLabel = new Label();
			this.nameTextBox = new TextBox();
			this.controlSet.Input = new TextBox();
			this.SuspendLayout();
			this.enableCheckBox.AutoSize = true;
			this.enableCheckBox.Location = new Point(10, 10);
			this.enableCheckBox.Name = StringDecoder3.DecodeString(7, 1820858617, null);
			this.enableCheckBox.Size = new Size(324, 17);
			this.enableCheckBox.TabIndex = 0;
			this.enableCheckBox.Text = StringDecoder3.DecodeString(6, 1820860338, null);
			this.enableCheckBox.UseVisualStyleBackColor = true;
			this.enableCheckBox.CheckedChanged += new EventHandler(this.OnEnableCheckedChanged);
			this.controlSet.Caption.AutoSize = true;
			this.controlSet.Caption.Location = new Point(27, 42);
			this.controlSet.Caption.Name = StringDecoder.DecodeString(1133278539, 2L, 0, 10L);
			this.controlSet.Caption.Size = new Size(61, 13);
			this.controlSet.Caption.TabIndex = 1;
			this.controlSet.Caption.Text = CollectionCloner.V(1, 31, 425940033, null);
			this.controlSet.Caption.Visible = false;
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Location = new Point(27, 77);
			this.passwordLabel.Name = ExtensionHelpers.k(387218624, 30, 3);
			this.passwordLabel.Size = new Size(56, 13);
			this.passwordLabel.TabIndex = 2;
			this.passwordLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361768607, 8, 4);
			this.passwordLabel.Visible = false;
			this.nameTextBox.Location = new Point(108, 39);
			this.nameTextBox.Name = ExecAction.DecryptString(11, null, 531697193, 7);
			this.nameTextBox.Size = new Size(226, 20);
			this.nameTextBox.TabIndex = 3;
			this.nameTextBox.Visible = false;
			this.controlSet.Input.Location = new Point(108, 74);
			this.controlSet.Input.Name = CollectionCloner.V(6, 22, 425939409, null);
			this.controlSet.Input.PasswordChar = '*';
			this.controlSet.Input.Size = new Size(226, 20);
			this.controlSet.Input.TabIndex = 4;
			this.controlSet.Input.Visible = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.controlSet.Input);
			base.Controls.Add(this.nameTextBox);
			base.Controls.Add(this.passwordLabel);
			base.Controls.Add(this.controlSet.Caption);
			base.Controls.Add(this.enableCheckBox);
			base.Name = StringDecoder3.DecodeString(2, 1820860413, null);
			base.Size = new Size(523, 109);
			this.ResumeLayout(false);
			base.PerformLayout();
		}
		public CredentialsPanel(HostForm a)
		{
			this.controlSet.Extra = a;
			// InitializeComponent creates nameTextBox, so it must run before the name text is set,
			// or that line would throw.
			this.InitializeComponent();
			this.nameTextBox.Text = NetworkUtilities.GetCurrentIdentity('Ǆ', 'Ǧ').Name;
		}
		public void LoadCheckedState()
		{
			object obj = this.controlSet.Extra.hS();
			// The checkbox is loaded only when the stored value's Year is above 1; otherwise it
			// keeps its current state.
			if (((ItemGroup)obj).S.v.Year > 1)
			{
				// Both handle 6 and ProjectHandle.e count as checked.
				this.enableCheckBox.Checked = (((ItemGroup)obj).q.f == (ProjectHandle)6 || ((ItemGroup)obj).q.f == ProjectHandle.e);
			}
		}
		public void SaveCheckedState()
		{
			object obj = this.controlSet.Extra.hS();
			((ItemGroup)obj).q.f = (ProjectHandle)(this.enableCheckBox.Checked ? 6 : 3);
		}
		public bool IsToggleChecked()
		{
			return this.enableCheckBox.Checked;
		}
		public string GetNameText()
		{
			return this.nameTextBox.Text;
		}
		public string GetPasswordText()
		{
			return this.controlSet.Input.Text;
		}
		/// <summary>
		/// All four inputs and labels start hidden and appear only while the checkbox is checked.
		/// </summary>
		private void OnEnableCheckedChanged(object a, EventArgs b)
		{
			this.controlSet.Input.Visible = this.enableCheckBox.Checked;
			this.nameTextBox.Visible = this.enableCheckBox.Checked;
			this.passwordLabel.Visible = this.enableCheckBox.Checked;
			this.controlSet.Caption.Visible = this.enableCheckBox.Checked;
		}
		private IContainer components;
		private CheckBox enableCheckBox;
		private Label passwordLabel;
		private TextBox nameTextBox;
		private TimeoutOptions.ControlSet controlSet;

		internal sealed class CheckBoxSet
		{
			internal Label CaptionLabel;
			internal CheckBox FirstOption;
			internal CheckBox ThirdOption;
			internal CheckBox FourthOption;
			internal CheckBox SixthOption;
			internal CheckBox SeventhOption;
		}
	}
}

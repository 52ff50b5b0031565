/*
 * A settings page control with two text boxes and labels, built by InitializeComponent from the
 * constructor. LoadFromModel fills nameBox from the host's ItemGroup and projectNameBox from
 * host.hi(). ApplyToModel writes nameBox back to that group. Each projectNameBox edit that passes
 * IsValid calls host.ya(true).
 */
namespace Utilities
{
	using System;
	using System.CodeDom.Compiler;
	using System.ComponentModel;
	using System.Drawing;
	using System.Management;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.Remoting.Lifetime;
	using System.Runtime.Remoting.Messaging;
	using System.Runtime.Remoting.Proxies;
	using System.Security.Cryptography;
	using System.Web;
	using System.Web.Hosting;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	public class SettingsPanel : UserControl, IFileSelector
	{
		private IContainer components;
		private TextBox projectNameBox;
		private Label valueLabel;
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
			this.controls.nameBox = new TextBox();
			this.projectNameBox = new TextBox();
			this.valueLabel = new Label();
			this.controls.titleLabel = new Label();
			this.controls.hintLabel = new Label();
			this.SuspendLayout();
			this.controls.nameBox.Location = new System.Drawing.Point(108, 74);
			this.controls.nameBox.Name = CollectionCloner.MenuLabelLookup(8, 1, 425939382, null);
			this.controls.nameBox.Size = new System.Drawing.Size(225, 20);
			this.controls.nameBox.TabIndex = 9;
			this.projectNameBox.Location = new System.Drawing.Point(108, 39);
			this.projectNameBox.Name = StringDecoder3.DecodeString(4, 1820858832, null);
			this.projectNameBox.Size = new System.Drawing.Size(225, 20);
			this.projectNameBox.TabIndex = 8;
			this.projectNameBox.TextChanged += new System.EventHandler(this.OnNameChanged);
			this.valueLabel.AutoSize = true;
			this.valueLabel.Location = new System.Drawing.Point(27, 77);
			this.valueLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(28, 1361769614, 6, 2);
			this.valueLabel.Size = new System.Drawing.Size(54, 13);
			this.valueLabel.TabIndex = 7;
			this.valueLabel.Text = StringDecoder.DecodeString(1133277937, 0L, 5, 1L);
			this.controls.titleLabel.AutoSize = true;
			this.controls.titleLabel.Location = new System.Drawing.Point(27, 42);
			this.controls.titleLabel.Name = ExecAction.DecryptString(11, null, 531696601, 4);
			this.controls.titleLabel.Size = new System.Drawing.Size(70, 13);
			this.controls.titleLabel.TabIndex = 6;
			this.controls.titleLabel.Text = StringDecoder.DecodeString(1133277944, 15L, 7, 6L);
			this.controls.hintLabel.AutoSize = true;
			this.controls.hintLabel.Location = new System.Drawing.Point(10, 10);
			this.controls.hintLabel.Name = StringDecoder.DecodeString(1133279132, 12L, 5, 1L);
			this.controls.hintLabel.Size = new System.Drawing.Size(160, 13);
			this.controls.hintLabel.TabIndex = 10;
			this.controls.hintLabel.Text = StringDecoder.DecodeString(1133277930, 0L, 4, 1L);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.controls.hintLabel);
			base.Controls.Add(this.controls.nameBox);
			base.Controls.Add(this.projectNameBox);
			base.Controls.Add(this.valueLabel);
			base.Controls.Add(this.controls.titleLabel);
			base.Name = ExtensionHelpers.MenuHeaderSource(387216388, 9, 6);
			base.Size = new System.Drawing.Size(523, 109);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Initialized at declaration, which runs before the constructor body, so
		/// InitializeComponent can assign its child controls.
		/// </summary>
		private SettingsPanel.ChildControls controls = new SettingsPanel.ChildControls();
		public SettingsPanel(HostForm owner)
		{
			this.host = owner;
			this.InitializeComponent();
		}

		public string GetName()
		{
			return this.projectNameBox.Text;
		}

		public bool IsValid()
		{
			// Valid means the box text differs from the resolved string. Text equal to it is
			// invalid.
			return !StringCodec.ResolveString(4, 'Õ', 1527787337).Equals(this.projectNameBox.Text);
		}

		public string GetDisplayTitle()
		{
			return ExtensionHelpers.MenuHeaderSource(387216390, 10, 3);
		}

		public string GetCaption()
		{
			return StringCodec.ResolveString(8, 'Ê', 1527786384);
		}

		public bool CanClose()
		{
			return true;
		}

		public bool ApplyToModel()
		{
			// Needs hS() to return an ItemGroup. Otherwise the as-cast gives null and the next
			// line throws NullReferenceException.
			ItemGroup group = this.host.hS() as ItemGroup;
			group.S.X = this.controls.nameBox.Text;
			return true;
		}

		public Control GetNameControl()
		{
			return this.projectNameBox;
		}

		public void LoadFromModel()
		{
			ItemGroup group = this.host.hS() as ItemGroup;
			this.controls.nameBox.Text = group.S.X;
			this.projectNameBox.Text = this.host.hi();
		}

		private void OnNameChanged(object sender, EventArgs e)
		{
			// Only a valid name reaches the host. Becoming invalid sends no call, so an earlier
			// ya(true) stays in effect.
			if (this.IsValid())
			{
				this.host.ya(true);
			}
		}

		/// <summary>
		/// (key ^ check) - 71 picks the call: 0 repaints the control, 1 hides it.
		/// </summary>
		internal static void RefreshControl<T0>(T0 control, int key, int check) where T0 : Control
		{
			// For example, key 5 and check 66 give 5 ^ 66 = 71, minus 71 is 0. Any other result
			// does nothing.
			switch ((key ^ check) - 71)
			{
				case 0:
					control.Refresh();
					break;
				case 1:
					control.Hide();
					break;
			}
		}

		internal static System.IO.FileStream CreateFile<T0>(T0 path, char key, char check) where T0 : class
		{
			// Throws InvalidCastException if path is not a string.
			return System.IO.File.Create((string)(object)path);
		}

		internal static void SetWrappable<T0>(T0 toolBar, bool wrappable, int key, char check) where T0 : ToolBar
		{
			toolBar.Wrappable = wrappable;
		}

		internal sealed class ChildControls
		{
			internal TextBox nameBox;
			internal Label titleLabel;
			internal Label hintLabel;
		}
	}
}

/*
 * Shows a drop-down for picking another entry from the host's options list and writes that choice
 * into the host's command line. The constructor copies each ListView item's text into the combo,
 * skipping the text equal to the host's current path, after a leading entry at index 0. Each
 * selection change passes HasItems() to the host's ya. N puts the chosen name after the /EA
 * switch, and LoadSelectedItem reselects a name read back from the command line.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
	public class TaskPicker : UserControl, IOptionsView
	{
		private Label label1;
		private System.ComponentModel.IContainer components = null;
		private ComboBox comboExisting;
		private NetworkUtilities.StateHolder state = new NetworkUtilities.StateHolder();
		public const String ExtendedArgumentSwitch = "/EA",
		TaskNameSwitch = "/TN";
		public static readonly System.DateTime DefaultDate;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			this.comboExisting = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(10, 10);
			label1.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 2, 1L, 296619602);
			label1.Size = new System.Drawing.Size(122, 13);
			label1.TabIndex = 0;
			label1.Text = StringDecoder3.DecodeString(7, 1820859497, null);
			// 
			// comboExisting
			// 
			this.comboExisting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboExisting.FormattingEnabled = true;
			this.comboExisting.Location = new System.Drawing.Point(171, 7);
			this.comboExisting.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(13, 1361769622, 9, 0);
			this.comboExisting.Size = new System.Drawing.Size(258, 21);
			this.comboExisting.TabIndex = 1;
			this.comboExisting.SelectedIndexChanged += 
				new System.EventHandler(this.handler_selectedIndexChanged);
			// 
			// TaskPicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.comboExisting);
			this.Controls.Add(label1);
			this.Name = ControlHelpers2.ResourceDecoder.DecodeString(3, 1336372431, 1L);
			this.Size = new System.Drawing.Size(484, 65);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void handler_selectedIndexChanged(object sender, EventArgs e)
		{
			state.Context.ya(HasItems());
		}

		public TaskPicker(HostForm host)
			: base()
		{
			state.Context = host;

			InitializeComponent();

			// pathObj is null when hp() is true, so no item is skipped in that case.
			Object pathObj = host.hp() ? null : host.hi();

			Control control = host.GetOptions().e;
			this.comboExisting.BeginUpdate();
			this.comboExisting.Items.Add(StringCodec.ResolveString(8, '=', 1527787333));
			foreach (ListViewItem v in ((ListView)control).Items)
			{
				string item = v.Text;
				if (!string.Equals(item, (string)pathObj))
				{
					this.comboExisting.Items.Add(item);
				}
			}
			this.comboExisting.EndUpdate();
		}

		public bool HasItems()
		{
			// SelectedIndex is -1 with no selection and 0 for the leading entry, so both give
			// false.
			return this.comboExisting.SelectedIndex > 0;
		}

		public System.DateTime GetDefaultDate()
		{
			return DefaultDate;
		}

		public void SetDefaultDate(System.DateTime refreshDate)
		{
		}

		/// <summary>
		/// The explicit interface members only forward to the public methods.
		/// </summary>
		bool IOptionsView.J()
		{
			return HasItems();
		}

		System.DateTime IOptionsView.z()
		{
			return GetDefaultDate();
		}

		void IOptionsView.a(System.DateTime value)
		{
			SetDefaultDate(value);
		}

		/// <summary>
		/// Makes the task run after the chosen one: its time triggers are dropped and the chosen
		/// task's name is written into its command line, replacing an earlier one.
		/// </summary>
		public void N()
		{
			if (!HasItems())
			{
				return;
			}
			string name = (string)this.comboExisting.SelectedItem;
			((ItemGroup)state.Context.hS()).u.j();
			string commandLine = ArgumentParser.ComposeCommandLine(ExtendedArgumentSwitch, state.Context.hg() as string, name);
			// When no /EA value can be read back from the composed line, the switch and the quoted
			// name are appended, so a chosen Backup gives a line ending in /EA "Backup".
			if (ArgumentParser.ExtractArgumentValue(ExtendedArgumentSwitch, commandLine) == null)
			{
				commandLine = commandLine + " " + ExtendedArgumentSwitch + " \"" + name + "\"";
			}
			state.Context.SetCommandLine(commandLine);
		}

		public void LoadSelectedItem()
		{
			string commandLine = state.Context.hg() as string;
			string name = ArgumentParser.ExtractArgumentValue(ConfigHolder.TypeLookup.h(4, typeof(JobState), null, 2095204423), commandLine);
			if (name != null)
			{
				this.comboExisting.SelectedItem = name;
			}
		}

		static TaskPicker()
		{
			// Bootstrap.Q() runs before DefaultDate is assigned.
			Bootstrap.Q();
			DefaultDate = new System.DateTime(1, 1, 1, 1, 1, 1);
		}

	}
}

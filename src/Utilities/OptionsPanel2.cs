using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
	public class OptionsPanel2 : UserControl, IOptionsView
	{
		private HostForm host;

		private IContainer components;

		private Label unitLabel;

		private DateTimeRangePanel dateTimePanel;

		private CheckBox secondOption;

		private CheckBox fifthOption;

		internal TextBox nameTextBox;

		private CredentialsPanel.CheckBoxSet checkBoxes = new CredentialsPanel.CheckBoxSet();

		public OptionsPanel2(HostForm owner)
		{
			host = owner;
			// The controls only exist after InitializeComponent, so the key filter and event hooks
			// must come after it.
			InitializeComponent();
			NumericInputFilter.AttachKeyPressFilter(nameTextBox);
			HookEvents();
		}

		/// <summary>
		/// True as soon as one of the seven boxes is ticked; false only when all are clear.
		/// </summary>
		public bool HasSelection()
		{
			if (checkBoxes.FirstOption.Checked)
			{
				return true;
			}
			if (secondOption.Checked)
			{
				return true;
			}
			if (checkBoxes.ThirdOption.Checked)
			{
				return true;
			}
			if (checkBoxes.FourthOption.Checked)
			{
				return true;
			}
			if (fifthOption.Checked)
			{
				return true;
			}
			if (checkBoxes.SixthOption.Checked)
			{
				return true;
			}
			if (checkBoxes.SeventhOption.Checked)
			{
				return true;
			}
			return false;
		}

		public DateTime GetStartTime()
		{
			return dateTimePanel.GetSelectedDateTime();
		}

		public void SetStartTime(DateTime value)
		{
			dateTimePanel.SetDateTime(value);
		}

		bool IOptionsView.J()
		{
			return HasSelection();
		}

		DateTime IOptionsView.z()
		{
			return GetStartTime();
		}

		void IOptionsView.a(DateTime value)
		{
			SetStartTime(value);
		}

		/// <summary>
		/// Any box toggling recomputes the whole selection, so the host always gets the current
		/// any-ticked state rather than the single change.
		/// </summary>
		private void OnOptionChanged(object sender, EventArgs e)
		{
			host.UpdateOptionsState(HasSelection());
		}

		private void HookEvents()
		{
			EventHandler value = OnOptionChanged;
			checkBoxes.FirstOption.CheckedChanged += value;
			secondOption.CheckedChanged += value;
			checkBoxes.ThirdOption.CheckedChanged += value;
			checkBoxes.FourthOption.CheckedChanged += value;
			fifthOption.CheckedChanged += value;
			checkBoxes.SixthOption.CheckedChanged += value;
			checkBoxes.SeventhOption.CheckedChanged += value;
		}

		/// <summary>
		/// Fills the panel from the job; each Checked assignment below raises CheckedChanged, so
		/// the host gets one state update per box that changes.
		/// </summary>
		public void ApplyJob(ArchiveEntity job)
		{
			dateTimePanel.SaveTo(job);
			nameTextBox.Text = job.Limit.ToString();
			// Bits 1 to 0x40 map in order to the first through seventh box; BuildFlags must use
			// the same mapping.
			checkBoxes.FirstOption.Checked = ((short)job.Flags & 1) != 0;
			secondOption.Checked = ((short)job.Flags & 2) != 0;
			checkBoxes.ThirdOption.Checked = ((short)job.Flags & 4) != 0;
			checkBoxes.FourthOption.Checked = ((short)job.Flags & 8) != 0;
			fifthOption.Checked = ((short)job.Flags & 0x10) != 0;
			checkBoxes.SixthOption.Checked = ((short)job.Flags & 0x20) != 0;
			checkBoxes.SeventhOption.Checked = ((short)job.Flags & 0x40) != 0;
		}

		/// <summary>
		/// Stores the typed limit and the ticked boxes onto the job; the flags come from
		/// BuildFlags, so both directions must keep the same bit order.
		/// </summary>
		public void SaveToJob(ArchiveEntity job)
		{
			dateTimePanel.LoadFrom(job);
			// short.Parse throws FormatException when the box is empty and OverflowException above
			// 32767; the digits-only key filter blocks neither case.
			job.Limit = short.Parse(nameTextBox.Text);
			job.Flags = BuildFlags();
		}

		/// <summary>
		/// Packs the seven boxes into the low seven bits, e.g. first and fifth ticked gives 1 |
		/// 0x10 = 0x11 (17); unticked boxes leave their bit clear, so all unticked gives 0.
		/// </summary>
		public JobFlags BuildFlags()
		{
			short flags = 0;
			if (checkBoxes.FirstOption.Checked)
			{
				flags |= 1;
			}
			if (secondOption.Checked)
			{
				flags |= 2;
			}
			if (checkBoxes.ThirdOption.Checked)
			{
				flags |= 4;
			}
			if (checkBoxes.FourthOption.Checked)
			{
				flags |= 8;
			}
			if (fifthOption.Checked)
			{
				flags |= 0x10;
			}
			if (checkBoxes.SixthOption.Checked)
			{
				flags |= 0x20;
			}
			if (checkBoxes.SeventhOption.Checked)
			{
				flags |= 0x40;
			}
			return (JobFlags)flags;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}
			else
			{
				base.Dispose(disposing);
			}
		}

		private void InitializeComponent()
		{
			unitLabel = new Label();
			nameTextBox = new TextBox();
			checkBoxes.CaptionLabel = new Label();
			dateTimePanel = new DateTimeRangePanel();
			checkBoxes.FirstOption = new CheckBox();
			secondOption = new CheckBox();
			checkBoxes.ThirdOption = new CheckBox();
			checkBoxes.FourthOption = new CheckBox();
			fifthOption = new CheckBox();
			checkBoxes.SixthOption = new CheckBox();
			checkBoxes.SeventhOption = new CheckBox();
			SuspendLayout();
			unitLabel.AutoSize = true;
			unitLabel.Location = new Point(159, 48);
			unitLabel.Name = StringCodec.ResolveString(0, 'G', 1527787291);
			unitLabel.Size = new Size(56, 13);
			unitLabel.TabIndex = 7;
			unitLabel.Text = StringDecoder.DecodeString(1133274932, 5L, 0, 2L);
			nameTextBox.Location = new Point(115, 45);
			nameTextBox.Name = StringCodec.ResolveString(8, '"', 1527787131);
			nameTextBox.Size = new Size(38, 20);
			nameTextBox.TabIndex = 6;
			nameTextBox.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(21, 1361769675, 14, 4);
			checkBoxes.CaptionLabel.AutoSize = true;
			checkBoxes.CaptionLabel.Location = new Point(15, 48);
			checkBoxes.CaptionLabel.Name = StringDecoder3.DecodeString(2, 1820858620, null);
			checkBoxes.CaptionLabel.Size = new Size(68, 13);
			checkBoxes.CaptionLabel.TabIndex = 5;
			checkBoxes.CaptionLabel.Text = StringCodec.ResolveString(8, 'ú', 1527786672);
			dateTimePanel.Location = new Point(0, 0);
			dateTimePanel.Name = ExecAction.DecryptString(15, null, 531697193, 7);
			dateTimePanel.Size = new Size(523, 35);
			dateTimePanel.TabIndex = 4;
			checkBoxes.FirstOption.AutoSize = true;
			checkBoxes.FirstOption.Location = new Point(18, 75);
			checkBoxes.FirstOption.Name = ExecAction.DecryptString(4, null, 531696227, 4);
			checkBoxes.FirstOption.Size = new Size(62, 17);
			checkBoxes.FirstOption.TabIndex = 8;
			checkBoxes.FirstOption.Text = ConfigHolder.TypeLookup.GetName(6, typeof(IDocumentInfo), null, 2095206380);
			checkBoxes.FirstOption.UseVisualStyleBackColor = true;
			secondOption.AutoSize = true;
			secondOption.Location = new Point(115, 75);
			secondOption.Name = IntKeyResolver.MenuHeaderSource(387218624, 13, 3);
			secondOption.Size = new Size(64, 17);
			secondOption.TabIndex = 9;
			secondOption.Text = ConfigHolder.TypeLookup.GetName(3, typeof(ChildItem), null, 2095206155);
			secondOption.UseVisualStyleBackColor = true;
			checkBoxes.ThirdOption.AutoSize = true;
			checkBoxes.ThirdOption.Location = new Point(212, 75);
			checkBoxes.ThirdOption.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 6, 0L, 296619835);
			checkBoxes.ThirdOption.Size = new Size(67, 17);
			checkBoxes.ThirdOption.TabIndex = 10;
			checkBoxes.ThirdOption.Text = HashProvider.MenuLabelLookup(6, 6, 425940624, null);
			checkBoxes.ThirdOption.UseVisualStyleBackColor = true;
			checkBoxes.FourthOption.AutoSize = true;
			checkBoxes.FourthOption.Location = new Point(309, 75);
			checkBoxes.FourthOption.Name = IntKeyResolver.MenuHeaderSource(387216739, 27, 5);
			checkBoxes.FourthOption.Size = new Size(83, 17);
			checkBoxes.FourthOption.TabIndex = 11;
			checkBoxes.FourthOption.Text = ConfigHolder.TypeLookup.GetName(8, typeof(Helpers), null, 2095206167);
			checkBoxes.FourthOption.UseVisualStyleBackColor = true;
			fifthOption.AutoSize = true;
			fifthOption.Location = new Point(18, 107);
			fifthOption.Name = ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371337, 14L);
			fifthOption.Size = new Size(70, 17);
			fifthOption.TabIndex = 12;
			fifthOption.Text = HashProvider.MenuLabelLookup(1, 6, 425940653, null);
			fifthOption.UseVisualStyleBackColor = true;
			checkBoxes.SixthOption.AutoSize = true;
			checkBoxes.SixthOption.Location = new Point(115, 107);
			checkBoxes.SixthOption.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9, 1361769617, 4, 3);
			checkBoxes.SixthOption.Size = new Size(54, 17);
			checkBoxes.SixthOption.TabIndex = 13;
			checkBoxes.SixthOption.Text = ConfigHolder.TypeLookup.GetName(6, typeof(Velrinia.WebSpider.Job), null, 2095206373);
			checkBoxes.SixthOption.UseVisualStyleBackColor = true;
			checkBoxes.SeventhOption.AutoSize = true;
			checkBoxes.SeventhOption.Location = new Point(212, 107);
			checkBoxes.SeventhOption.Name = HashProvider.MenuLabelLookup(1, 0, 425939275, null);
			checkBoxes.SeventhOption.Size = new Size(68, 17);
			checkBoxes.SeventhOption.TabIndex = 14;
			checkBoxes.SeventhOption.Text = HashProvider.MenuLabelLookup(0, 3, 425940643, null);
			checkBoxes.SeventhOption.UseVisualStyleBackColor = true;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(checkBoxes.SeventhOption);
			Controls.Add(checkBoxes.SixthOption);
			Controls.Add(fifthOption);
			Controls.Add(checkBoxes.FourthOption);
			Controls.Add(checkBoxes.ThirdOption);
			Controls.Add(secondOption);
			Controls.Add(checkBoxes.FirstOption);
			Controls.Add(unitLabel);
			Controls.Add(nameTextBox);
			Controls.Add(checkBoxes.CaptionLabel);
			Controls.Add(dateTimePanel);
			Name = ExecAction.DecryptString(5, null, 531700035, 8);
			Size = new Size(523, 142);
			ResumeLayout(false);
			PerformLayout();
		}

		static OptionsPanel2()
		{
			Bootstrap.Initialize();
		}

		/// <summary>
		/// Each helper below acts only when check XOR key equals its constant; otherwise it does
		/// nothing or returns the default, null or key.
		/// </summary>
		internal static bool AreDatesEqual(DateTime first, DateTime second, short check, int key)
		{
			if ((check ^ key) - 114 != 0)
			{
				return false;
			}
			return first == second;
		}

		internal static void SetControlWidth<T0>(T0 control, int width, char check, int key) where T0 : Control
		{
			if ((check ^ key) - 20 == 0)
			{
				control.Width = width;
			}
		}

		internal static System.Security.Cryptography.MD5 CreateMd5(char check, char key)
		{
			if ((key ^ check) - 70 == 0)
			{
				return System.Security.Cryptography.MD5.Create();
			}
			return null;
		}

		internal static string GetSpecialFolderPath(Environment.SpecialFolder folder, char check, short key)
		{
			if ((key ^ check) - 68 == 0)
			{
				return Environment.GetFolderPath(folder);
			}
			return null;
		}

		internal static void CopyFromPointer(IntPtr source, byte[] destination, int startIndex, int length, short check, short key)
		{
			if ((key ^ check) - 43 == 0)
			{
				Marshal.Copy(source, destination, startIndex, length);
			}
		}

		internal static Color GetAlternatingColor<T0>(T0 style, int check, char key) where T0 : DataGridTableStyle
		{
			if ((key ^ check) - 41 == 0)
			{
				return style.AlternatingBackColor;
			}
			return default(Color);
		}

		internal static void SetForeColor<T0>(T0 style, Color color, int check, char key) where T0 : DataGridTableStyle
		{
			if ((key ^ check) - 101 == 0)
			{
				style.ForeColor = color;
			}
		}

		internal static char ToLowerChar(char value, int check, char key)
		{
			if ((key ^ check) - 32 == 0)
			{
				return char.ToLower(value);
			}
			return key;
		}
	}
}

/*
 * A Windows Forms control pairs a date/time panel with a numeric text box and copies both to and
 * from a settings object. PullValue reads the panel's pickers and parses the box into settings.v,
 * and PushValue does the reverse. The interface members forward to IsValid, GetDate and SetDate,
 * which hand off to the inner panel. The static helpers each wrap one framework call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Utilities
{
	public class DateInputControl : UserControl, IOptionsView
	{
		private IContainer components;
		private Label captionLabel;
		private Label unitLabel;
		internal DateTimeRangePanel InnerPanel;
		internal TextBox ValueTextBox;

		protected override void Dispose(bool disposing)
		{
			// The container is null when no designer components were created, so it is released
			// only on the disposing path.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.captionLabel = new Label();
			this.ValueTextBox = new TextBox();
			this.unitLabel = new Label();
			this.InnerPanel = new DateTimeRangePanel();
			this.SuspendLayout();
			this.captionLabel.AutoSize = true;
			this.captionLabel.Location = new Point(15, 48);
			this.captionLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(27, 1361770390, 10, 8);
			this.captionLabel.Size = new Size(68, 13);
			this.captionLabel.TabIndex = 1;
			this.captionLabel.Text = StringCodec.ResolveString(8, '\u0008', 1527786672);
			this.ValueTextBox.Location = new Point(115, 45);
			this.ValueTextBox.Name = StringDecoder3.DecodeString(1, 1820859317, null);
			this.ValueTextBox.Size = new Size(38, 20);
			this.ValueTextBox.TabIndex = 2;
			this.ValueTextBox.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361769677, 5, 2);
			this.unitLabel.AutoSize = true;
			this.unitLabel.Location = new Point(159, 48);
			this.unitLabel.Name = CollectionCloner.V(6, 29, 425939581, null);
			this.unitLabel.Size = new Size(29, 13);
			this.unitLabel.TabIndex = 3;
			this.unitLabel.Text = CollectionCloner.V(1, 28, 425940475, null);
			this.InnerPanel.Location = new Point(0, 0);
			this.InnerPanel.Name = CollectionCloner.V(7, 27, 425939277, null);
			this.InnerPanel.Size = new Size(523, 35);
			this.InnerPanel.TabIndex = 0;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.unitLabel);
			this.Controls.Add(this.ValueTextBox);
			this.Controls.Add(this.captionLabel);
			this.Controls.Add(this.InnerPanel);
			this.Name = ExtensionHelpers.k(387216467, 21, 4);
			this.Size = new Size(523, 85);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public DateInputControl()
		{
			// This must run first because ValueTextBox stays null until InitializeComponent
			// creates it, and the key filter attaches to that box.
			this.InitializeComponent();
			NumericInputFilter.AttachKeyPressFilter(this.ValueTextBox);
		}

		public bool IsValid()
		{
			// The text box content is not checked here, so validity is always reported as true.
			return true;
		}

		public DateTime GetDate()
		{
			return this.InnerPanel.GetSelectedDateTime();
		}

		public void SetDate(DateTime value)
		{
			this.InnerPanel.SetDateTime(value);
		}

		bool IOptionsView.J()
		{
			return this.IsValid();
		}

		DateTime IOptionsView.z()
		{
			return this.GetDate();
		}

		void IOptionsView.a(DateTime value)
		{
			this.SetDate(value);
		}

		public void PullValue(Bootstrap settings)
		{
			DateTimeRangePanel.ReadFromPickers(settings, this.InnerPanel.datePicker, this.InnerPanel.timePicker);
			// short.Parse throws FormatException on empty or non-numeric text and
			// OverflowException outside -32768 to 32767, for example on "40000".
			settings.v = short.Parse(this.ValueTextBox.Text);
		}

		public void PushValue(Bootstrap settings)
		{
			DateTimeRangePanel.ApplyToPicker(settings, this.InnerPanel.datePicker, this.InnerPanel.timePicker);
			// This round-trips with PullValue: a value of 12 shows as "12", which parses back to
			// 12.
			this.ValueTextBox.Text = settings.v.ToString();
		}

		internal static void SetChecked<T0>(T0 item, bool value, short token1, int token2) where T0 : MenuItem
		{
			item.Checked = value;
		}

		internal static byte[] GetEncodedBytes<T0, T1>(T1 encoding, T0 text, char token1, int token2) where T0 : class where T1 : Encoding
		{
			// When text is not a string, `as` yields null, and GetBytes then throws
			// ArgumentNullException.
			return encoding.GetBytes(text as string);
		}

		internal static object GetFieldValue<T0, T1>(T0 field, T1 target, int token1, short token2) where T0 : FieldInfo
		{
			return field.GetValue(target);
		}

		internal static bool IsItemChecked<T0>(T0 list, int index, short token1, int token2) where T0 : CheckedListBox
		{
			return list.GetItemChecked(index);
		}

		internal static Control GetParentControl<T0>(T0 control, char token1, int token2) where T0 : Control
		{
			return control.Parent;
		}

		internal static Rectangle InflateRect(Rectangle rect, int width, int height, short token1, short token2)
		{
			// The rectangle grows by width on each side and by height on top and bottom, so
			// (0,0,10,10) with 2 and 3 becomes (-2,-3,14,16).
			return Rectangle.Inflate(rect, width, height);
		}

		internal static Attribute GetCustomAttributeOf<T0, T1>(T0 member, T1 attributeType, bool inherit, short token1, char token2) where T0 : MemberInfo where T1 : Type
		{
			return Attribute.GetCustomAttribute(member, attributeType, inherit);
		}

		internal static ScrollableControl.DockPaddingEdges GetDockPadding<T0>(T0 control, short token1, int token2) where T0 : ScrollableControl
		{
			return control.DockPadding;
		}

		internal static void SetImageAlign<T0>(T0 button, ContentAlignment alignment, char token1, int token2) where T0 : ButtonBase
		{
			button.ImageAlign = alignment;
		}

		/// <summary>
		/// Ticks counts 100-nanosecond intervals since the start of year 1.
		/// </summary>
		internal static long GetTicks(ref DateTime value, char token1, int token2)
		{
			return value.Ticks;
		}
	}
}

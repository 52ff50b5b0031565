/*
 * Draws a flat group box with a custom header: the caption in the fore color, followed by a rule
 * that runs from just past the caption to the right edge. Text and font changes re-measure the
 * caption and rebuild the rule's pen. Until that first measurement, painting falls back to the
 * standard group box. The static helpers each pass one call or property straight through to a
 * WinForms control, form or message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;
using System.Management;

namespace Utilities
{
	public class HeaderGroupBox : GroupBox
	{
		private PathSetter.BrushHolder brushHolder = new PathSetter.BrushHolder();
		SizeF textSize;
		private Pen borderPen;
		public HeaderGroupBox()
		{
			// Flat style is set here and again after every text change, so the box is always drawn
			// flat.
			base.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		}
		protected override void OnTextChanged(System.EventArgs e)
		{
			base.OnTextChanged(e);
			this.UpdateMetrics();
			this.UpdateBrush();
			base.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		}
		protected override void OnFontChanged(System.EventArgs e)
		{
			base.OnFontChanged(e);
			this.UpdateMetrics();
		}
		private void UpdateBrush()
		{
			// A fresh brush is made from the current ForeColor, so the caption follows color
			// changes.
			this.brushHolder.k = new SolidBrush(this.ForeColor);
		}
		protected override void OnForeColorChanged(System.EventArgs e)
		{
			this.UpdateBrush();
			this.Invalidate();
		}
		protected void UpdateMetrics()
		{
			// Measures the caption on a temporary Graphics, which the finally block always
			// disposes.
			System.Drawing.Graphics graphics = base.CreateGraphics();
			try
			{
				this.textSize = graphics.MeasureString(this.Text, this.Font);
			}
			finally
			{
				if (graphics != null)
				{
					graphics.Dispose();
				}
			}
			// The pen width scales with the text: a 20-pixel-high caption gives a 2-pixel rule.
			this.borderPen = new Pen(System.Drawing.SystemColors.ActiveBorder, this.textSize.Height * 0.1f);
		}
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// The pen stays null until UpdateMetrics has run, which first happens on a text or
			// font change.
			if (this.borderPen == null)
			{
				base.OnPaint(e);
				return;
			}
			// Insets the client area by Padding: width 200 with padding 3 on each side gives 194.
			System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(this.ClientRectangle.Left + this.Padding.Left, this.ClientRectangle.Top + this.Padding.Top, this.ClientRectangle.Width - this.Padding.Left - this.Padding.Right, this.ClientRectangle.Height - this.Padding.Top - this.Padding.Bottom);
			checked
			{
				this.borderPen.Color = PropertyStore.PickColor(931, 939);
				// The rule starts 7 pixels plus the caption width from the left, so it never
				// crosses the text. With Left 3 and a caption 50 wide, it starts at x 60.
				e.Graphics.DrawLine(this.borderPen, rectangle.Left + 7 + this.textSize.Width, rectangle.Top, rectangle.Right, rectangle.Top);
				this.borderPen.Color = System.Drawing.Color.White;
				// A white line one pixel lower pairs with the colored line to give an etched edge.
				e.Graphics.DrawLine(this.borderPen, rectangle.Left + 7 + this.textSize.Width, rectangle.Top + 1, rectangle.Right, rectangle.Top + 1);
				if (this.brushHolder.k != null)
				{
					// The caption position ignores Padding: it is always 7 pixels from the client
					// left and 2 above the client top.
					e.Graphics.DrawString(this.Text, this.Font, this.brushHolder.k, new System.Drawing.Point(this.ClientRectangle.Left + 7, this.ClientRectangle.Top - 2));
				}
			}
		}
		internal static System.Windows.Forms.Control.ControlCollection GetControlCollection<T0>(T0 control, char code, char check) where T0 : System.Windows.Forms.Control
		{
			return control.Controls;
		}
		internal static int GetControlHeight<T0>(T0 control, short code, char check) where T0 : System.Windows.Forms.Control
		{
			return control.Height;
		}
		internal static System.Windows.Forms.DialogResult ShowMessage<T0, T1, T2>(T0 owner, T2 text, T1 caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, short code, char check) where T0 : System.Windows.Forms.IWin32Window where T1 : class where T2 : class
		{
			// Both texts are cast with "as string", so any non-string argument reaches MessageBox
			// as null.
			return System.Windows.Forms.MessageBox.Show(owner, text as string, caption as string, buttons, icon);
		}
		internal static void SetTabPageVisible<T0>(T0 page, bool visible, short code, int check) where T0 : System.Windows.Forms.TabPage
		{
			page.Visible = visible;
		}
		internal static void SetBorderStyle<T0>(T0 textBox, System.Windows.Forms.BorderStyle style, char code, short check) where T0 : System.Windows.Forms.TextBoxBase
		{
			textBox.BorderStyle = style;
		}
		internal static void SetTopMost<T0>(T0 form, bool topMost, short code, int check) where T0 : System.Windows.Forms.Form
		{
			form.TopMost = topMost;
		}
	}
}

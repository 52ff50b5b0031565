/*
 * Draws a user-painted button that, once SetShowLine(true) is called, paints a small
 * downward-pointing triangle near its center. The triangle uses a 2-pixel pen made from the
 * ForeColor at construction. The static helpers forward single calls to resources, the
 * environment, text boxes, menu items and controls.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Runtime;
using System.Management;

namespace Utilities
{
	internal sealed class StrikeButton : Button
	{
		private readonly int lineLength;
		bool showLine;
		private ControlUtilities.SortRange range;
		private Pen pen;
		public void SetShowLine(bool value)
		{
			this.showLine = value;
		}
		public StrikeButton()
		{
			this.lineLength = 7;
			this.range = new ControlUtilities.SortRange();
			this.range.Start = 4;
			this.range.End = 20;
			this.pen = new Pen(this.ForeColor, 2f);
			// UserPaint makes the button draw itself through OnPaint.
			base.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
		}
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
			if (e == null)
			{
				return;
			}
			if (e.Graphics == null)
			{
				return;
			}
			if (!this.showLine)
			{
				return;
			}
			checked
			{
				// A 100-pixel-wide button gives a left x of (100-4)/2 = 48. A 30-pixel-high button
				// gives a top y of (30-20)/2 + (20-7)/2 = 5 + 6 = 11.
				int num = (this.Width - this.range.Start) / 2;
				int num2 = (this.Height - this.range.End) / 2 + (this.range.End - this.lineLength) / 2;
				int num3 = 0;
				while (num3 < this.range.Start)
				{
					// Each row is one pixel lower and one pixel shorter at each end. Rows 0 to 3
					// span 0–7, 1–6, 2–5 and 3–4, which forms the triangle.
					e.Graphics.DrawLine(this.pen, num + num3, num2 + num3, num + this.lineLength - num3, num2 + num3);
					num3++;
				}
			}
		}
		internal static object GetResourceObject<T0, T1>(T0 resources, T1 name, char code, int check) where T0 : System.Resources.ResourceManager where T1 : class
		{
			// The name is cast with "as string", so a non-string name is looked up as null.
			return resources.GetObject(name as string);
		}
		internal static string GetMachineName(int code, short check)
		{
			return System.Environment.MachineName;
		}
		internal static void CopyText<T0>(T0 textBox, char code, short check) where T0 : System.Windows.Forms.TextBoxBase
		{
			// Copies the text box's current selection to the clipboard.
			textBox.Copy();
		}
		internal static void SetMenuItemVisible<T0>(T0 item, bool visible, int code, char check) where T0 : System.Windows.Forms.MenuItem
		{
			item.Visible = visible;
		}
		internal static void SetTabStop<T0>(T0 control, bool tabStop, short code, char check) where T0 : System.Windows.Forms.Control
		{
			control.TabStop = tabStop;
		}
	}
}

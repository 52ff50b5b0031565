/*
 * A track bar with a transparent background, plus a helper that adds an entry to a Hashtable.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime;
using System.Management;

namespace Utilities
{
	internal sealed class TransparentTrackBar : TrackBar
	{
		protected override void OnCreateControl()
		{
			// This style must be enabled first, or assigning Transparent to BackColor throws.
			base.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = System.Drawing.Color.Transparent;
			base.OnCreateControl();
		}
		internal static void AddToTable<T0, T1, T2>(T1 table, T0 key, T2 value, short code, short check) where T1 : System.Collections.Hashtable
		{
			// Hashtable.Add throws on a null or duplicate key.
			table.Add(key, value);
		}
	}
}

using System.Windows.Forms;

namespace Utilities
{
	internal static class ControlEnabler
	{
		/// <summary>
		/// The main menu's separators and the two flags of its one-time check.
		/// </summary>
		internal struct MenuItemRegistry
		{
			internal MenuItem j;
			internal MenuItem m;
			internal MenuItem w;
			internal MenuItem O;
			internal MenuItem B;
			internal MenuItem a;
			internal MenuItem g;
			internal MenuItem e;
			internal MenuItem v;
			internal MenuItem U;
			internal MenuItem s;
			internal bool l;
			internal bool R;
		}

		internal static void s<T0>(T0 control, bool value, int key1, int key2) where T0 : Control
		{
			control.TabStop = value;
		}
	}
}

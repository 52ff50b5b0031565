using System;

namespace Utilities
{
	/// <summary>
	/// A controller of one top-level menu. MainMenuBar wires HandleClick to every item of its
	/// menu, and the toolbar forwards its buttons to it.
	/// </summary>
	public abstract class BaseForm
	{
		public abstract void HandleClick(object sender, EventArgs e);
	}
}

using System;
using System.Net.Sockets;

namespace Utilities
{
	/// <summary>
	/// Controller of the options menu and the toolbar's options button: each item opens the
	/// application options at its own page.
	/// </summary>
	public class EventHelper : BaseForm
	{
		protected ProjectHost2 host;

		public EventHelper(ProjectHost2 host)
		{
			this.host = host;
		}

		public override void HandleClick(object sender, EventArgs e)
		{
			MainMenuBar menu = host.GetProjectState();
			// The separators of the menu carry this handler too and open nothing.
			if (sender != menu.CutMenu && sender != menu.CopyMenu && sender != menu.PasteMenu && sender != menu.DeleteMenu && sender != menu.SelectAllMenu && sender != host.GetTaskQueue().AboutButton)
			{
				return;
			}
			SettingsForm2 form = new SettingsForm2(host);
			if (sender == menu.CopyMenu)
			{
				form.SelectGeneralPage();
			}
			else if (sender == menu.PasteMenu)
			{
				form.SelectStoragePage();
			}
			else if (sender == menu.DeleteMenu)
			{
				form.SelectNetworkPage();
			}
			form.ShowDialog(host);
			form.Dispose();
		}

		internal static int M<T0>(T0 socket, byte[] buffer, int size, SocketFlags flags, char key1, char key2) where T0 : Socket
		{
			return socket.Send(buffer, size, flags);
		}
	}
}

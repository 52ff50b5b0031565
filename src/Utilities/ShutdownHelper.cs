using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Utilities
{
	/// <summary>
	/// Controller of the registration menu (whose first item opens the scheduled tasks) and the
	/// trial-only toolbar button. Its static members are what the trial and licence prompts run:
	/// registration, the order page and the exit.
	/// </summary>
	public class ShutdownHelper : BaseForm
	{
		private static ProjectHost2 host;

		public ShutdownHelper(ProjectHost2 host)
		{
			ShutdownHelper.host = host;
		}

		public override void HandleClick(object sender, EventArgs e)
		{
			MainMenuBar menu = host.GetProjectState();
			// The first item, above the separator, opens the scheduled tasks; the two separators
			// carry this handler too and open nothing.
			if (sender == menu.ExtraOneMenu)
			{
				AppSession tasks = new AppSession();
				tasks.ShowDialog(host as Form);
				tasks.Dispose();
			}
			else if (sender == menu.ExtraTwoMenu || sender == menu.ExtraThreeMenu || sender == menu.ExtraFiveMenu || sender == host.GetTaskQueue().StatusButton)
			{
				Run();
			}
		}

		/// <summary>
		/// Shows the registration dialog, whose Register button asks the activation server.
		/// </summary>
		public static void Run()
		{
			Form owner = host as Form;
			InputDialog dialog = new InputDialog(owner);
			dialog.ShowDialog(owner);
			dialog.Dispose();
		}

		public void A()
		{
			Run();
		}

		/// <summary>
		/// Opens the order page.
		/// </summary>
		public static void Shutdown()
		{
			if (host != null)
			{
				host.GetProjectState().GetStatusView().OpenInBrowser(null);
			}
		}

		/// <summary>
		/// Yes to the prompt that the licence belongs to another computer: register again.
		/// </summary>
		public static void OnAccept()
		{
			Run();
		}

		/// <summary>
		/// No to the same prompt: the order page.
		/// </summary>
		public static void OnDecline()
		{
			Shutdown();
		}

		/// <summary>
		/// The registration dialog's Close ends the program.
		/// </summary>
		public static void P()
		{
			Application.Exit();
		}

		/// <summary>
		/// Ends the message loop; a caller that restarts the program starts the new process after
		/// this returns.
		/// </summary>
		public static void Terminate(int key1, int key2)
		{
			Application.Exit();
		}

		internal static string Escape<T0>(T0 text, int key1, int key2) where T0 : class
		{
			return Regex.Escape((string)(object)text);
		}

		internal static string S<T0>(T0 text, int key1, int key2) where T0 : class
		{
			return Regex.Escape((string)(object)text);
		}

		internal static int G<T0, T1>(T1 stream, T0 result, int key1, int key2) where T0 : IAsyncResult where T1 : Stream
		{
			return stream.EndRead(result);
		}
	}
}

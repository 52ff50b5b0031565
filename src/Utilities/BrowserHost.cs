using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Utilities
{
	public class BrowserHost : BaseForm
	{
		public readonly string StartUrl;

		private ProjectHost2 host;

		static BrowserHost()
		{
			Bootstrap.Q();
		}

		public BrowserHost(ProjectHost2 host_)
		{
			host = host_;
			// StartUrl is fixed once per instance from the home URL; later changes to host's home
			// URL are not picked up.
			StartUrl = ErrorBase.ConcatStrings<string, string>(host_.GetHomeUrl(), StringCodec.ResolveString(4, '!', 1527785548), 'ń', 'ť');
		}

		public static void ReportToCaller(ProjectHost2 host_, SpiderBrowser browser)
		{
			string prefix = StringDecoder.DecodeString(1133277498, 4L, 6, 7L);
			string systemInfo = host_.GetSystemInfo();
			string separator = StringDecoder3.DecodeString(4, 1820857316, null);
			bool registered = host_.IsRegistryReady();
			// The last URL segment depends on IsRegistryReady, so registered and unregistered
			// copies send different text after the system details.
			string url = NodeWrapper.JoinStrings<string, string, string, string>(prefix, systemInfo, separator, registered ? ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(4, 1361769678, 1, 1) : HashProvider.MenuLabelLookup(8, 14, 425939452, null), 26, 66);
			try
			{
				if (browser != null)
				{
					browser.Navigate(url);
				}
				else
				{
					// With no embedded browser the URL goes to RelationLink.i instead; any
					// exception from either path is swallowed, so a failed report never reaches
					// the caller.
					RelationLink.i<string>(url, 381, 327);
				}
			}
			catch
			{
			}
		}

		public override void HandleClick(object sender, EventArgs e)
		{
			HandleNavigated(sender, e);
		}

		public void HandleNavigated(object sender, EventArgs e)
		{
			MainMenuBar menu = host.GetProjectState() as MainMenuBar;
			// ProjectState is cast with as, so a state that is not a MainMenuBar makes menu null
			// and this comparison throws.
			if (sender == menu.ProxyEnableMenu)
			{
				LogStartUrl();
			}
			else if (sender == menu.ProxyAuthMenu)
			{
				LogDiagnostics();
			}
			else if (sender == menu.ProxyHostMenu)
			{
				ShowPopupDefault();
			}
			else if (sender == menu.ProxyTestMenu)
			{
				OpenSettingsDialog();
			}
			else if (sender == menu.ProxyResetMenu || sender == host.GetTaskQueue().P)
			{
				OpenInBrowser(null);
			}
		}

		public void ShowPopup(bool modal)
		{
			ExtensionHelpers popup = new ExtensionHelpers(ExtensionHelpers.HN.m, host.GetVersion(), host.GetTitleText(), host.GetDisplayName(), null, modal);
			popup.I();
		}

		public void Show(bool modal)
		{
			ShowPopup(modal);
		}

		public void ShowPopupDefault()
		{
			ShowPopup(false);
		}

		public void LogStartUrl()
		{
			try
			{
				RelationLink.i<string>(StartUrl, 474, 480);
			}
			catch
			{
			}
		}

		public void X()
		{
			LogStartUrl();
		}

		public static void LogDiagnostics()
		{
			try
			{
				string url = ErrorBase.ConcatStrings<string, string>(IntKeyResolver.MenuHeaderSource(387215617, 29, 1), MainForm2.BuildSystemInfo(), 'ɨ', 'ɉ');
				RelationLink.i<string>(url, 422, 412);
			}
			catch
			{
			}
		}

		public void OpenSettingsDialog()
		{
			ConstraintBuilder.ShowDialogResult<Form, IWin32Window>(new SplashScreen(host.GetVersion(), MainForm2.CultureTag, host.GetTitleText(), host.IsRegistryReady(), false), host, 'Ȉ', 558);
		}

		public void Q(SpiderBrowser browser)
		{
			OpenInBrowser(browser);
		}

		public void OpenInBrowser(SpiderBrowser browser)
		{
			try
			{
				RelationLink.i<string>(PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 0, 5L, 296618293), MainForm2.BuildVersionTag(), ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 5, 4L, 296618282), 163, 192), 692, 654);
			}
			catch
			{
				// Fallback when the first page cannot be opened: a second URL built from the
				// system info is passed straight to Process.Start, and its own failure is ignored.
				try
				{
					Process.Start(ErrorBase.ConcatStrings<string, string>(StringCodec.ResolveString(4, 'B', 1527785583), host.GetSystemInfo(), '͋', 'ͪ'));
				}
				catch
				{
				}
			}
		}

		internal static void SetNumericValue<T0>(T0 control, decimal value, short key1, short key2) where T0 : NumericUpDown
		{
			control.Value = value;
		}

		internal static bool AreUrisEqual<T0, T1>(T0 first, T1 second, char key1, int key2) where T0 : Uri where T1 : Uri
		{
			// Uses Uri equality, so null on both sides compares equal and a single null compares
			// unequal.
			return (Uri)first == (Uri)second;
		}

		internal static Stream LoadResourceStream<T0, T1>(T0 assembly, T1 name, char key1, int key2) where T0 : Assembly where T1 : class
		{
			// The name is cast to string, so a T1 that is not a string throws
			// InvalidCastException.
			return assembly.GetManifestResourceStream((string)(object)name);
		}

		internal static Uri GetNavigatingUrl<T0>(T0 args, int key1, short key2) where T0 : WebBrowserNavigatingEventArgs
		{
			return args.Url;
		}

		internal sealed class ControlsLayout
		{
			internal GroupBox Group;

			internal TextBox AddressBox;

			internal TextBox TitleBox;

			internal Label AddressLabel;

			internal Label TitleLabel;

			internal Label StatusLabel;

			internal Button GoButton;

			internal System.ComponentModel.Container Components;

			internal ComboBox HistoryBox;

			internal ControlsLayout()
			{
			}
		}
	}
}

using System;
using System.Collections;
using System.Net;
using System.Windows.Forms;

namespace Utilities
{
	internal sealed class ReaderState
	{
		internal struct EnumeratorHolder
		{
			internal IEnumerator f;
		}

		internal static class AlignmentHelper
		{
			internal static void SetTextAlign<T0>(T0 toolBar, ToolBarTextAlign align, int key1, char key2) where T0 : ToolBar
			{
				toolBar.TextAlign = align;
			}
		}

		internal static class Ha
		{
			internal static TreeView f<T0>(T0 node, int key1, int key2) where T0 : TreeNode
			{
				return node.TreeView;
			}

			internal static void D<T0, T1>(T1 message, T0 to, int key1, int key2) where T0 : class where T1 : System.Web.Mail.MailMessage
			{
				message.To = (string)(object)to;
			}

			internal static string E<T0>(T0 credential, char key1, char key2) where T0 : NetworkCredential
			{
				return credential.Password;
			}

			internal static WebRequest Q<T0>(T0 url, int key1, char key2) where T0 : class
			{
				return WebRequest.Create((string)(object)url);
			}
		}

		internal static void AddResizeHandler<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : class where T1 : Control
		{
			control.Resize += (EventHandler)(object)handler;
		}

		internal static bool FocusControl<T0>(T0 control, int key1, int key2) where T0 : Control
		{
			return control.Focus();
		}

		internal static void RefreshControl(Control control, int key1, int key2)
		{
			control.Refresh();
		}
	}
}

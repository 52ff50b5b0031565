using System;
using System.Text;
using System.Windows.Forms;

namespace Utilities
{
	internal static class StaticHolder
	{
		internal static class FlagHolder
		{
			/// <summary>
			/// Set once the start-up licence check has run.
			/// </summary>
			internal static bool initialized;

			internal static bool C()
			{
				return initialized;
			}

			internal static Type N(string typeName)
			{
				return Type.GetType(typeName);
			}

			internal static Type N<T>()
			{
				return typeof(T);
			}
		}

		internal static string EncodeString(string text)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
		}

		internal static byte[] DecodeToBytes(string text)
		{
			return Convert.FromBase64String(text);
		}

		internal static string O<T0, T1, T2, T3>(T0 format, T1 arg0, T2 arg1, T3 arg2, int key1, int key2) where T0 : class
		{
			return string.Format((string)(object)format, arg0, arg1, arg2);
		}

		internal static void AddButtonClickHandler<T0, T1>(T0 toolBar, T1 handler, char key1, char key2) where T0 : ToolBar where T1 : class
		{
			toolBar.ButtonClick += (ToolBarButtonClickEventHandler)(object)handler;
		}

		internal static void SetButtonStyle<T0>(T0 button, ToolBarButtonStyle style, char key1, char key2) where T0 : ToolBarButton
		{
			button.Style = style;
		}
	}
}

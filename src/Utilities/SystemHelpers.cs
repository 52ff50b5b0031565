/*
 * Hashes a string with MD5 and returns the hash as Base64. Also wraps single framework calls
 * behind the same key check: each acts only when the XOR of two key arguments equals a fixed
 * constant, and otherwise returns a fallback or does nothing.
 */
using System;
using System.Xml.Serialization;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Web;
using System.Drawing;
using System.Drawing.Imaging;
namespace Utilities
{
	public static class SystemHelpers
	{
		public static string ComputeMd5Base64(string u)
		{
			// A null input gives null rather than a hash of empty input.
			if(u==null)
			{
				return null;
			}
			byte[] array;
			using(MD5 mD = MD5.Create())
			{
				// The encoding that ConfigEntry.GetEncoding returns for these arguments decides
				// the bytes, so the same text gives a different hash under another encoding.
				array = mD.ComputeHash(ConfigEntry.GetEncoding('\u02FD', 673).GetBytes(u));
			}
			// The 16-byte MD5 hash always becomes a 24-character Base64 string.
			return Convert.ToBase64String(array);
		}
		internal static IntPtr ReadPointer(IntPtr i, short p, char j)
		{
			if((p ^ j) - 100 != 0)
			{
				// When the keys do not match, the address itself is returned instead of the
				// pointer stored at it.
				return i;
			}
			return Marshal.ReadIntPtr(i);
		}
		internal static string GetAuthenticationType<T0>(T0 y, short s, short w)
			where T0 : WindowsIdentity
		{
			if((s ^ w) - 72 != 0)
			{
				return null;
			}
			return y.AuthenticationType;
		}
		internal static int IndexOfString<T0, T1>(T0 f, T1 p, int l, int i, int x)
			where T0 : class
			where T1 : class
		{
			if((i ^ x) - 70 != 0)
			{
				// The fallback is x itself, which is also one of the keys. A start index l outside
				// the string makes IndexOf throw.
				return x;
			}
			return ((string)(object)f).IndexOf((string)(object)p, l);
		}
		internal static void SetCompatibleStateImageBehavior<T0>(T0 c, bool v, char s, int p)
			where T0 : ListView
		{
			if((s ^ p) - 67 != 0)
			{
				return;
			}
			c.UseCompatibleStateImageBehavior = v;
		}
		internal static CheckedListBox.CheckedItemCollection GetCheckedItems<T0>(T0 x, int r, short z)
			where T0 : CheckedListBox
		{
			if((r ^ z) - 125 != 0)
			{
				return null;
			}
			return x.CheckedItems;
		}
		internal static Control GetChildControlAtPoint<T0>(T0 a, Point f, short n, int u)
			where T0 : Control
		{
			if((u ^ n) - 87 != 0)
			{
				return null;
			}
			return a.GetChildAtPoint(f);
		}
	}
}

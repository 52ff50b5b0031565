/*
 * Generic wrappers that each make one framework call only when the XOR of two key arguments equals
 * a fixed constant, and otherwise do nothing or return a fixed fallback value. They share no state
 * and need no call order. Callers must pass matching keys to get the real effect.
 */
using System;
using System.Management;
using System.Xml.Serialization;
using System.Net;
using System.Windows.Forms;
using System.Threading;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Web;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.Win32;
namespace Utilities
{
	internal static class ControlUtilities
	{
		/// <summary>
		/// Swaps t[k] with t[j] while moving inward over the first half, which reverses t[i..j]
		/// when d is false; when d is true, even k are skipped without moving j, so i=0, j=3 swaps
		/// only t[1] and t[3].
		/// </summary>
		internal static void SortCharRange(ref char[] t, int i, int j, bool d)
		{
			int l = i + (int)((long)(j-i+1)/2);
			for(int k=i;k<l;k++)
			{
				if(d && k % 2 == 0)
				{
					continue;
				}
				char c = t[k];
				t[k] = t[j];
				t[j] = c;
				j--;
			}
		}
		internal static int GetDay(ref DateTime q, char n, char d)
		{
			// For example, 'a' (97) XOR 'k' (107) is 10, so the day is returned; any other pair
			// returns 13.
			if((n ^ d) - 10 != 0)
			{
				return 13;
			}
			return q.Day;
		}
		internal static void ApplyFormSize<T0>(T0 g, Size s, int t, short a)
			where T0 : Form
		{
			if((t ^ a) - 17 != 0)
			{
				return;
			}
			g.Size = s;
			g.ClientSize = s;
		}
		internal static void SetRequestMethod<T0, T1>(T1 f, T0 t, char l, char c)
			where T0 : class
			where T1 : WebRequest
		{
			if((l ^ c) - 115 != 0)
			{
				return;
			}
			// The cast through object throws InvalidCastException when t is not a string.
			f.Method = (string)(object)t;
		}
		internal static void StopTimer<T0>(T0 e, int i, short w)
			where T0 : System.Windows.Forms.Timer
		{
			if((i ^ w) - 6 != 0)
			{
				return;
			}
			e.Stop();
		}
		internal static int IndexOfText<T0, T1>(T0 h, T1 i, int j, char w)
			where T0 : class
			where T1 : class
		{
			if((j ^ w) - 113 != 0)
			{
				return 13;
			}
			return ((string)(object)h).IndexOf((string)(object)i);
		}
		internal static void UndoImpersonation<T0>(T0 u, short i, int d)
			where T0 : WindowsImpersonationContext
		{
			if((i ^ d) - 43 != 0)
			{
				return;
			}
			u.Undo();
		}
		internal static Graphics CreateControlGraphics<T0>(T0 r, int i, int p)
			where T0 : Control
		{
			Graphics graphics = null;
			if((p ^ i) - 19 == 0)
			{
				graphics = r.CreateGraphics();
			}
			return graphics;
		}
		internal static void BeginTreeUpdate<T0>(T0 u, char o, int i)
			where T0 : TreeView
		{
			// Unlike the others, this check needs the two keys to be equal.
			if((o ^ i) != 0)
			{
				return;
			}
			u.BeginUpdate();
		}
		internal static bool IsSocketConnected<T0>(T0 r, short o, int y)
			where T0 : Socket
		{
			// When the keys do not match, the socket is reported as connected without being
			// checked.
			if((o ^ y) - 107 != 0)
			{
				return true;
			}
			return r.Connected;
		}
		internal sealed class SortRange
		{
			internal int Start;
			internal int End;
		}
	}
}

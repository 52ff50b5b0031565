/*
 * Holds named mutexes so that only one process at a time owns a given name. TryAcquire creates a
 * mutex and keeps it only if an immediate wait succeeds. ActivateExisting shows a form and
 * releases this class's own mutex when that form closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Utilities
{
	public class SingleInstanceGuard
	{
		private static Mutex instanceMutex;

		public static void ActivateExisting(Form a)
		{
			a.FormClosed += new FormClosedEventHandler(SingleInstanceGuard.OnFormClosed);
			a.Show();
			a.Activate();
			a.BringToFront();
		}

		public static bool TryAcquire()
		{
			return SingleInstanceGuard.TryAcquire(ref SingleInstanceGuard.instanceMutex, Helpers.GetEnvironmentText('ϰ', 'ϒ'));
		}

		internal static bool TryAcquire(ref Mutex a, string c)
		{
			// A mutex already held in the reference makes the call return false instead of
			// creating a second one.
			if (a != null)
			{
				return false;
			}
			a = new Mutex(false, c);
			bool result = a.WaitOne(TimeSpan.Zero, false);
			if (!result)
			{
				// On failure the handle is closed and cleared, so a later call can try again.
				a.Close();
				a = null;
			}
			return result;
		}

		private static void Release()
		{
			SingleInstanceGuard.ReleaseMutex(ref SingleInstanceGuard.instanceMutex);
		}

		internal static void ReleaseMutex(ref Mutex a)
		{
			a.ReleaseMutex();
			a.Close();
			a = null;
		}

		private static void OnFormClosed(object b, FormClosedEventArgs c)
		{
			SingleInstanceGuard.Release();
		}
	}
}

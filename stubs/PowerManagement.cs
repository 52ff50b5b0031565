// Stands in for the Windows power calls ExitWindowsEx (user32.dll) and SetSuspendState
// (powrprof.dll), which have no equivalent under Mono: a request is only logged and reported
// as not carried out.
using System;

namespace Utilities
{
    internal static class PowerManagement
    {
        internal static bool ExitWindowsEx(int flags, int reason)
        {
            Console.Error.WriteLine("ExitWindowsEx({0}, {1}) requested; not carried out here.", flags, reason);
            return false;
        }

        internal static bool SetSuspendState(bool hibernate, bool force, bool disableWakeEvent)
        {
            Console.Error.WriteLine("SetSuspendState({0}, {1}, {2}) requested; not carried out here.", hibernate, force, disableWakeEvent);
            return false;
        }
    }
}

// Stands in for the Windows notification area, which Windows always has: on an X display a tray
// icon can only be shown while a tray manager owns the _NET_SYSTEM_TRAY selection of the screen
// (Xvfb and many desktops have none), so without one a window hidden to the tray could never be
// restored.
using System;
using System.Runtime.InteropServices;

namespace Utilities
{
    internal static class SystemTray
    {
        [DllImport("libX11")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11")]
        private static extern int XDefaultScreen(IntPtr display);

        [DllImport("libX11")]
        private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

        [DllImport("libX11")]
        private static extern IntPtr XGetSelectionOwner(IntPtr display, IntPtr selection);

        [DllImport("libX11")]
        private static extern int XCloseDisplay(IntPtr display);

        internal static bool IsPresent()
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
                return true;
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
                return false;
            try
            {
                return XGetSelectionOwner(display, XInternAtom(display, "_NET_SYSTEM_TRAY_S" + XDefaultScreen(display), false)) != IntPtr.Zero;
            }
            finally
            {
                XCloseDisplay(display);
            }
        }
    }
}

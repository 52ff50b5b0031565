using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Utilities
{
    internal static class ControlSizer
    {
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool InternetGetCookie(string url, string cookieName, StringBuilder cookieData, ref int size);

        internal static void F<T0>(T0 control, int tabIndex, int key1, int key2) where T0 : Control
        {
            control.TabIndex = tabIndex;
        }

        internal static void SetTabIndex<T0>(T0 control, int tabIndex, int key1, int key2) where T0 : Control
        {
            F(control, tabIndex, key1, key2);
        }

        internal static void P<T0>(T0 control, bool tabStop, int key1, int key2) where T0 : Control
        {
            control.TabStop = tabStop;
        }

        /// <summary>
        /// Copies the cookies the system browser keeps for the address into the container.
        /// </summary>
        internal static void C(Uri uri, CookieContainer cookies)
        {
            int size = 0;
            if (!InternetGetCookie(uri.AbsoluteUri, null, null, ref size))
            {
                return;
            }
            StringBuilder data = new StringBuilder(size);
            if (!InternetGetCookie(uri.AbsoluteUri, null, data, ref size))
            {
                return;
            }
            cookies.SetCookies(uri, data.ToString().Replace(';', ','));
        }
    }
}

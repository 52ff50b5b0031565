/*
 * Static helpers, most of which wrap one framework call behind a selector and key pair: trimming,
 * extension stripping or HTML decoding of text, the current Windows identity, a context menu
 * assignment, an HTTP status, a TimeSpan's minutes, WebBrowser back-navigation, XmlReader
 * skipping, a window message id, char parsing and day names. Each such helper XORs the pair,
 * subtracts its own constant and makes the call only on an exact match; otherwise it returns a
 * fixed fallback or does nothing. ValidateFiles instead chains three ControlUtils checks, and
 * StateHolder only carries a HostForm reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Xml;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Net.Mime;
using System.Web;
using System.Management;
using System.Security.Principal;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Utilities
{
    public static class NetworkUtilities
    {
        public enum AccessMode : byte { Read = 0, Write = 1, ReadWrite = 2 }
        public enum ErrorLevel : byte { None = 0, Low = 1, Medium = 2, High = 3, Critical = 4, Fatal = 5 }
        /// <summary>
        /// Returns true only when ControlUtils.IsArrayEmpty returns true for all three arrays;
        /// checks run in order and stop at the first false, so later arrays are then never passed
        /// on.
        /// </summary>
        public static bool ValidateFiles(ref string[] first,ref string[] second,ref string[] third)
        {
            if (!ControlUtils.IsArrayEmpty(ref first)) return false;
            if (!ControlUtils.IsArrayEmpty(ref second)) return false;
            if (!ControlUtils.IsArrayEmpty(ref third)) return false;
            return true;
        }
        internal static string NormalizePathText<T0>(T0 value,short selector,char key) where T0:class
        {
            var result = default(IEnumerable<char>);
            // Three outcomes: selector^key of 82 trims, 83 strips the directory and extension, and
            // any other value, including below 82, HTML-decodes the text.
            switch((selector^key)-82^0)
            {
                case 0:
                    result = ((string) (object) value).Trim();
                    break;
                case 1:
                    result = Path.GetFileNameWithoutExtension((string) (object) value);
                    break;
                default:
                    result = HttpUtility.HtmlDecode((string) (object) value);
                    break;
            }
            return (string) (object) result;
        }
        internal static WindowsIdentity GetCurrentIdentity(char selector,char key)
        {
            object result=default(object);
            // The identity is read only when key^selector is 34; otherwise the method returns
            // null.
            switch((key^selector)-34^0)
            {
                case 0:
                    result = WindowsIdentity.GetCurrent();
                    break;
                default:
                    result = null;
                    break;
            }
            return result as WindowsIdentity;
        }
        internal static void AssignContextMenu<T0,T1>(T0 control,T1 menu,char selector,int key) where T0:Control where T1:ContextMenu
        {
            // The menu is attached only when selector^key is 26; any other pair leaves the
            // control's menu unchanged.
            switch((selector^key)-26^0)
            {
                case 0:
                    control.ContextMenu=menu;
                    break;
            }
        }
        internal static HttpStatusCode GetResponseStatus<T0>(T0 response,char selector,int key) where T0:HttpWebResponse
        {
            HttpStatusCode result=default(HttpStatusCode);
            switch((key^selector)-50^0)
            {
                case 0:
                    result = response.StatusCode;
                    break;
                default:
                    // A mismatched pair yields the enum's zero value, which callers cannot tell
                    // apart from an HTTP status by range.
                    result=default(HttpStatusCode);
                    break;
            }
            return result;
        }
        internal static int GetMinutes(ref TimeSpan span,char selector,char key)
        {
            int result=default(int);
            // span arrives by ref, so the caller's value is read without a copy.
            switch((key^selector)-61^0)
            {
                case 0:
                    // Minutes is only the minutes component, not the total: a span of 1 hour 30
                    // minutes gives 30.
                    result = span.Minutes;
                    break;
                default:
                    // A mismatched pair returns 5 regardless of span.
                    result = 5;
                    break;
            }
            return result;
        }
        internal static bool CanNavigateBack<T0>(T0 browser,short selector,int key) where T0:System.Windows.Forms.WebBrowser
        {
            bool result=default(bool);
            switch((key^selector)-75^0)
            {
                case 0:
                    result = browser.CanGoBack;
                    break;
                default:
                    result=false;
                    break;
            }
            return result;
        }
        internal static void SkipXmlNode<T0>(T0 reader,char selector,int key) where T0:XmlReader
        {
            switch((key^selector)-49^0)
            {
                case 0:
                    reader.Skip();
                    break;
            }
        }
        internal static int GetMessageId(ref Message message,short selector,char key)
        {
            int result=default(int);
            // The message's Msg value is returned only when key^selector is 79; other pairs return
            // 1.
            switch((key^selector)-79^0)
            {
                case 0:
                    result = message.Msg;
                    break;
                default:
                    result = 1;
                    break;
            }
            return result;
        }
        internal static char ParseChar<T0>(T0 value,int selector,char key) where T0:class
        {
            char result=default(char);
            switch((key^selector)-44^0)
            {
                case 0:
                    // Char.Parse throws on a null string or one whose length is not exactly 1.
                    result = Char.Parse((string) (object) value);
                    break;
                default:
                    result = '\u00ad';
                    break;
            }
            return result;
        }
        internal static string K<T0>(T0 format,DayOfWeek day,char selector,int key) where T0:class
        {
            string result=default(string);
            switch((key^selector)-72^0)
            {
                case 0:
                    // format must be a DateTimeFormatInfo or the cast throws InvalidCastException;
                    // GetDayName returns that culture's full name for the day.
                    result = ((System.Globalization.DateTimeFormatInfo) (object) format).GetDayName(day);
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }
        internal sealed class StateHolder
        {
            /// <summary>
            /// Stays null until a caller assigns it, since the constructor sets nothing.
            /// </summary>
            internal HostForm Context;
            internal StateHolder()
            {
            }
        }
    }
}

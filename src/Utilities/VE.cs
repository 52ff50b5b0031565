/*
 * Holds fixed numeric limits in static fields, and offers static wrappers over a keyed object
 * store and over single member calls on Windows Forms, XML, file system, WMI, HTTP and imaging
 * objects. Each wrapper hands its first argument to one member and returns that member's result.
 * Both classes call Bootstrap.Q from their static constructors, so it runs before any of their
 * static members are first used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Management;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace Utilities
{
    /// <summary>
    /// Its read-only values are set once, in the static constructor, after Bootstrap.Q has run.
    /// </summary>
    internal sealed class CacheLimits
    {
        public static readonly int RetryCount;
        public static readonly int BatchSize;
        public static readonly int TimeoutMs;
        public static readonly int MaxAttempts;
        public static readonly int PageSize;
        public static readonly int MaxCacheBytes;
        public static readonly int MinCacheBytes;
        public static readonly int CacheLimitBytes;
        public static readonly int CacheOffset;
        public CacheLimits() { }
        /// <summary>
        /// The first read of any field triggers this constructor, so Bootstrap.Q runs before any
        /// value is assigned; MaxCacheBytes and CacheLimitBytes both end up at 2000000.
        /// </summary>
        static CacheLimits()
        {
            Bootstrap.Q();
            RetryCount = 3;
            BatchSize = 10;
            TimeoutMs = 150000;
            MaxAttempts = 3;
            PageSize = 10;
            MaxCacheBytes = 2000000;
            MinCacheBytes = 0;
            CacheLimitBytes = 2000000;
            CacheOffset = 0;
        }
    }
    public class WarehouseHelpers
    {

        public static System.Object GetWarehouseItem(System.Object warehouse, System.Object key)
        {
            if (warehouse == null)
                return null;
            // The key must be a boxed short: a boxed int such as 5 throws InvalidCastException on
            // the unboxing cast, and any non-null warehouse must be an ObjectWarehouse.
            return ((Velrinia.Utility.Data.ObjectWarehouse)warehouse).Get((short)key);
        }
        /// <summary>
        /// The store is passed by ref, so a null caller variable receives the newly created
        /// ObjectWarehouse; the key is cleared with Remove before Put stores the value.
        /// </summary>
        public static void AssignWarehouseItem(ref System.Object warehouse, System.Object key, System.Object value)
        {
            if (warehouse == null)
                warehouse = new Velrinia.Utility.Data.ObjectWarehouse();
            ((Velrinia.Utility.Data.ObjectWarehouse)warehouse).Remove((short)key);
            ((Velrinia.Utility.Data.ObjectWarehouse)warehouse).Put((short)key, value);
        }
        public WarehouseHelpers() { }
        static WarehouseHelpers() { Bootstrap.Q(); }

        internal static int GetTrackBarValue<T0>(T0 trackBar, char keyA, int keyB) where T0 : System.Windows.Forms.TrackBar
        {
            return trackBar.Value;
        }
        internal static string ReadOuterXmlText<T0>(T0 reader, int keyA, short keyB) where T0 : System.Xml.XmlReader
        {
            return reader.ReadOuterXml();
        }
        internal static bool DirectoryExists<T0>(T0 path, short keyA, int keyB) where T0 : class
        {
            // Any class argument that is not a string throws InvalidCastException at this cast.
            return System.IO.Directory.Exists((string)(object)path);
        }
        internal static System.Management.ManagementObjectCollection GetManagementInstances<T0>(T0 managementClass, short keyA, char keyB) where T0 : System.Management.ManagementClass
        {
            return managementClass.GetInstances();
        }
        internal static int ReadPointerInt(ref System.IntPtr pointer, int keyA, char keyB)
        {
            // In a 64-bit process, ToInt32 throws OverflowException when the pointer value lies
            // outside the Int32 range.
            return pointer.ToInt32();
        }
        internal static string GetCurrentUserName(short keyA, int keyB)
        {
            return System.Environment.UserName;
        }

        internal static void ApplyRangeStart<T0>(T0 request, int rangeStart, short keyA, char keyB) where T0 : System.Net.HttpWebRequest
        {
            // A positive start such as 100 asks for bytes 100 to the end ("bytes=100-"), while a
            // negative value asks for that many trailing bytes.
            request.AddRange(rangeStart);
        }
        internal static System.Drawing.Imaging.PixelFormat GetPixelFormat<T0>(T0 image, char keyA, int keyB) where T0 : System.Drawing.Image
        {
            return image.PixelFormat;
        }
        internal static System.Drawing.Rectangle GetButtonBounds<T0>(T0 button, int keyA, char keyB) where T0 : System.Windows.Forms.ToolBarButton
        {
            return button.Rectangle;
        }
        internal static void SetMenuItemEnabled<T0>(T0 menuItem, bool enabled, short keyA, int keyB) where T0 : System.Windows.Forms.MenuItem
        {
            menuItem.Enabled = enabled;
        }
        internal static void SetMenuItemText<T0, T1>(T1 menuItem, T0 text, char keyA, int keyB) where T0 : class where T1 : System.Windows.Forms.MenuItem
        {
            // The text must be a string or null, otherwise the cast throws InvalidCastException.
            menuItem.Text = (string)(System.Object)text;
        }
        internal static void SetToolBarWrappable<T0>(T0 toolBar, bool wrappable, int keyA, short keyB) where T0 : System.Windows.Forms.ToolBar
        {
            toolBar.Wrappable = wrappable;
        }
        internal static void SetToolTipInitialDelay<T0>(T0 toolTip, int delay, char keyA, int keyB) where T0 : System.Windows.Forms.ToolTip
        {
            toolTip.InitialDelay = delay;
        }
    }
}

using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Utilities
{
    /// <summary>
    /// One link found on a page: its address, its description, the extension taken from the
    /// address, and the kind of reference it came from.
    /// </summary>
    public class ConfigEntry
    {
        public string Name;
        public string Value;
        public string EncodedName;
        public LinkKind Kind;

        public ConfigEntry(string name, string value)
            : this(name, value, LinkKind.Normal)
        {
        }

        public ConfigEntry(string name, string value, LinkKind kind)
            : this(name, value, CrawlController.ExtractPath(name), kind)
        {
        }

        public ConfigEntry(string name, string value, string encodedName, LinkKind kind)
        {
            Name = name;
            Value = value;
            EncodedName = encodedName;
            Kind = kind;
        }

        internal static void ApplyAutoSize<T0>(T0 control, bool autoSize, int key1, char key2) where T0 : Control
        {
            control.AutoSize = autoSize;
        }

        internal static Encoding GetEncoding(char key1, int key2)
        {
            return Encoding.UTF8;
        }

        internal static bool ReadBooleanElement<T0>(T0 reader, char key1, int key2) where T0 : XmlReader
        {
            return reader.ReadElementContentAsBoolean();
        }

        internal static string D<T0>(T0 format, int month, int key1, int key2) where T0 : class
        {
            return ((DateTimeFormatInfo)(object)format).GetMonthName(month);
        }
    }
}

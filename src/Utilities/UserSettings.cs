/*
 * Settings entity whose Timeout and DisplayName properties read and write through one of three
 * backings: a target object exposing document metadata, a COM handle that refuses access by
 * throwing FormHelpers, or a local values dictionary. Each accessor checks target first, then
 * comHandle, then falls back to the dictionary, so the backing in use depends only on which field
 * is non-null. Describe formats a resource string with the display name or a fallback text. The
 * static helpers each make one framework call only when key XOR salt hits a fixed offset, and
 * otherwise return a default.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Utilities
{
    public sealed class UserSettings : EntityBase, IDisplayable, IConfigurable
    {
        public UserSettings() : base(Defaults.q)
        {
        }

        internal UserSettings(NativeSession session) : base(session, ObjectKind.q)
        {
        }

        internal UserSettings(ReaderSource source) : base(source)
        {
        }

        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        [XmlIgnore]
        public TimeSpan Timeout
        {
            get
            {
                // With a target, the metadata Version value is converted to a TimeSpan by
                // NativeReader.r and the dictionary is not consulted.
                if (this.target != null)
                {
                    return NativeReader.r(((IDocumentMetadata)this.target).Version());
                }
                if (this.comHandle != null)
                {
                    throw new FormHelpers();
                }
                // A missing dictionary entry yields TimeSpan.Zero, which matches the DefaultValue
                // attribute.
                if (!this.values.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(3, 1361769704, 12, 2)))
                {
                    return TimeSpan.Zero;
                }
                return (TimeSpan)this.values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(16, 1361769707, 13, 1)];
            }
            set
            {
                // With a target, the value is converted by NativeReader.E and written only there,
                // leaving the dictionary unchanged.
                if (this.target != null)
                {
                    ((IDocumentMetadata)this.target).Version(NativeReader.E(value));
                    return;
                }
                if (this.comHandle != null)
                {
                    throw new FormHelpers();
                }
                this.values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(16, 1361769711, 14, 5)] = value;
            }
        }

        [DefaultValue(null)]
        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                if (this.target != null)
                {
                    return ((IDocumentMetadata)this.target).Owner();
                }
                if (this.comHandle != null)
                {
                    throw new FormHelpers();
                }
                // A missing dictionary entry yields null, which matches DefaultValue(null).
                if (!this.values.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 9, 2L, 296619587)))
                {
                    return null;
                }
                return (string)this.values[ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 0, 13L, 296619584)];
            }
            set
            {
                // With a target, the owner is written only there and the dictionary is left as it
                // was.
                if (this.target != null)
                {
                    ((IDocumentMetadata)this.target).Owner(value);
                    return;
                }
                if (this.comHandle != null)
                {
                    throw new FormHelpers();
                }
                this.values[ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 9, 14L, 296619590)] = value;
            }
        }

        protected override string Describe()
        {
            // Uses DisplayName when ItemList.IsEmptyString reports it non-empty, otherwise the
            // icon text resource. DisplayName is read twice, and each read goes through the same
            // backing selection.
            return string.Format(TextResources.GetQueryText(), (!ItemList.IsEmptyString<string>(this.DisplayName, 'ǀ', 391)) ? this.DisplayName : TextResources.GetIconText());
        }

        static UserSettings()
        {
            // Runs Bootstrap.Q once, before any static or instance member of this type is first
            // used.
            Bootstrap.Q();
        }

        internal static Pen GetSystemPen(Color color, int key, short salt)
        {
            Pen result = null;
            // Example: key 40 and salt 6 give 40 XOR 6 = 46, so case 0 runs and the system pen is
            // returned. Any other pair yields null.
            switch ((key ^ salt) - 46)
            {
                case 0:
                    result = SystemPens.FromSystemColor(color);
                    break;
            }
            return result;
        }

        internal static DateTimeFormatInfo GetDateFormatInfo(short key, char salt)
        {
            IFormatProvider provider = null;
            // Any XOR other than 96 leaves provider null, so the method returns null.
            switch ((key ^ salt) - 96)
            {
                case 0:
                    provider = DateTimeFormatInfo.CurrentInfo;
                    break;
            }
            return provider as DateTimeFormatInfo;
        }

        internal static bool IsReadable<T0>(T0 property, char key, short salt) where T0 : PropertyInfo
        {
            bool result;
            // Unmatched keys return true without checking CanRead.
            switch ((key ^ salt) - 71)
            {
                case 0:
                    result = property.CanRead;
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        internal static bool IsEnumType<T0>(T0 type, char key, int salt) where T0 : Type
        {
            bool flag;
            // Unmatched keys return true without checking IsEnum.
            switch ((key ^ salt) - 25)
            {
                case 0:
                    flag = type.IsEnum;
                    break;
                default:
                    flag = true;
                    break;
            }
            return flag;
        }

        internal static bool NavigateBack<T0>(T0 browser, int key, int salt) where T0 : WebBrowser
        {
            bool result;
            // An XOR of 90 navigates back and returns GoBack's result. An XOR of 91 only reports
            // CanGoForward and does not navigate. Anything else returns true.
            switch ((salt ^ key) - 90)
            {
                case 0:
                    result = browser.GoBack();
                    break;
                case 1:
                    result = browser.CanGoForward;
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        internal static string ReadTextLine<T0>(T0 reader, int key, char salt) where T0 : TextReader
        {
            string result = null;
            // Reads a line only when the XOR is 19. Otherwise it returns null without advancing
            // the reader, so null here does not mean end of stream.
            switch ((salt ^ key) - 19)
            {
                case 0:
                    result = reader.ReadLine();
                    break;
            }
            return result;
        }

        internal static void SetVisible<T0>(T0 item, bool visible, short key, short salt) where T0 : ToolStripItem
        {
            // Sets visibility only when the XOR is 9; otherwise the item is left unchanged.
            switch ((key ^ salt) - 9)
            {
                case 0:
                    item.Visible = visible;
                    break;
            }
        }

        internal static Stream GetResponseBody<T0>(T0 response, char key, char salt) where T0 : WebResponse
        {
            Stream result = null;
            // Returns the response stream only when the XOR is 26; otherwise it returns null and
            // leaves the response unread.
            switch ((salt ^ key) - 26)
            {
                case 0:
                    result = response.GetResponseStream();
                    break;
            }
            return result;
        }
    }
}

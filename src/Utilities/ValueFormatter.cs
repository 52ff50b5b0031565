/*
 * Turns values into display strings. Format derives a type name from the value, looks it up in a
 * six-entry table built on first use, and sends two of the matched kinds to flag formatters and
 * the other four to a resource-based part formatter. Any other value falls back to its own
 * ToString. The remaining internal methods each perform one property read or write only when two
 * of their arguments XOR to a fixed number. Two nested types only hold references.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Utilities
{
    public static class ValueFormatter
    {
        /// <summary>
        /// Runs StaticInitializer.Q once, before any member of this class is first used.
        /// </summary>
        static ValueFormatter()
        {
            StaticInitializer.Q();
        }

        public static string Format(object value)
        {
            int index;
            string typeName;
            // The type name found here picks a formatter. When it is null, control skips straight
            // to the ToString fallback.
            typeName = FileHelpers.GetMemberName<MemberInfo>(OptionsPanel.GetTypeOf<object>(value, 30, 50), 863, '\u031F');

            if (typeName != null)
            {
                // The map is kept in a shared static field, so it is filled only on the first call
                // and reused afterwards. Each of its six keys maps to a case index from 0 to 5.
                if (StringDecoder3.PendingIndexMap == null)
                {
                    Dictionary<string, int> map = new Dictionary<string, int>(6);
                    map.Add(ExecAction.MenuLabelSource(12, null, 531695211, 4), 0);
                    map.Add(IntKeyResolver.MenuHeaderSource(387215191, 4, 8), 1);
                    map.Add(ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 13, 13L, 296617029), 2);
                    map.Add(HashProvider.MenuLabelLookup(8, 3, 425941806, null), 3);
                    map.Add(StringDecoder3.MenuTextSource(1, 1820855617, null), 4);
                    map.Add(ExecAction.MenuLabelSource(6, null, 531695198, 1), 5);
                    StringDecoder3.PendingIndexMap = map;
                }

                // A name that is not in the map falls through to the ToString fallback below.
                if (StringDecoder3.PendingIndexMap.TryGetValue(typeName, out index))
                {
                    switch (index)
                    {
                        case 0:
                            return FormatOutputMode((OutputMode)value);
                        case 1:
                            return FormatDisplayMode((DisplayMode)value);
                        case 2:
                            return FormatParts(CharMap.TypeNameLookup.h(2, typeof(CharTableD.gx), null, 2095202504), value);
                        case 3:
                            return FormatParts(StringCodec.FormatMessage(4, '\t', 1527784739), value);
                        case 4:
                            return FormatParts(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(19, 1361771697, 4, 2), value);
                        case 5:
                            return FormatParts(ExecAction.MenuLabelSource(14, null, 531695195, 4), value);
                    }
                }
            }
            // This is the fallback for a missing or unmatched type name, and for any index the
            // switch does not handle.
            return value.ToString();

        }


        /// <summary>
        /// Builds a joined list of labels for each flag that is set in the mode. The special value
        /// Q returns one fixed text instead.
        /// </summary>
        private static string FormatOutputMode(OutputMode mode)
        {
            List<string> names;
            int i;
            ICloneable values;

            if (mode == OutputMode.Q)
            {
                return TextResources.GetTitleText();
            }

            names = new List<string>(7);
            values = Equality.ControlFinder.p<Type>(Equality.MemberKeys.P<object>(mode, 889, 782), '\u0351', '\u0337');

            // Every element except the last in the value array is tested.
            for (i = 0; i < (values as Array).Length - 1; i++)
            {
                // An element counts when its bits overlap the mode's bits. For example, mode 5
                // (binary 101) AND element 4 (binary 100) gives 4, which is greater than 0, so
                // that element is included.
                if ((short)((short)mode & (short)(OutputMode)PreferencePage.GetItemValue<Array>(values as Array, i, 292, 370)) > 0)
                {
                    // The element's position i is passed as a DayOfWeek, so position 0 maps to
                    // DayOfWeek.Sunday.
                    names.Add(NetworkUtilities.K<DateTimeFormatInfo>(UserSettings.GetDateFormatInfo(1006, '\u038E'), (DayOfWeek)i, '\u0394', 988));
                }
            }
            return string.Join(TextResources.GetKeyText(), names.ToArray());


        }

        /// <summary>
        /// Follows the same pattern as FormatOutputMode, with A as the special value that returns a
        /// single text.
        /// </summary>
        private static string FormatDisplayMode(DisplayMode mode)
        {
            List<string> names;
            int i;
            ICloneable values;

            if (mode == DisplayMode.A)
            {
                return TextResources.GetPromptText();
            }

            names = new List<string>(12);
            values = Equality.ControlFinder.p<Type>(Equality.MemberKeys.P<object>(mode, 326, 305), '\u00FF', '\u0099');
            for (i = 0; i < (values as Array).Length - 1; i++)
            {
                if ((short)((short)mode & (short)(DisplayMode)PreferencePage.GetItemValue<Array>(values as Array, i, 12, 90)) > 0)
                {
                    // Here the label is looked up by i + 1, so the first element uses 1 rather
                    // than 0.
                    names.Add(ConfigEntry.D<DateTimeFormatInfo>(UserSettings.GetDateFormatInfo(195, '\u00A3'), i + 1, 7, 51));
                }
            }
            return string.Join(TextResources.GetKeyText(), names.ToArray());


        }


        /// <summary>
        /// Splits the value's text on a separator and replaces each piece with the resource string
        /// keyed by prefix plus that piece. The translated pieces are joined with the same joiner
        /// used by the flag formatters.
        /// </summary>
        private static string FormatParts(string prefix, object value)
        {
            int i;
            string[] parts;
            // StringSplitOptions.None keeps empty pieces, so two separators in a row still produce
            // a lookup for prefix alone.
            parts = RsaSignedRecord.SplitText<string>(TextCodec.ConvertToString<object>(value, 216, '\u00F2'), new string[] { ControlHelpers2.ResourceDecoder.DecodeString(7, 1336372928, 5L) }, StringSplitOptions.None, 214, 146) as string[];

            // An empty result from the split gives string.Empty.
            if (parts.Length != 0)
            {
                for (i = 0; i < parts.Length; i++)
                {

                    parts[i] = HoverToolBar.GetResourceString<ResourceManager, string>(TextResources.GetResourceManager(), ErrorBase.ConcatStrings<string, string>(prefix, parts[i], '\u00B2', '\u0093'), 57, 93);
                }
                return string.Join(TextResources.GetKeyText(), parts);
            }

            return string.Empty;


        }

        /// <summary>
        /// Returns the default credentials only when check XOR key equals 42. Otherwise it returns
        /// null.
        /// </summary>
        internal static ICredentials GetDefaultCredentials(char key, char check)
        {
            if (((check ^ key) - 42) == 0)
            {
                return CredentialCache.DefaultCredentials;
            }
            return null;
        }

        internal static void SetDialogFileName<T0, T1>(T0 dialog, T1 fileName, char key, int check) where T0 : FileDialog where T1 : class
        {
            if (((key ^ check) - 14) == 0)
            {
                dialog.FileName = (string)(object)fileName;
            }
        }

        internal static void SetButtonSize<T0>(T0 toolBar, Size size, char key, short check) where T0 : ToolBar
        {
            if (((check ^ key) - 115) == 0)
            {
                toolBar.ButtonSize = size;
            }
        }

        internal static void SetShowInTaskbar<T0>(T0 form, bool show, int key, short check) where T0 : Form
        {
            if (((check ^ key) - 98) == 0)
            {
                form.ShowInTaskbar = show;
            }
        }

        internal static void SetFormatInfo<T0, T1>(T1 column, T0 formatInfo, short key, int check) where T0 : IFormatProvider where T1 : DataGridTextBoxColumn
        {
            if (((check ^ key) - 22) == 0)
            {
                column.FormatInfo = (IFormatProvider)formatInfo;
            }
        }

        /// <summary>
        /// The fallback argument also serves as the check value. When fallback XOR key is not 70,
        /// fallback itself is returned.
        /// </summary>
        internal static int GetRectangleTop(ref Rectangle bounds, short key, int fallback)
        {
            if (((fallback ^ key) - 70) == 0)
            {
                return bounds.Top;
            }
            return fallback;
        }

        internal static Uri GetResponseUri<T0>(T0 response, char key, short check) where T0 : WebResponse
        {
            if (((key ^ check) - 121) == 0)
            {
                return response.ResponseUri;
            }
            return null;
        }

        /// <summary>
        /// Holds a single CachedState reference that can be set after construction.
        /// </summary>
        internal sealed class Holder
        {
            internal CachedState Target;

            internal Holder()
            {
            }
        }

        /// <summary>
        /// Holds up to four MethodInfo references. Auto layout leaves the field order to the
        /// runtime.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct AccessorSet
        {
            internal MethodInfo Getter;
            internal MethodInfo Setter;
            internal MethodInfo Adder;
            internal MethodInfo Remover;
        }
    }

}

/*
 * Holds a TimeSpan setting that is read and written through one of three backings. If a bound
 * IItemSettings target exists, the value lives in its Note, converted through NativeReader. If
 * only comHandle is set, access throws. Otherwise the value sits in a local dictionary. Alongside
 * it sit static helpers that make a framework call only when two integer arguments XOR to a fixed
 * constant, plus two structs grouping Windows Forms controls.
 */
namespace Utilities {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    [XmlType(IncludeInSchema = false)]
    public sealed class TimeoutOptions : EntityBase, IDisplayable {
        [System.ComponentModel.DefaultValueAttribute(typeof(TimeSpan), "00:00:00")]
        [XmlIgnore()]
        public TimeSpan Timeout {
            // When neither target nor comHandle is set and nothing is stored, the getter reports
            // TimeSpan.Zero, matching the declared default.
            get {
                if (target != null)
                    return NativeReader.r(((IItemSettings)((object)target)).Note);
                else if (comHandle != null)
                    throw new FormHelpers();
                else if (values.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(14, 1361769711, 11, 5)))
                    return (TimeSpan)values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(26, 1361769708, 3, 6)];
                else
                    return TimeSpan.Zero;
            }
            set {
                // A bound instance writes straight through to Note and returns early, so the
                // dictionary is never touched for it.
                if (target != null) {
                    ((IItemSettings)((object)target)).Note = NativeReader.E(value);
                    return;
                } else if (comHandle != null)
                    throw new FormHelpers();
                else {
                    values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(14, 1361769710, 9, 4)] = value;
                }
                return;
            }
        }

        protected override string Describe()
        {
            return TextResources.GetEnterText();
        }

        /// <summary>
        /// Runs Bootstrap.Q once, before any instance is created or any static member is used.
        /// </summary>
        static TimeoutOptions() {
            Bootstrap.Q();
        }

        public TimeoutOptions()
            :
                base(Defaults.n)
        {
        }

        internal TimeoutOptions(ReaderSource source)
            :
                base(source)
        {
        }

        internal static void v<T0, T1>(T1 builder, T0 text, char key, char check) where T0 : class where T1 : class
        {
            ((System.Text.StringBuilder)(object)builder).Append((string)(object)text);
        }

        internal static int GetMarshalSize<T>(T structure, short key, int fallback)
        {
            // Example: key 80 with fallback 7 gives 80 XOR 7 = 87, so the marshalled size is
            // returned; any other pair returns fallback unchanged.
            if ((fallback ^ key) - 87 == 0)
                return System.Runtime.InteropServices.Marshal.SizeOf((object)structure);
            return fallback;
        }

        internal static System.Collections.IEnumerator GetElementEnumerator<T>(T array, int key, int check) where T : System.Windows.Forms.Layout.ArrangedElementCollection
        {
            System.Collections.IEnumerator result = null;
            // Yields null unless key XOR check equals 30, so callers must handle a null
            // enumerator.
            if ((key ^ check) - 30 == 0)
                result = array.GetEnumerator();
            return result;
        }

        internal static bool FileExists<T>(T path, short key, char check) where T : class
        {
            // Any pair whose XOR is not 104 reports false, even for a file that exists.
            if ((key ^ check) - 104 == 0)
                return System.IO.File.Exists((string)(object)path);
            return false;
        }

        internal static string[] GetResourceNames<T>(T assembly, int key, int check) where T : System.Reflection.Assembly
        {
            System.Array names = null;
            if ((key ^ check) - 114 == 0)
                names = assembly.GetManifestResourceNames();
            // Returns null when the XOR test fails.
            return names as string[];
        }

        internal static int GetWidth(ref System.Drawing.Rectangle bounds, int fallback, short key) {
            // Here the guard mixes key with the fallback itself: key 50 and fallback 0 give 50, so
            // the real width is returned.
            if ((key ^ fallback) - 50 == 0)
                return bounds.Width;
            return fallback;
        }

        /// <summary>
        /// LayoutKind.Auto lets the runtime reorder fields, so this struct cannot be marshalled to
        /// native code.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct DialogControls
        {
            internal string Title;
            internal Label Message;
            internal Label Hint;
            internal TextBox InputBox;
            internal System.ComponentModel.Container Components;
            internal Button OkButton;
            internal ProjectHost2 State;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct ControlSet {
            internal Label Caption;
            internal TextBox Input;
            internal HostForm Extra;
        }

    }
}

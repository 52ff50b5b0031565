/*
 * Keeps a record's Guid and name in a wrapped NativeRecord when one is set, and otherwise in the
 * inherited Properties dictionary, so each accessor checks Native first and falls back to the
 * dictionary. The internal constructor attaches a NativeRecord, while the public ones write
 * through the property setters. Small static helpers set one member on a WinForms control, a brush
 * or a WebRequest, or compare two DateTime values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Utilities
{
    [XmlType(IncludeInSchema = false)]
    public sealed class RecordItem : NodeWrapper
    {
        public RecordItem()
        {
        }

        public RecordItem(Guid guid, string inPath)
        {
            Id2 = guid;
            Name = inPath;
        }

        internal RecordItem(NativeRecord c)
        {
            Native = c;
        }

        public Guid Id2
        {
            get
            {
                if (Native == null)
                {
                    // Without a stored entry the id reads as Guid.Empty; a stored string not in a
                    // Guid format makes the Guid constructor throw FormatException.
                    return !Properties.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(0, 1361768857, 8, 0)) ? Guid.Empty : new Guid(Convert.ToString(Properties[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(19, 1361768863, 12, 6)]));
                }
                return new Guid(((NativeRecord)Native).t());
            }

            set
            {
                if (Native != null)
                {
                    ((NativeRecord)Native).h(value.ToString());
                    return;
                }
                // Stored in the Guid's default hyphenated form, which the getter can parse back.
                Properties[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(25, 1361768858, 1, 3)] = value.ToString();
            }
        }

        [DefaultValue(null)]
        public string Name
        {
            get
            {
                if (Native == null)
                {
                    // A missing entry yields null, matching the DefaultValue(null) on the
                    // property.
                    return !Properties.ContainsKey(ExtensionHelpers.k(387215565, 30, 7)) ? null : (string)Properties[ExtensionHelpers.k(387215567, 16, 5)];
                }
                return ((NativeRecord)Native).P();
            }

            set
            {
                if (Native != null)
                {
                    ((NativeRecord)Native).q(value);
                    return;
                }
                Properties[ExtensionHelpers.k(387215566, 21, 4)] = value;
            }
        }

        protected override void CopyFrom(NodeWrapper c)
        {
            // Copies only when the two helper results for this and c are equal; otherwise nothing
            // is copied, not even the base state.
            if (Equality.MemberKeys.P<object>(this, 705, 694) == OptionsPanel.GetTypeOf<object>(c, 564, 536))
            {
                base.CopyFrom(c);
                // Assigned through the setters, so the values go to this item's Native record or
                // to its Properties, whichever this item uses.
                Id2 = ((RecordItem)c).Id2;
                Name = ((RecordItem)c).Name;
            }
        }

        public override string ToString()
        {
            return StaticHolder.O<string, object, object, object>(TextResources.GetNameLabel(), (object)Id2, Name, this.Id, 530, 624);
        }

        static RecordItem()
        {
            // Runs Bootstrap.Q once, before the type is first used.
            Bootstrap.Q();
        }

        internal static void SetChecked<T0>(T0 control, bool value, int check1, int check2) where T0 : CheckBox
        {
            control.Checked = value;
        }

        internal static void SetMaximum<T0>(T0 control, decimal value, int check1, char check2) where T0 : NumericUpDown
        {
            control.Maximum = value;
        }

        internal static void SetContentLength<T0>(T0 request, long value, short check1, short check2) where T0 : WebRequest
        {
            request.ContentLength = value;
        }

        internal static void SetColumnWidth<T0>(T0 column, int value, char check1, int check2) where T0 : ColumnHeader
        {
            column.Width = value;
        }

        internal static void DisposeBrush<T0>(T0 brush, char check1, char check2) where T0 : Brush
        {
            brush.Dispose();
        }

        internal static bool IsEnabled<T0>(T0 button, int check1, short check2) where T0 : ToolBarButton
        {
            return button.Enabled;
        }

        /// <summary>
        /// The comparison is strict, so two equal times give false.
        /// </summary>
        internal static bool IsEarlier(DateTime first, DateTime second, short check1, int check2)
        {
            return first < second;
        }
    }
}

/*
 * Models an executable action with a command, its arguments and a working directory. It serializes
 * to XML as an "Exec" element. Each property reads and writes one of three backings, checked in a
 * fixed order: a ChildBinding in Descriptor, then an IDocumentInfo in Native, then the inherited
 * Properties dictionary. Bind moves values held in Properties over to a binding. The static
 * helpers below only act when two integer arguments XOR to a set constant.
 */
namespace Utilities {
    using System.ComponentModel;
    using System.Drawing;
    using System.Management;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using Velrinia.WebSpider;
    [XmlRoot("Exec", Namespace="http://schemas.microsoft.com/windows/2004/02/mit/task", IsNullable=false)]
    public sealed class ExecAction : NodeWrapper {
        /// <summary>
        /// With neither Descriptor nor Native set, every property falls through to the Properties
        /// dictionary.
        /// </summary>
        public ExecAction() {
            return;
        }
        
        /// <summary>
        /// Assigns through the property setters, so with no binding the three values go into
        /// Properties.
        /// </summary>
        public ExecAction(string command, string arguments, string workingDirectory) {
            this.Command = command;
            this.Arguments = arguments;
            this.WorkingDirectory = workingDirectory;
            return;
        }
        
        internal ExecAction(ChildBinding binding) {
            this.Descriptor = binding;
            return;
        }
        
        internal ExecAction(IDocumentInfo info) {
            this.Native = info;
            return;
        }
        
        /// <summary>
        /// Having a Descriptor counts as attached, whatever the base class reports.
        /// </summary>
        internal override bool IsAttached() {
            if (this.Descriptor != null) {
                return true;
            }
            return base.IsAttached();
        }
        
        /// <summary>
        /// Pushes the three stored values to the binding through the same calls the Command,
        /// Arguments and WorkingDirectory setters use (F, A, M). A missing or null entry is sent as
        /// an empty string rather than null. Each TryGetValue is preceded by resetting value to
        /// null.
        /// </summary>
        internal override void Bind(ChildBinding binding) {
            object value = null;
            base.Properties.TryGetValue(StringDecoder.DecodeString(1133279010, 6L, 5, 11L), out value);
            binding.F(value == null ? string.Empty : TextCodec.ConvertToString<object>(value, 968, 'Ϣ'));
            value = null;
            base.Properties.TryGetValue(ExtensionHelpers.k(387215563, 30, 8), out value);
            binding.A(value == null ? string.Empty : TextCodec.ConvertToString<object>(value, 833, 'ͫ'));
            value = null;
            base.Properties.TryGetValue(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361768835, 11, 4), out value);
            // This entry uses plain ToString, unlike the first two, which go through TextCodec.
            binding.M(value == null ? string.Empty : value.ToString());
            return;
        }
        
        [XmlAttribute(AttributeName="id", DataType="ID"), DefaultValue(null), XmlIgnore()]
        public override string Id {
            get {
                if (this.Descriptor != null) {
                    // With a Descriptor the Id is built from the descriptor's data, so it cannot
                    // be assigned; see the setter.
                    return ErrorBase.ConcatStrings<string, string>(NetworkUtilities.NormalizePathText<string>(NativeReader.D(this.Descriptor), 109, '>'), CollectionCloner.V(5, 25, 425940501, null), 'Ŋ', 'ū');
                }
                return base.Id;
            }
            set {
                if (this.Descriptor != null) {
                    // Id is read-only while a Descriptor is set, and assigning it throws.
                    throw new FormHelpers();
                }
                base.Id = value;
                return;
            }
        }
        
        [XmlElement("Command")]
        public string Command {
            get {
                if (this.Descriptor != null) {
                    return (string)this.Descriptor.b();
                }
                if (this.Native != null) {
                    return ((IDocumentInfo)(object)this.Native).Subject();
                }
                // When no backing holds a command, the getter returns null, not an empty string.
                if (this.Properties.ContainsKey(StringDecoder.DecodeString(1133279015, 12L, 0, 2L))) {
                    return (string)this.Properties[StringDecoder.DecodeString(1133279013, 8L, 2, 3L)];
                }
                return null;
            }
            set {
                // Setters follow the getter order, so a value is written only to the first backing
                // present.
                if (this.Descriptor != null) {
                    this.Descriptor.F(value);
                    return;
                }
                if (this.Native != null) {
                    ((IDocumentInfo)(object)this.Native).Subject(value);
                    return;
                }
                this.Properties[StringDecoder.DecodeString(1133279015, 8L, 0, 3L)] = (object)value;
                return;
            }
        }
        
        [DefaultValue("")]
        public string Arguments {
            get {
                if (this.Descriptor != null) {
                    return (string)this.Descriptor.v();
                }
                if (this.Native != null) {
                    return ((IDocumentInfo)(object)this.Native).Author();
                }
                // As with Command, an absent key yields null.
                if (this.Properties.ContainsKey(ExtensionHelpers.k(387215555, 3, 0))) {
                    return (string)this.Properties[ExtensionHelpers.k(387215552, 4, 3)];
                }
                return null;
            }
            set {
                if (this.Descriptor != null) {
                    this.Descriptor.A(value);
                    return;
                }
                if (this.Native != null) {
                    ((IDocumentInfo)(object)this.Native).Author(value);
                    return;
                }
                this.Properties[ExtensionHelpers.k(387215552, 2, 3)] = (object)value;
                return;
            }
        }
        
        [DefaultValue("")]
        public string WorkingDirectory {
            get {
                if (this.Descriptor != null) {
                    return (string)this.Descriptor.C();
                }
                if (this.Native != null) {
                    return ((IDocumentInfo)(object)this.Native).Category();
                }
                // As with Command, an absent key yields null.
                if (this.Properties.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(22, 1361768833, 5, 6))) {
                    return (string)this.Properties[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(17, 1361768832, 2, 7)];
                }
                return null;
            }
            set {
                if (this.Descriptor != null) {
                    this.Descriptor.M(value);
                    return;
                }
                if (this.Native != null) {
                    ((IDocumentInfo)(object)this.Native).Category(value);
                    return;
                }
                this.Properties[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(16, 1361768835, 13, 4)] = (object)value;
                return;
            }
        }
        
        protected override void CopyFrom(NodeWrapper source) {
            // Copies only when the two helper results are the same reference; otherwise the call
            // does nothing. The casts below rely on this check.
            if ((object)OptionsPanel.GetTypeOf<object>(source, 601, 629) == (object)Equality.MemberKeys.P<object>(this, 12, 123)) {
                base.CopyFrom(source);
                // The setters send each value to whichever backing this instance uses, which may
                // differ from the source's backing.
                this.Command = ((ExecAction)source).Command;
                this.Arguments = ((ExecAction)source).Arguments;
                this.WorkingDirectory = ((ExecAction)source).WorkingDirectory;
            }
            return;
        }
        
        public override string ToString() {
            // Fills a resource text with Command, Arguments, WorkingDirectory and Id, in that
            // order.
            return ConstraintBuilder.DecodeHelpers.FormatMessage<string>(TextResources.GetErrorText(), new object[] {this.Command, this.Arguments, this.WorkingDirectory, this.Id}, 584, 633);
        }
        
        internal static Point GetLocation<T0>(T0 form, int h, int k) where T0 : Form {
            // Returns the form's location only when k ^ h is 63, e.g. h = 0, k = 63. Otherwise it
            // returns the default Point (0, 0).
            if ((k ^ h) - 63 == 0) {
                return form.Location;
            }
            return default(Point);
        }
        
        internal static void RefreshObject<T0>(T0 managementObject, short h, int k) where T0 : ManagementObject {
            // Calls Get only when k ^ h is 64, for example h = 1, k = 65; otherwise the object is
            // left unchanged.
            if ((k ^ h) - 64 == 0) {
                managementObject.Get();
            }
            return;
        }
        
        internal static bool IsChecked<T0>(T0 radioButton, int h, int k) where T0 : RadioButton {
            // Returns false when h ^ k is not 28, so a false result does not show the button is
            // unchecked.
            if ((h ^ k) - 28 == 0) {
                return radioButton.Checked;
            }
            return false;
        }
        
        internal static void SetShowInTaskbar<T0>(T0 form, bool value, int k, int n) where T0 : Form {
            // The form is changed only when n ^ k is 31.
            if ((n ^ k) - 31 == 0) {
                form.ShowInTaskbar = value;
            }
            return;
        }
        
        /// <summary>
        /// Ignores a and b, and passes id ^ c to StringCodec.Placeholder with a fixed "Ea" prefix.
        /// </summary>
        internal static string DecryptString(int a, object b, int id, int c) {
            return StringCodec.Placeholder("Ea", id ^ c);
        }
        
        /// <summary>
        /// Only forwards to DecryptString; t below does the same.
        /// </summary>
        internal static string MenuLabelSource(int a, object b, int id, int c) {
            return DecryptString(a, b, id, c);
        }
        
        internal static string t(int a, object b, int id, int c) {
            return DecryptString(a, b, id, c);
        }
        
        /// <summary>
        /// Unlike the other helpers, this has no XOR check and k and n are unused. The cast throws
        /// if thread is not a Thread.
        /// </summary>
        internal static void r<T0>(T0 thread, System.Threading.ThreadPriority priority, int k, int n) where T0 : class {
            ((System.Threading.Thread)(object)thread).Priority = priority;
        }
        
        internal static void SetAutoScrollMinSize<T0>(T0 control, Size size, short k, char n) where T0 : ScrollableControl {
            // The short and char are promoted to int before the XOR, and the assignment runs only
            // when the result is 72.
            if ((k ^ n) - 72 == 0) {
                control.AutoScrollMinSize = size;
            }
            return;
        }
        
        internal static void SetCancel<T0>(T0 args, bool value, int k, short n) where T0 : CancelEventArgs {
            // The Cancel flag is written only when n ^ k is 72; otherwise the event args keep
            // their current value.
            if ((n ^ k) - 72 == 0) {
                args.Cancel = value;
            }
            return;
        }
        
        /// <summary>
        /// Groups the references to one list view, its column header, three buttons, a label and a
        /// tag collection. LayoutKind.Auto lets the runtime order the fields, so the struct has no
        /// fixed memory layout.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ControlSet {
            internal ListView List;
            internal ColumnHeader Header;
            internal Button FirstButton;
            internal Button SecondButton;
            internal Button ThirdButton;
            internal Label Caption;
            internal LinkTagCollection Tags;
        }
    }
}

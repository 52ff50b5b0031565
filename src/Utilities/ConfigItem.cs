/*
 * ConfigItem holds a timeout, a kind and a label. While no target is attached, each value is kept
 * in the inherited values dictionary, falling back to its declared default. Once a target is
 * attached, reads and writes go to the IDocumentView target instead. CopyFrom and Describe build
 * on these properties, and the static helpers each forward to a single framework member.
 */
namespace Utilities
{

    [System.Xml.Serialization.XmlType(IncludeInSchema = false)]
    public sealed class ConfigItem : EntityBase, IDisplayable, IConfigurable
    {
        /// <summary>
        /// The parameterless constructor hands Defaults.a to the base; the other public constructor
        /// chains to it.
        /// </summary>
        public ConfigItem() : base(Defaults.a) { }
        /// <summary>
        /// Kind is assigned through its setter, so it is stored wherever the setter sends it at
        /// that point.
        /// </summary>
        public ConfigItem(ItemStream kind) : this() => Kind = kind;

        internal ConfigItem(ReaderSource source) : base(source) { }

        /// <summary>
        /// TimeSpan.Zero here matches what the getter returns when nothing is stored.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(System.TimeSpan), "00:00:00")]
        public System.TimeSpan Timeout
        {
            // With a target, the caption text is turned into a TimeSpan by NativeReader.r.
            // NativeReader.E does the reverse in the setter.
            get { if (target == null) return values.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(4, 1361769711, 6, 5)) ? (System.TimeSpan)values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(16, 1361769709, 15, 7)] : System.TimeSpan.Zero; return NativeReader.r(((IDocumentView)target).Caption()); }
            set { if (target == null) values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361769698, 4, 8)] = value; else ((IDocumentView)target).Caption(NativeReader.E(value)); }
        }

        /// <summary>
        /// ItemStream.k is also the getter's fallback when no value is stored.
        /// </summary>
        [System.ComponentModel.DefaultValue(ItemStream.k)]
        public ItemStream Kind
        {
            get { if (target == null) return values.ContainsKey(ExtensionHelpers.k(387218727, 24, 4)) ? (ItemStream)values[ExtensionHelpers.k(387218725, 13, 6)] : ItemStream.k; return ((IDocumentView)target).Stream(); }
            set { if (target == null) values[ExtensionHelpers.k(387218721, 14, 2)] = value; else ((IDocumentView)target).Stream(value); }
        }

        [System.ComponentModel.DefaultValue(default(string))]
        public string Label
        {
            get { if (target == null) return values.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 4, 11L, 296619586)) ? (string)values[ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 9, 2L, 296619590)] : null; return ((IDocumentView)target).Keywords(); }
            set { if (target == null) values[ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 10, 6L, 296619589)] = value; else ((IDocumentView)target).Keywords(value); }
        }

        /// <summary>
        /// The base state is copied first. Kind is copied only afterwards, and only under the two
        /// checks below.
        /// </summary>
        public override void CopyFrom(EntityBase other)
        {
            base.CopyFrom(other);
            // The method returns here unless both lookups give equal results; only past this point
            // is other cast to ConfigItem.
            if (OptionsPanel.GetTypeOf<object>(other, 521, 549) != Equality.MemberKeys.P<object>(this, 893, 778)) { return; }
            // HasStoredValue is true whenever a target exists, so Kind is copied only for an
            // unattached item without the checked key.
            if (!this.HasStoredValue()) { Kind = ((ConfigItem)other).Kind; }
        }

        protected override string Describe()
        {
            // format may come back null; the last line then returns the label without formatting.
            string format = HoverToolBar.GetResourceString<System.Resources.ResourceManager, string>(TextResources.GetResourceManager(), ErrorBase.ConcatStrings<string, string>(ConfigHolder.TypeLookup.h(8, typeof(vO), default(System.Globalization.CultureInfo), 2095204977), TextCodec.ConvertToString<object>((object)Kind, 872, '͂'), 'κ', 'Λ'), 499, 407);
            // An empty label is replaced by the icon text.
            string label = ItemList.IsEmptyString<string>(this.Label, 'ς', 901) ? TextResources.GetIconText() : this.Label;
            // Every kind except r and Q gets the label wrapped in the key-prefix format.
            if (Kind != ItemStream.r && Kind != ItemStream.Q) label = string.Format(TextResources.GetKeyPrefixText(), (object)label);
            return format == null ? label : string.Format(format, (object)label);
        }

        /// <summary>
        /// With a target attached this always returns true.
        /// </summary>
        internal bool HasStoredValue() { if (target == null) return values.ContainsKey(ExtensionHelpers.k(387218725, 19, 6)); return true; }

        /// <summary>
        /// Bootstrap.Q runs once, before the type is first used.
        /// </summary>
        static ConfigItem() => Bootstrap.Q();

        internal static void SetLines<T>(T textBox, string[] lines, char key, short salt) where T : System.Windows.Forms.TextBoxBase { textBox.Lines = lines; }

        internal static string GetCaptureValue<T>(T capture, int key, short salt) where T : System.Text.RegularExpressions.Capture { return capture.Value; }

        internal static void RunForm<T>(T form, short key, char salt) where T : System.Windows.Forms.Form { System.Windows.Forms.Application.Run(form); }

        internal static System.TimeSpan SecondsToTimeSpan(double seconds, char key, char salt) { return System.TimeSpan.FromSeconds(seconds); }

        /// <summary>
        /// The branch is picked by (key ^ selector) - 30. For example, key 30 and selector 0 give
        /// 0, which sets DropDownArrows. Selector 1 gives 31 - 30 = 1, which sets ShowToolTips. Any
        /// other result does nothing.
        /// </summary>
        internal static void ConfigureToolBar<T>(T toolBar, bool value, int selector, char key) where T : System.Windows.Forms.ToolBar { switch ((key ^ selector) - 30) { case 0: { toolBar.DropDownArrows = value; break; } case 1: { toolBar.ShowToolTips = value; break; } } }

        internal static System.Xml.XmlReader CreateXmlReader<T>(T reader, short key, short salt) where T : System.IO.TextReader { return System.Xml.XmlReader.Create(reader); }

        internal static int GetCount<T>(T collection, int key, short salt) where T : System.Windows.Forms.BaseCollection { return collection.Count; }

        internal static System.Net.ICredentials GetCredentials<T>(T request, char key, short salt) where T : System.Net.WebRequest { return request.Credentials; }
    }
}

using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Utilities
{
    [XmlRoot("CalendarTrigger", Namespace = "http://schemas.microsoft.com/windows/2004/02/mit/task", IsNullable = false)]
    public sealed class ProxyEntity : EntityBase, IItemHolder, IXmlSerializable
    {
        public ProxyEntity()
            : base(Defaults.MonthlyDOW)
        {
        }

        public JobFlags Flags
        {
            get { return ValueOr<JobFlags>(nameof(Flags), default(JobFlags)); }
            set { values[nameof(Flags)] = value; }
        }

        public StatusLabelHolder MaskFlags
        {
            get { return ValueOr<StatusLabelHolder>(nameof(MaskFlags), default(StatusLabelHolder)); }
            set { values[nameof(MaskFlags)] = value; }
        }

        public DisplayMode Mode
        {
            get { return ValueOr<DisplayMode>(nameof(Mode), default(DisplayMode)); }
            set { values[nameof(Mode)] = value; }
        }

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        private void ReadBody(XmlReader reader)
        {
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement(ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 7, 11L, 296619648));
            if (empty)
                return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.LocalName == nameof(Flags))
                    Flags = (JobFlags)reader.ReadElementContentAsInt();
                else if (reader.LocalName == nameof(MaskFlags))
                    MaskFlags = (StatusLabelHolder)reader.ReadElementContentAsInt();
                else if (reader.LocalName == nameof(Mode))
                    Mode = (DisplayMode)reader.ReadElementContentAsInt();
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            XmlHelpers.ReadProperties(reader, this, new XmlHelpers.XmlReadCallback(ReadBody));
        }

        private void WriteBody(XmlWriter writer)
        {
            writer.WriteStartElement(ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 7, 11L, 296619648));
            writer.WriteElementString(nameof(Flags), ((int)Flags).ToString());
            writer.WriteElementString(nameof(MaskFlags), ((int)MaskFlags).ToString());
            writer.WriteElementString(nameof(Mode), ((int)Mode).ToString());
            writer.WriteEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            XmlHelpers.P(writer, this, new XmlHelpers.y(WriteBody));
        }

        internal static void ExpandAll<T0>(T0 tree, int key1, int key2) where T0 : TreeView
        {
            tree.ExpandAll();
        }

        internal static object GetButton<T0>(T0 args, int key1, int key2) where T0 : ToolBarButtonClickEventArgs
        {
            return args.Button;
        }
    }
}

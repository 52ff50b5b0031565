using System;
using System.Xml;
using System.Xml.Serialization;

namespace Utilities
{
    [XmlRoot("CalendarTrigger", Namespace = "http://schemas.microsoft.com/windows/2004/02/mit/task", IsNullable = false)]
    public sealed class ArchiveEntity : EntityBase, IItemHolder, IXmlSerializable
    {
        public ArchiveEntity()
            : base(Defaults.Weekly)
        {
        }

        public short Limit
        {
            get { return ValueOr<short>(nameof(Limit), 1); }
            set { values[nameof(Limit)] = value; }
        }

        public JobFlags Flags
        {
            get { return ValueOr<JobFlags>(nameof(Flags), default(JobFlags)); }
            set { values[nameof(Flags)] = value; }
        }

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        private void ReadBody(XmlReader reader)
        {
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement(ExecAction.DecryptString(15, null, 531695918, 5));
            if (empty)
                return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.LocalName == nameof(Limit))
                    Limit = (short)reader.ReadElementContentAsInt();
                else if (reader.LocalName == nameof(Flags))
                    Flags = (JobFlags)reader.ReadElementContentAsInt();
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
            writer.WriteStartElement(ExecAction.DecryptString(15, null, 531695918, 5));
            if (Limit != 1)
                writer.WriteElementString(nameof(Limit), Limit.ToString());
            writer.WriteElementString(nameof(Flags), ((int)Flags).ToString());
            writer.WriteEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            XmlHelpers.P(writer, this, new XmlHelpers.y(WriteBody));
        }
    }
}

using System;
using System.Collections;
using System.Net;
using System.Xml;
using System.Xml.Serialization;

namespace Utilities
{
    [XmlRoot("CalendarTrigger", Namespace = "http://schemas.microsoft.com/windows/2004/02/mit/task", IsNullable = false)]
    public sealed partial class CollectionCloner : EntityBase, IItemHolder, IXmlSerializable
    {
        public CollectionCloner()
            : base(Defaults.Monthly)
        {
        }

        public int[] Indexes
        {
            get { return ValueOr<int[]>(nameof(Indexes), null); }
            set { values[nameof(Indexes)] = value; }
        }

        public bool IncludeLast
        {
            get { return ValueOr<bool>(nameof(IncludeLast), false); }
            set { values[nameof(IncludeLast)] = value; }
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
            reader.ReadStartElement(ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 10, 9L, 296619700));
            if (empty)
                return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.LocalName == nameof(Indexes))
                    Indexes = Array.ConvertAll(reader.ReadElementContentAsString().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
                else if (reader.LocalName == nameof(IncludeLast))
                    IncludeLast = reader.ReadElementContentAsBoolean();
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
            writer.WriteStartElement(ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 10, 9L, 296619700));
            if (Indexes != null)
                writer.WriteElementString(nameof(Indexes), string.Join(" ", Array.ConvertAll(Indexes, day => day.ToString())));
            if (IncludeLast)
                writer.WriteElementString(nameof(IncludeLast), XmlConvert.ToString(IncludeLast));
            writer.WriteElementString(nameof(Mode), ((int)Mode).ToString());
            writer.WriteEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            XmlHelpers.P(writer, this, new XmlHelpers.y(WriteBody));
        }

        internal static object rr<T0>(T0 credential, int key1, char key2) where T0 : NetworkCredential
        {
            return credential.UserName;
        }

        internal static object rq<T0>(T0 list, char key1, char key2) where T0 : ArrayList
        {
            return list.Clone();
        }

        internal static string V(int a, int b, int id, object c)
        {
            return StringCodec.Placeholder("Cc", id ^ a);
        }

        internal static string LookupLabel(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }

        internal static string DecodeString(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }

        internal static string GetString(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }

        internal static string MenuLabelLookup(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }

        internal static string Lookup(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }

        internal static string Resolve(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }

        internal static string DecodeText(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }

        internal static string DecodeLabel(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }

        internal static string GetLabel(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }

        internal static string GetText(int a, int b, int id, object c)
        {
            return V(a, b, id, c);
        }
    }
}

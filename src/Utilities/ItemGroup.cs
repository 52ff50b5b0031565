using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;

namespace Utilities
{
    /// <summary>
    /// The definition of a scheduled task: its triggers, principal, registration details and
    /// actions, read from and written to task XML.
    /// </summary>
    public sealed class ItemGroup
    {
        private const string TaskNamespace = "http://schemas.microsoft.com/windows/2004/02/mit/task";

        internal TriggerList u = new TriggerList();

        internal Principal q = new Principal();

        internal Registration S = new Registration();

        internal List<NodeWrapper> Actions = new List<NodeWrapper>();

        public ItemGroup()
        {
        }

        internal ItemGroup(IFileEntry task)
        {
            XmlText = task.Description();
        }

        public string XmlText
        {
            get
            {
                StringWriter text = new StringWriter();
                XmlSerializerNamespaces names = new XmlSerializerNamespaces();
                names.Add(string.Empty, TaskNamespace);
                using (XmlWriter writer = XmlWriter.Create(text))
                {
                    writer.WriteStartElement("Task", TaskNamespace);
                    writer.WriteStartElement("RegistrationInfo", TaskNamespace);
                    if (S.v != DateTime.MinValue)
                    {
                        writer.WriteElementString("Date", TaskNamespace, XmlConvert.ToString(S.v, XmlDateTimeSerializationMode.RoundtripKind));
                    }
                    if (S.X != null)
                    {
                        writer.WriteElementString("Description", TaskNamespace, S.X);
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Triggers", TaskNamespace);
                    foreach (EntityBase trigger in u)
                    {
                        writer.WriteStartElement("Trigger", TaskNamespace);
                        writer.WriteAttributeString("type", trigger.GetType().FullName);
                        if (trigger is IXmlSerializable)
                        {
                            ((IXmlSerializable)trigger).WriteXml(writer);
                        }
                        else
                        {
                            new XmlSerializer(trigger.GetType(), TaskNamespace).Serialize(writer, trigger, names);
                        }
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteStartElement("Principals", TaskNamespace);
                    writer.WriteStartElement("Principal", TaskNamespace);
                    writer.WriteElementString("LogonType", TaskNamespace, q.f.ToString());
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteStartElement("Actions", TaskNamespace);
                    foreach (NodeWrapper action in Actions)
                    {
                        new XmlSerializer(action.GetType(), TaskNamespace).Serialize(writer, action, names);
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                return text.ToString();
            }
            set
            {
                XmlDocument document = new XmlDocument();
                document.LoadXml(value);
                u.Clear();
                Actions.Clear();
                foreach (XmlNode section in document.DocumentElement.ChildNodes)
                {
                    foreach (XmlNode node in section.ChildNodes)
                    {
                        switch (section.LocalName)
                        {
                        case "RegistrationInfo":
                            if (node.LocalName == "Date")
                            {
                                S.v = XmlConvert.ToDateTime(node.InnerText, XmlDateTimeSerializationMode.RoundtripKind);
                            }
                            else if (node.LocalName == "Description")
                            {
                                S.X = node.InnerText;
                            }
                            break;
                        case "Principals":
                            q.f = (ProjectHandle)Enum.Parse(typeof(ProjectHandle), node.InnerText);
                            break;
                        case "Triggers":
                            u.Add(ReadTrigger(Type.GetType(((XmlElement)node).GetAttribute("type")), node.FirstChild));
                            break;
                        case "Actions":
                            XmlSerializer serializer = new XmlSerializer(typeof(ExecAction));
                            using (XmlReader reader = new XmlNodeReader(node))
                            {
                                if (serializer.CanDeserialize(reader))
                                {
                                    Actions.Add((NodeWrapper)serializer.Deserialize(reader));
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calendar triggers read their own element; the other kinds are read by XmlSerializer.
        /// </summary>
        private static EntityBase ReadTrigger(Type type, XmlNode node)
        {
            using (XmlReader reader = new XmlNodeReader(node))
            {
                reader.MoveToContent();
                if (typeof(IXmlSerializable).IsAssignableFrom(type))
                {
                    EntityBase trigger = (EntityBase)Activator.CreateInstance(type);
                    ((IXmlSerializable)trigger).ReadXml(reader);
                    return trigger;
                }
                return (EntityBase)new XmlSerializer(type, TaskNamespace).Deserialize(reader);
            }
        }

        internal static bool IsSuccess<T0>(T0 group, int key1, int key2) where T0 : Group
        {
            return group.Success;
        }

        internal static bool t<T0>(T0 group, int key1, int key2) where T0 : Group
        {
            return IsSuccess(group, key1, key2);
        }

        internal sealed class TriggerList : List<EntityBase>
        {
            internal int m
            {
                get
                {
                    return Count;
                }
            }

            internal void j()
            {
                Clear();
            }

            internal void v(EntityBase trigger)
            {
                Add(trigger);
            }

            internal void M(int index)
            {
                RemoveAt(index);
            }
        }

        internal sealed class Principal
        {
            internal ProjectHandle f;
        }

        internal sealed class Registration
        {
            internal DateTime v;

            internal string X;
        }
    }
}

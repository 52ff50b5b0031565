using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace Utilities
{
    internal static class XmlObjectSerializer
    {
        internal static void ReadObjectValue(XmlReader reader, object target)
        {
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            reader.ReadStartElement();
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                PropertyInfo property = target.GetType().GetProperty(reader.LocalName);
                if (property == null || !property.CanWrite)
                {
                    reader.Skip();
                    continue;
                }
                string text = reader.ReadElementContentAsString();
                Type type = property.PropertyType;
                object value;
                if (type == typeof(TimeSpan))
                    value = XmlConvert.ToTimeSpan(text);
                else if (type == typeof(bool))
                    value = XmlConvert.ToBoolean(text);
                else if (type == typeof(DateTime))
                    value = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
                else if (type.IsEnum)
                    value = Enum.Parse(type, text);
                else
                    value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                property.SetValue(target, value, null);
            }
            reader.ReadEndElement();
        }

        internal static void WriteObjectValue(XmlWriter writer, string name, object source)
        {
            writer.WriteStartElement(name);
            WriteProperties(writer, source);
            writer.WriteEndElement();
        }

        internal static void WriteProperties(XmlWriter writer, object source)
        {
            foreach (PropertyInfo property in source.GetType().GetProperties())
            {
                if (!property.CanRead || !property.CanWrite || property.IsDefined(typeof(XmlIgnoreAttribute), false))
                    continue;
                object value = property.GetValue(source, null);
                DefaultValueAttribute defaultValue = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));
                if (value == null || (defaultValue != null && value.Equals(defaultValue.Value)))
                    continue;
                string text;
                if (value is TimeSpan)
                    text = XmlConvert.ToString((TimeSpan)value);
                else if (value is bool)
                    text = XmlConvert.ToString((bool)value);
                else if (value is DateTime)
                    text = XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
                else
                    text = Convert.ToString(value, CultureInfo.InvariantCulture);
                writer.WriteElementString(property.Name, text);
            }
        }

        internal static void CopyFile<T0, T1>(T0 source, T1 destination, int key1, int key2) where T0 : class where T1 : class
        {
            File.Copy((string)(object)source, (string)(object)destination);
        }

        internal sealed class WorkerState
        {
            internal Thread Worker;

            internal bool IsRunning;

            internal bool IsCancelled;

            internal int RetryCount;

            internal int Index;

            internal int Limit;

            internal WorkerState()
            {
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Utilities
{
    public abstract class EntityBase
    {
        internal ReaderSource target;

        internal NativeSession comHandle;

        internal Dictionary<string, object> values = new Dictionary<string, object>();

        internal TriggerData header;

        internal PropertyStore cache;

        private Defaults kind;

        private Repetition relation;

        /// <summary>
        /// The value kept in values under key, or fallback when none is kept.
        /// </summary>
        internal T ValueOr<T>(string key, T fallback)
        {
            object value;
            return values.TryGetValue(key, out value) ? (T)value : fallback;
        }

        internal EntityBase(Defaults kind)
        {
            this.kind = kind;
            LastUpdated = DateTime.Now;
        }

        internal EntityBase(NativeSession session, ObjectKind kind)
        {
            comHandle = session;
            header = session.GetTrigger();
            header.t = kind;
        }

        internal EntityBase(ReaderSource source)
        {
            target = source;
        }

        public bool Active
        {
            get { return ValueOr<bool>(ExtensionHelpers.MenuHeaderSource(387218507, 14, 8), true); }
            set { values[ExtensionHelpers.MenuHeaderSource(387218507, 14, 8)] = value; }
        }

        public DateTime ExpiresAt
        {
            get { return ValueOr<DateTime>(StringDecoder3.DecodeString(5, 1820858654, null), DateTime.MaxValue); }
            set { values[StringDecoder3.DecodeString(5, 1820858654, null)] = value; }
        }

        public DateTime LastUpdated
        {
            get { return ValueOr<DateTime>(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(8, 1361769635, 15, 1), DateTime.Now); }
            set { values[ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(8, 1361769635, 15, 1)] = value; }
        }

        public Repetition Relation
        {
            get
            {
                if (relation == null)
                    relation = new Repetition();
                return relation;
            }
            set
            {
                relation = value;
            }
        }

        public virtual void CopyFrom(EntityBase source)
        {
            Active = source.Active;
            ExpiresAt = source.ExpiresAt;
            Relation.Duration = source.Relation.Duration;
            Relation.Interval = source.Relation.Interval;
            Relation.StopAtDurationEnd = source.Relation.StopAtDurationEnd;
            LastUpdated = source.LastUpdated;
            if (source is IDisplayable && this is IDisplayable)
                ((IDisplayable)this).Timeout = ((IDisplayable)source).Timeout;
        }

        protected virtual string Describe()
        {
            return string.Empty;
        }

        public override string ToString()
        {
            return Describe();
        }

        internal virtual void LoadProperties(IRecordLinks definition)
        {
            target = definition.Triggers().Create(kind);
            foreach (string key in values.Keys)
            {
                try
                {
                    target.GetType().InvokeMember(key, BindingFlags.SetProperty, null, target, new object[] { values[key] });
                }
                catch (TargetInvocationException ex) { throw ex.InnerException; }
                catch { }
            }
            values.Clear();
        }

        internal void SaveChanges()
        {
            comHandle.SetTrigger(ref header);
        }

        internal static DateTime ToLocal(DateTime value)
        {
            if (value.Kind == DateTimeKind.Utc)
                return value.ToLocalTime();
            return value;
        }

        internal struct TriggerData
        {
            internal ObjectKind t;
            internal TypeData p;
        }

        internal struct TypeData
        {
            internal DailyData l;
        }

        internal struct DailyData
        {
            internal ushort B;
        }

        public sealed class Repetition : IXmlSerializable
        {
            private TimeSpan duration;

            private TimeSpan interval;

            private bool stopAtDurationEnd;

            [DefaultValue(typeof(TimeSpan), "00:00:00")]
            public TimeSpan Duration
            {
                get { return duration; }
                set { duration = value; }
            }

            [DefaultValue(typeof(TimeSpan), "00:00:00")]
            public TimeSpan Interval
            {
                get { return interval; }
                set { interval = value; }
            }

            [DefaultValue(false)]
            public bool StopAtDurationEnd
            {
                get { return stopAtDurationEnd; }
                set { stopAtDurationEnd = value; }
            }

            System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
            {
                return null;
            }

            void IXmlSerializable.ReadXml(XmlReader reader)
            {
                XmlObjectSerializer.ReadObjectValue(reader, this);
            }

            void IXmlSerializable.WriteXml(XmlWriter writer)
            {
                XmlObjectSerializer.WriteProperties(writer, this);
            }
        }
    }
}

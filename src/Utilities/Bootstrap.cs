/*
 * Represents a repeating trigger whose Interval defaults to 1 and whose values live in one of
 * three places. A NativeTrigger in target is used when set. Otherwise the header fields are used,
 * and SaveChanges pushes them out once comHandle exists. Failing both, the values dictionary holds
 * them. Interval and Duration apply that order on every read and write, and v and
 * IDisplayable.Timeout only forward to them, while XML reading and writing wrap ReadBody and
 * WriteBody with XmlHelpers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
namespace Utilities
{
    [XmlRoot("CalendarTrigger", Namespace = "http://schemas.microsoft.com/windows/2004/02/mit/task", IsNullable=false)]
    public sealed class Bootstrap : EntityBase, IItemHolder, IDisplayable, IXmlSerializable
    {
        /// <summary>
        /// Set at most once, under the lock in RegisterResourceResolver, so the handler is attached
        /// only once.
        /// </summary>
        private static bool resolverRegistered;

        /// <summary>
        /// Runs before any member is used, so the resource resolver is in place before the type
        /// does any work.
        /// </summary>
        static Bootstrap()
        {
            RegisterResourceResolver();
        }

        public Bootstrap(short interval)
            : base(Defaults.k)
        {
            Interval = interval;
        }

        public Bootstrap()
            : base(Defaults.k)
        {
            Interval = 1;
        }

        /// <summary>
        /// A zero interval read from the session is stored as 1, so Interval reports 1 rather than
        /// 0 for it.
        /// </summary>
        internal Bootstrap(NativeSession session)
            : base(session, ObjectKind.Daily)
        {
            if (header.p.l.B == 0)
            {
                header.p.l.B = 1;
            }
        }

        internal Bootstrap(ReaderSource source)
            : base(source)
        {
        }

        [DefaultValue(1)]
        public short Interval
        {
            // target takes priority. The header value is a ushort cast to short, so a stored 40000
            // reads back as -25536.
            get
            {
                if (target != null)
                    return ((NativeTrigger)target).l();
                return (short)(header.p.l.B);
            }
            set
            {
                // With a target, only the native object is updated and the header is left alone.
                if (target != null)
                {
                    ((NativeTrigger)target).v(value);
                    return;
                }

                // Cast to ushort, so -1 is stored as 65535.
                header.p.l.B = (ushort)(value);

                // A bound object saves at once. An unbound one also records the value in values
                // under a computed key.
                if (comHandle != null)
                    SaveChanges();
                else
                    values[ConfigHolder.TypeLookup.h(0, typeof(ProjectStateMachine), null, 2095204968)] = value;
            }
        }

        internal short v
        {
            get
            {
                return Interval;
            }
            set
            {
                Interval = value;
            }
        }

        [XmlIgnore]
        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        public TimeSpan Duration
        {
            get
            {
                // Unbound objects read from values and give TimeSpan.Zero when the key is absent.
                // An object with comHandle but no target throws FormHelpers.
                if (target != null)
                    return NativeReader.r(((NativeTrigger)target).N());
                if (comHandle == null)
                {
                    if (!values.ContainsKey(ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 11, 12L, 296619553)))
                    {
                        return TimeSpan.Zero;
                    }
                    return (TimeSpan)values[ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 10, 13L, 296619559)];
                }
                throw new FormHelpers();
            }
            set
            {
                // Follows the getter's order: native target, then the throwing bound case, then
                // the values dictionary.
                if (target != null)
                    ((NativeTrigger)target).m(NativeReader.E(value));
                else
                if (comHandle != null)
                    throw new FormHelpers();
                else
                    values[ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 14, 13L, 296619559)] = value;
            }
        }

        TimeSpan IDisplayable.Timeout
        {
            get
            {
                return Duration;
            }
            set
            {
                Duration = value;
            }
        }

        public override void CopyFrom(EntityBase old)
        {
            base.CopyFrom(old);
            // Compares the two returned values by reference. Only when they are the same object is
            // old cast to Bootstrap and its Interval copied over the current one.
            if ((object)OptionsPanel.GetTypeOf<object>(old, 703, 659) == (object)Equality.MemberKeys.P<object>(this, 726, 673))
            {
                Interval = ((Bootstrap)old).Interval;
            }
        }

        protected override string Describe()
        {
            // Interval 1 uses one text resource with LastUpdated in local time. Any other interval
            // uses a second resource that also receives Interval.
            if (Interval == 1)
            {
                return ControlHelpers6.FormatMessage<object, string>(TextResources.GetUnitText(), EntityBase.ToLocal(base.LastUpdated), 512, 'ȴ');
            }
            return string.Format(TextResources.GetVersionText(), EntityBase.ToLocal(base.LastUpdated), Interval);
        }

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            // Returning null is what IXmlSerializable expects of implementers.
            return null;
        }

        private void ReadBody(XmlReader reader)
        {
            // Captured before the start element is consumed, because afterwards the reader has
            // moved to the next node.
            bool empty = reader.IsEmptyElement;
            PathHelper.ReadRequiredElement<XmlReader, string>(reader, ExecAction.DecryptString(12, null, 531696118, 8), 'Φ', 998);
            // Interval is read only when the next content node is an element with the matching
            // local name. Otherwise it keeps whatever value it already had.
            if (PathHelper.MoveToContentNode<XmlReader>(reader, 'Ħ', 308) == XmlNodeType.Element)
            {
                if (ControlHelpers7.AreTextEqual<string, string>(PageResults.ResultEnumerator.GetLocalName<XmlReader>(reader, 473, 'Ʋ'), ConfigHolder.TypeLookup.h(3, typeof(ComponentCollection.ProxiedEnumerator), null, 2095204971), 'ã', 'ç'))
                    Interval = (short)reader.ReadElementContentAs(typeof(short), null);
            }
            // An empty element has no end tag, so ReadEndElement would fail on it.
            if (!empty)
                reader.ReadEndElement();
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            XmlHelpers.ReadProperties(reader, this, new XmlHelpers.XmlReadCallback(ReadBody));
        }

        /// <summary>
        /// Writes the start element, an interval child only when Interval is not 1 (3 is written as
        /// "3"), then closes the element. On reading, a missing child leaves Interval at its prior
        /// value.
        /// </summary>
        private void WriteBody(XmlWriter writer)
        {
            PreferencePanel.WriteElement<string, XmlWriter>(writer, ExecAction.DecryptString(5, null, 531696124, 2), '\u0379', 789);
            if (Interval != 1)
                HoverToolBar.WriteElement<string, string, XmlWriter>(writer, ConfigHolder.TypeLookup.h(5, typeof(ProjectHandle), null, 2095204973), Interval.ToString(), 524, 623);
            writer.WriteEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            XmlHelpers.P(writer, this, new XmlHelpers.y(this.WriteBody));
        }

        internal static void RegisterResourceResolver()
        {
            // The fast path skips the lock once registration is done, and the flag is checked
            // again under the lock.
            if (resolverRegistered)
                return;
            Type lockObject = typeof(Bootstrap);
            Monitor.Enter(lockObject);
            try
            {
                if (!resolverRegistered)
                {
                    resolverRegistered = true;
                    AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(PageResults.ResultEnumerator.ResolveAssembly);
                }
            }
            finally
            {
                Monitor.Exit(lockObject);
            }
        }

        /// <summary>
        /// Same effect as Initialize, since both only call RegisterResourceResolver.
        /// </summary>
        internal static void Q()
        {
            RegisterResourceResolver();
        }

        internal static void Initialize()
        {
            RegisterResourceResolver();
        }

        /// <summary>
        /// Releases memory with Marshal.FreeCoTaskMem. seed and key are not used here or in the
        /// other helpers below.
        /// </summary>
        internal static void FreeNativeBuffer(IntPtr buffer, char seed, int key)
        {
            Marshal.FreeCoTaskMem(buffer);
        }

        internal static void ApplyVisualStyle<T0>(T0 button, bool useVisualStyle, int key, short seed) where T0 : ButtonBase
        {
            button.UseVisualStyleBackColor = useVisualStyle;
        }

        /// <summary>
        /// F forwards to FreeNativeBuffer unchanged.
        /// </summary>
        internal static void F(IntPtr buffer, char seed, int key)
        {
            FreeNativeBuffer(buffer, seed, key);
        }

        internal static void L<T0>(T0 button, bool useVisualStyle, int key, int seed) where T0 : ButtonBase
        {
            // Narrows seed to short, which ApplyVisualStyle ignores anyway.
            ApplyVisualStyle(button, useVisualStyle, key, (short)seed);
        }

        internal static object CloneTable2<T0>(T0 table, short key, char seed) where T0 : Hashtable
        {
            // Hashtable.Clone is a shallow copy, so the keys and values are shared with the
            // original.
            return table.Clone();
        }

        internal static int GetMouseX<T0>(T0 args, short key, char seed) where T0 : MouseEventArgs
        {
            return args.X;
        }

        internal static int GetX<T0>(T0 args, short key, char seed) where T0 : MouseEventArgs
        {
            // Returns the same X coordinate as GetMouseX.
            return GetMouseX(args, key, seed);
        }

        internal static PropertyInfo[] GetPropertyInfos<T0>(T0 type, BindingFlags flags, int key, int seed) where T0 : Type
        {
            // Returns only the properties that match the given binding flags.
            return type.GetProperties(flags);
        }
    }
}

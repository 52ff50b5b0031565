/*
 * Wraps a target object taken from an Er proxy and exposes three of its values as Timeout,
 * Interval and IsEnabled. The constructor resolves the target once, and every property and Dispose
 * reads it from the shared viewHolder field. When there is no target, the getters return zero or
 * false and the setters throw ControlHelpers5. Timeout and Interval are converted by NativeReader
 * in both directions. The static helpers act only when their two numeric arguments, XORed
 * together, equal a fixed constant; otherwise they return a default value or do nothing.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.Mail;

namespace Utilities
{
    [global::System.Xml.Serialization.XmlType(IncludeInSchema = false)]
    public sealed class ConnectionSettings : IDisposable
    {
        /// <summary>
        /// Target stays null if proxy is null or neither lookup yields a target, and every member
        /// checks for null before using it.
        /// </summary>
        private ViewMenuController.ViewHolder viewHolder = new ViewMenuController.ViewHolder();

        internal ConnectionSettings(Er proxy)
        {
            if (proxy != null)
            {
                object syncRoot = proxy.E();
                // This is a hard cast, so a non-null result of E() that is not an EO throws
                // InvalidCastException rather than falling through to b().
                viewHolder.Target = (EO)syncRoot;
                if (viewHolder.Target == null)
                {
                    // The fallback uses "as", so a result of b() that is not an EO leaves Target
                    // null.
                    viewHolder.Target = proxy.b() as EO;
                }
            }
        }

        [global::System.ComponentModel.DefaultValue(typeof(TimeSpan), "00:00:00")]
        public TimeSpan Timeout
        {
            get
            {
                if (viewHolder.Target != null)
                {
                    // The raw value from v() is converted by NativeReader.r; the setter converts
                    // back with NativeReader.E before storing.
                    return NativeReader.r(viewHolder.Target.v());
                }
                return TimeSpan.Zero;
            }
            set
            {
                if (viewHolder.Target != null)
                {
                    viewHolder.Target.X(NativeReader.E(value));
                    return;
                }
                // Setters throw instead of silently discarding the value, which the getters'
                // defaults would otherwise hide.
                throw new ControlHelpers5(ControlContext.R);
            }
        }

        [global::System.ComponentModel.DefaultValue(false)]
        public bool IsEnabled
        {
            get
            {
                if (viewHolder.Target != null)
                {
                    return viewHolder.Target.s();
                }
                return false;
            }
            set
            {
                if (viewHolder.Target != null)
                {
                    viewHolder.Target.j(value);
                    return;
                }
                throw new ControlHelpers5(ControlContext.R);
            }
        }

        [global::System.ComponentModel.DefaultValue(typeof(TimeSpan), "00:00:00")]
        public TimeSpan Interval
        {
            get
            {
                if (viewHolder.Target != null)
                {
                    return NativeReader.r(viewHolder.Target.B());
                }
                return TimeSpan.Zero;
            }
            set
            {
                if (viewHolder.Target != null)
                {
                    viewHolder.Target.O(NativeReader.E(value));
                    return;
                }
                throw new ControlHelpers5(ControlContext.R);
            }
        }

        public void Dispose()
        {
            if (viewHolder.Target != null)
            {
                // Release happens only when a target was resolved.
                ResourceEntry.ReleaseCom<object>(viewHolder.Target, 351, 299);
            }
        }

        /// <summary>
        /// Checks the raw Interval value, then the raw Timeout value, then the enabled flag, and
        /// returns true on the first one that is set; without a target it returns false.
        /// </summary>
        internal bool HasAnyValue()
        {
            if (viewHolder.Target == null)
            {
                return false;
            }
            if (viewHolder.Target.B() != null)
            {
                return true;
            }
            if (viewHolder.Target.v() != null)
            {
                return true;
            }
            return viewHolder.Target.s();
        }

        /// <summary>
        /// With key 5 and check 9, 5 ^ 9 = 12, so the dates are compared; any other pair returns
        /// false whatever the dates are.
        /// </summary>
        internal static bool IsTimeChanged(DateTime first, DateTime second, short key, short check)
        {
            if (((check ^ key) - 12) != 0)
            {
                return false;
            }
            return first != second;
        }

        /// <summary>
        /// With key 100 and check 2, 100 ^ 2 = 102, so Body is set; a body that is not a string
        /// sets Body to null through the "as" cast.
        /// </summary>
        internal static void SetMailBody<T0, T1>(T0 message, T1 body, int key, int check) where T0 : MailMessage where T1 : class
        {
            if (((key ^ check) - 102) == 0)
            {
                message.Body = body as string;
            }
        }

        /// <summary>
        /// With seed 0 and check '0' (48), the XOR gives 48 and the table lookup runs; otherwise
        /// the result is false even if the key is present.
        /// </summary>
        internal static bool ContainsKeyOf<T0, T1>(T0 table, T1 key, int seed, char check) where T0 : Hashtable
        {
            if (((check ^ seed) - 48) != 0)
            {
                return false;
            }
            return table.ContainsKey(key);
        }

        /// <summary>
        /// A failed guard returns null, and Convert.ChangeType can still throw for types it cannot
        /// convert between.
        /// </summary>
        internal static object ConvertValue<T0, T1>(T0 value, T1 conversionType, int seed, char check) where T1 : Type
        {
            if (((check ^ seed) - 82) != 0)
            {
                return null;
            }
            return Convert.ChangeType(value, conversionType);
        }

        /// <summary>
        /// A plain field holder with no behaviour; callers fill and read its fields directly.
        /// </summary>
        internal sealed class LoadState
        {
            internal DataTable Table;

            internal ProjectRunner Owner;

            internal int version;

            internal int index;

            internal object tag;

            internal bool isDirty;

            internal LoadState()
            {
            }
        }

        /// <summary>
        /// A field holder bundling three references; it has no logic of its own.
        /// </summary>
        internal sealed class RequestContext
        {
            internal ChildBinding Info;

            internal IRecordLinks Options;

            internal NodeHost Metadata;

            internal RequestContext()
            {
            }
        }
    }
}

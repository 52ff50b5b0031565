/*
 * Collects small static helpers: two bit tests on integers, and thin wrappers that forward to a
 * date, reflection, combo box, time span or form member and return its result.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Utilities
{
    public class Utilities2
    {
        /// <summary>
        /// True only when both low bits are set: 7 (binary 111) gives true, and 2 (binary 10) gives
        /// false.
        /// </summary>
        public static bool IsMaskValid(int value)
        {
            return (value & 3) == 3;
        }

        public static bool IsOddValue(int value)
        {
            // Tests only the lowest bit, so negative odd numbers also pass: -3 & 1 is 1.
            return (value & 1) == 1;
        }

        internal static int GetYear(ref System.DateTime date, char check, char seed)
        {
            return date.Year;
        }

        internal static object InvokeMemberByName<T0, T1, T2, T3>(T0 type, T2 name, System.Reflection.BindingFlags flags, T3 binder, T1 target, object[] args, short check, short seed)
        where T0 : System.Type
        where T2 : class
        where T3 : System.Reflection.Binder
        {
            // Casting name to string throws InvalidCastException for a non-string object.
            // Exceptions raised by the invoked member itself arrive wrapped in
            // TargetInvocationException.
            return type.InvokeMember((string)(object)name, flags, binder, target, args);
        }

        internal static void PrepareComboBox<T0>(T0 comboBox, char check, char seed) where T0 : System.Windows.Forms.ComboBox
        {
            // BeginUpdate suspends redrawing until a matching EndUpdate, which this helper does
            // not call, so the caller must.
            comboBox.BeginUpdate();
        }

        internal static System.TimeSpan ToTimeSpan(double milliseconds, int check, char seed)
        {
            return System.TimeSpan.FromMilliseconds(milliseconds);
        }

        internal static System.Drawing.Icon GetFormIcon<T0>(T0 form, char check, char seed) where T0 : System.Windows.Forms.Form
        {
            return form.Icon;
        }

        internal static System.TimeSpan AddTimeSpans(System.TimeSpan first, System.TimeSpan second, char check, int seed)
        {
            // Throws OverflowException when the sum falls outside TimeSpan's range.
            return first + second;
        }
    }
}

/*
 * Static wrappers that each pass one call through to a reflection, WinForms or resource API: an
 * empty-array test, property lookup by name, date picker format, rectangle hit-test and
 * culture-specific resource lookup.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace Utilities
{
    public static class ControlUtils
    {
        /// <summary>
        /// Treats a null array the same as a zero-length one, so callers can skip a separate null
        /// check.
        /// </summary>
        public static bool IsArrayEmpty(ref string[] items)
        {
            if (items == null)
            {
                return true;
            }
            return items.Length == 0;
        }

        internal static PropertyInfo FindProperty<T0, T1>(T0 type, T1 name, char check1, int check2) where T0 : Type where T1 : class
        {
            // The name is cast through object to string, so a non-string argument throws
            // InvalidCastException.
            return type.GetProperty((string)(object)name);
        }

        internal static void SetDateTimeFormat<T0>(T0 picker, DateTimePickerFormat format, int check1, int check2) where T0 : DateTimePicker
        {
            picker.Format = format;
        }

        internal static bool RectangleContains(ref Rectangle rectangle, Point point, int check1, short check2)
        {
            return rectangle.Contains(point);
        }

        internal static object GetResourceObject<T0, T1, T2>(T1 manager, T2 name, T0 culture, short check1, char check2) where T0 : CultureInfo where T1 : ResourceManager where T2 : class
        {
            return manager.GetObject((string)(object)name, culture);
        }
    }
}

/*
 * Holds six public text fields and a set of static helpers that each forward to one framework
 * call: comparing two values as strings, setting a control's location or size, building an object
 * from a type and arguments, setting a ListView border and copying one array into another. The
 * static constructor runs Bootstrap.Q before any static member of the class is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    public class ControlHelpers7
    {
        public string PrimaryText;
        public string SecondaryText;
        public string TertiaryText;
        public string QuaternaryText;
        public string QuinaryText;
        public string SenaryText;

        public ControlHelpers7()
        {
        }

        public string GetText()
        {
            return null;
        }

        public static ControlHelpers7 FromName(string name)
        {
            return null;
        }

        static ControlHelpers7()
        {
            Bootstrap.Q();
        }

        /// <summary>
        /// Both arguments are cast to string, so == compares their characters rather than their
        /// references: "ab" and a separately built "ab" are equal, and two nulls are equal. A
        /// non-string argument makes the cast throw InvalidCastException.
        /// </summary>
        internal static bool AreTextEqual<T0, T1>(
            T1 a, T0 c, char d, char e)
            where T0 : class
            where T1 : class
        {
            return (string)(object)a == (string)(object)c;
        }

        internal static void SetLocation<T0>(T0 a,
                                             Point c,
                                             short d,
                                             int e)
            where T0 : Control
        {
            a.Location = c;
        }

        internal static void SetSize<T0>(T0 a,
                                         Size c,
                                         short d,
                                         short e)
            where T0 : Control
        {
            a.Size = c;
        }

        /// <summary>
        /// Activator.CreateInstance picks the constructor whose parameters match the values in c; a
        /// null or empty array selects the parameterless constructor. If no constructor matches, it
        /// throws MissingMethodException.
        /// </summary>
        internal static object CreateInstance<T0>(T0 a,
                                                  object[] c,
                                                  short d,
                                                  char e)
            where T0 : Type
        {
            return Activator.CreateInstance((Type)a, c);
        }

        internal static void SetBorderStyle<T0>(T0 a,
                                                BorderStyle c,
                                                short d,
                                                short e)
            where T0 : ListView
        {
            a.BorderStyle = c;
        }

        /// <summary>
        /// Array.CopyTo copies every element of a into c, starting at index d in c. Copying a
        /// 3-element array with d = 2 fills slots 2 to 4, so c needs at least 5 slots or the call
        /// throws.
        /// </summary>
        internal static void S<T0, T1>(T0 a,
                                       T1 c,
                                       int d,
                                       int e,
                                       char f)
            where T0 : class
            where T1 : class
        {
            ((Array)(object)a).CopyTo((Array)(object)c, d);
        }
    }
}

/*
 * Declares a nested exception type that carries only a message, three generic helpers that treat
 * their type arguments as strings or as a grid column style, a holder class for WinForms control
 * references, and a two-valued page state enum.
 */
namespace Utilities
{
    public partial class ConstraintBuilder
    {
        public partial class MissingPageException : System.Exception
        {
            public MissingPageException(string message)
                : base(message)
            {
            }

            internal static string InsertText<T0, T1>(T0 text, int index, T1 value, int key1, int key2) where T0 : class where T1 : class
            {
                // Both arguments are cast through object to string, so a non-string argument
                // throws InvalidCastException; for example text "ab", index 1 and value "X" give
                // "aXb".
                return ((string)(object)text).Insert(index, (string)(object)value);
            }

            internal static bool ValuesEqual<T0, T1>(T0 first, T1 second, int key1, int key2)
            {
                // object.Equals returns true when both are null or the same reference, and
                // otherwise defers to first's Equals, so boxed value types compare by value.
                return object.Equals(first, second);
            }

            internal static void SetNullText<T0, T1>(
            T0 b, T1 c, char d, int i)
            where T0 : System.Windows.Forms.DataGridColumnStyle
            where T1 : class
            {
                b.NullText = (string)(object)c;
            }

            internal sealed class DesignerControls
            {
                internal System.ComponentModel.IContainer Components;
                internal System.Windows.Forms.DateTimePicker DatePicker;
                internal System.Windows.Forms.Label StatusLabel;
                internal System.Windows.Forms.CheckedListBox LeftCheckList;
                internal System.Windows.Forms.CheckedListBox RightCheckList;
                internal System.Windows.Forms.ComboBox FirstCombo;
                internal System.Windows.Forms.ComboBox SecondCombo;
                internal System.Windows.Forms.ComboBox ThirdCombo;

                internal DesignerControls()
                {
                }
            }
        }

        public enum PageKind
        {
            Disabled = 0,
            Enabled = 1
        }
    }
}

using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Utilities
{
    internal static class WizardDialog
    {
        /// <summary>
        /// The command line of a task is the argument string of its program action; null when it
        /// has none.
        /// </summary>
        internal static string j(ItemGroup definition)
        {
            foreach (NodeWrapper action in definition.Actions)
            {
                if (action is ExecAction)
                {
                    return ((ExecAction)action).Arguments;
                }
            }
            return null;
        }

        internal static int CountItems<T0>(T0 groups, int key1, int key2) where T0 : GroupCollection
        {
            return groups.Count;
        }

        internal static void SetFlatStyle<T0>(T0 groupBox, FlatStyle style, int key1, char key2) where T0 : GroupBox
        {
            groupBox.FlatStyle = style;
        }

        internal static void SelectAllText<T0>(T0 textBox, int key1, int key2) where T0 : TextBoxBase
        {
            textBox.SelectAll();
        }

        internal static void SetTabIndex<T0>(T0 control, int index, int key1, int key2) where T0 : Control
        {
            control.TabIndex = index;
        }

        internal static void RestoreHashtable<T0, T1>(T1 table, T0 sender, int key1, int key2) where T1 : Hashtable
        {
            table.OnDeserialization(sender);
        }

        internal static object GetHashtableValue<T0, T1>(T1 table, T0 key, int key1, int key2) where T1 : Hashtable
        {
            return table[key];
        }
    }
}

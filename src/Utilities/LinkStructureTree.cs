/*
 * Wraps a list of saved tree entries and offers static helpers, each performing a single Windows
 * Forms or reflection member access. Each helper's result comes only from its leading arguments,
 * never from the trailing char, short or int arguments.
 */
using Velrinia.WebSpider;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System;

namespace Utilities
{
    public class LinkStructureTree
    {
        public System.Collections.Generic.IList<LinkStructureTreeSavedObject> Items;

        static LinkStructureTree()
        {
            Bootstrap.RegisterResourceResolver();
        }

        public LinkStructureTree()
        {
            this.Items = new List<LinkStructureTreeSavedObject>();
        }

        /// <summary>
        /// Keeps the caller's list reference instead of copying it, so later changes made by the
        /// caller show up in Items; passing null leaves Items null.
        /// </summary>
        public LinkStructureTree(IList<LinkStructureTreeSavedObject> items)
        {
            this.Items = items;
        }

        internal static void SetPictureTabIndex<T0>(T0 picture, int tabIndex, char key1, int key2) where T0 : PictureBox
        {
            picture.TabIndex = tabIndex;
        }

        internal static DialogResult ShowDialogResult<T0, T1>(T0 form, T1 owner, int key1, int key2) where T0 : Form where T1 : IWin32Window
        {
            return form.ShowDialog(owner);
        }

        /// <summary>
        /// The name is cast through object to string, so a T0 value that is not a string throws
        /// InvalidCastException.
        /// </summary>
        internal static MethodInfo FindMethod<T0, T1>(T1 type, T0 name, Type[] types, char key1, short key2) where T0 : class where T1 : Type
        {
            return type.GetMethod((string)(object)name, types);
        }

        internal static void SetShowUpDown<T0>(T0 picker, bool value, char key1, short key2) where T0 : DateTimePicker
        {
            picker.ShowUpDown = value;
        }

        internal static Color GetBackColor<T0>(T0 control, short key1, char key2) where T0 : Control
        {
            return control.BackColor;
        }

        /// <summary>
        /// Returns true when the two dates are equal, as well as when the first is later.
        /// </summary>
        internal static bool IsNotBefore(DateTime first, DateTime second, short key1, char key2)
        {
            return (first >= second);
        }

        internal static Color GetHeaderColor<T0>(T0 style, char key1, char key2) where T0 : DataGridTableStyle
        {
            return style.HeaderBackColor;
        }

        internal static TreeNode FindNodeAt<T0>(T0 tree, int x, int y, short key1, char key2) where T0 : TreeView
        {
            return tree.GetNodeAt(x, y);
        }
    }
}

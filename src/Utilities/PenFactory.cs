using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    internal static class PenFactory
    {
        /// <summary>
        /// The darkest 3D shade, for the inner top and left edge of a sunken frame.
        /// </summary>
        internal static Pen i(char key1, int key2)
        {
            return SystemPens.ControlDarkDark;
        }

        internal static TreeNodeCollection GetChildNodes<T0>(T0 node, int key1, int key2) where T0 : TreeNode
        {
            return node.Nodes;
        }

        internal static void WriteLog<T0>(T0 message, int key1, int key2) where T0 : class
        {
            Console.WriteLine((string)(object)message);
        }
    }
}

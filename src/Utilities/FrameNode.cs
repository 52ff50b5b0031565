using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Utilities
{
    [XmlType(IncludeInSchema = false)]
    public sealed class FrameNode : NodeWrapper
    {
        public FrameNode()
        {
        }

        internal FrameNode(IRecordEntry entry)
        {
            Native = entry;
        }

        internal static bool rq(char value, int key1, int key2)
        {
            return char.IsWhiteSpace(value);
        }

        internal static void AddClick<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : class where T1 : Control
        {
            control.Click += (EventHandler)(object)handler;
        }

        internal static void p<T0, T1>(T1 control, T0 handler, int key1, int key2) where T0 : class where T1 : Control
        {
            AddClick(control, handler, key1, key2);
        }

        internal static Image GetImage<T0>(T0 pictureBox, char key1, char key2) where T0 : PictureBox
        {
            return pictureBox.Image;
        }
    }
}

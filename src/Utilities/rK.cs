/*
 * Holds a dialog's Windows Forms controls, title and message text in one object; every field
 * starts null because the constructor assigns nothing.
 */
namespace Utilities
{
    using System.ComponentModel;
    using System.Windows.Forms;

    internal static class rK
    {
        internal sealed class DialogControls
        {
            internal Panel panel;

            internal Label label;

            internal PictureBox pictureBox;

            internal TextBox textBox;

            internal string title;

            internal string message;

            /// <summary>
            /// A System.ComponentModel container, which can group components so they can be
            /// disposed together.
            /// </summary>
            internal Container components;

            internal DialogControls()
            {
            }
        }
    }
}

namespace Utilities
{
    using System.Windows.Forms;

    internal sealed class ControlSet
    {
        internal ListBox v;
        internal Label l;
        internal TextBox X;
        internal Button j;
    }
}

namespace Utilities
{
    using System.Drawing;

    internal sealed class PathSetter
    {
        internal sealed class BrushHolder
        {
            internal Brush k;
        }
    }
}

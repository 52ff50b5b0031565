namespace Utilities
{
    using System;

    /// <summary>
    /// The corners of a RoundedPanel that are drawn curved.
    /// </summary>
    [Flags]
    public enum CornerStyle
    {
        None = 0,
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8,
        Top = TopLeft | TopRight,
        Bottom = BottomLeft | BottomRight,
        All = Top | Bottom,
    }
}

using System;

namespace Utilities
{
    /// <summary>
    /// Weeks of the month as flags, one bit per week starting with the first.
    /// </summary>
    [Flags]
    public enum StatusLabelHolder : short
    {
    }
}

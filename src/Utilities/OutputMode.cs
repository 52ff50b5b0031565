using System;

namespace Utilities
{
    /// <summary>
    /// Days of the week as flags, Sunday first; Q is every day.
    /// </summary>
    [Flags]
    public enum OutputMode : short
    {
        Sunday = 0x1,
        Monday = 0x2,
        Tuesday = 0x4,
        Wednesday = 0x8,
        Thursday = 0x10,
        Friday = 0x20,
        Saturday = 0x40,
        Q = 0x7F
    }
}

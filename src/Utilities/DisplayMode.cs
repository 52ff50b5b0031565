namespace Utilities
{
    using System;

    /// <summary>
    /// The months of the year a monthly schedule runs in, one bit per month; A is all twelve.
    /// </summary>
    [Flags]
    public enum DisplayMode
    {
        January = 0x1,
        February = 0x2,
        March = 0x4,
        April = 0x8,
        May = 0x10,
        June = 0x20,
        July = 0x40,
        August = 0x80,
        September = 0x100,
        October = 0x200,
        November = 0x400,
        December = 0x800,
        A = 0xFFF,
    }
}

using System;

namespace Utilities
{
    /// <summary>
    /// Flag bits of a scheduled task: Enabled ends the task when the computer stops being idle,
    /// Secure restarts it when the idle state resumes.
    /// </summary>
    [Flags]
    internal enum ConfigFlags : uint
    {
        Enabled = 0x20,
        Secure = 0x800
    }
}

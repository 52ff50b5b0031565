namespace Utilities
{
    /// <summary>
    /// Fixed limits shared across the tool; NoLimit and NoDelay are zero, meaning no limit or no
    /// delay.
    /// </summary>
    internal sealed class Limits
    {
        public static readonly int MaxRetries = 3;
        public static readonly int BatchSize = 50;
        public static readonly int BufferSize = 150000;
        /// <summary>
        /// GetState in DownloadPreference treats any state above this value as unlimited.
        /// </summary>
        public static readonly int MaxBytes = 2000000;
        public static readonly int PageSize = 50;
        public static readonly int DefaultRetries = 3;
        public static readonly int NoLimit = 0;
        public static readonly int MaxBytesLimit = 2000000;
        public static readonly int NoDelay = 0;
    }
}

namespace Utilities
{
    /// <summary>
    /// The queue a job sits in. The one-letter names are the same values as the MJQ_ names.
    /// </summary>
    public enum JobState : byte
    {
        MJQ_SUSPENDED_PARSING,
        MJQ_FAILD_PARSING,
        MJQ_COMPLETED_PARSING,
        MJQ_PENDING_PARSING,
        MJQ_SUSPENDED_DOWNLOAD,
        MJQ_FAILD_DOWNLOAD,
        MJQ_COMPLETED_DOWNLOAD,
        MJQ_PENDING_DOWNLOAD,
        MJQ_NONE,

        Q = MJQ_SUSPENDED_PARSING,
        O = MJQ_FAILD_PARSING,
        i = MJQ_COMPLETED_PARSING,
        v = MJQ_PENDING_PARSING,
        K = MJQ_SUSPENDED_DOWNLOAD,
        c = MJQ_FAILD_DOWNLOAD,
        f = MJQ_COMPLETED_DOWNLOAD,
        E = MJQ_PENDING_DOWNLOAD,
        N = MJQ_NONE
    }
}

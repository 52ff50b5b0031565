/*
 * Declares ParsingCoordinator's nested types: JobInfo, a plain record of address, depth and order,
 * and ParserState, the values SetState dispatches on.
 */
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
    public partial class ParsingCoordinator : WorkerBase
    {
        internal sealed class JobInfo
        {
            internal string Address;

            internal int Depth;

            internal int Order;
        }

        public enum ParserState
        {
            Idle,
            Starting,
            Running,
            Paused,
            Resuming,
            Stopping,
            /// <summary>
            /// SetState handles Completed before its switch.
            /// </summary>
            Completed,
            Failed,
            Cancelled,
            Closed
        }
    }
}

/*
 * Records where a job sits as a pair of numbers: a state code derived from its queue's type and
 * status, and its sequence position. GetState maps the queue's numeric type (0 or 1) and status
 * (10 to 13) to one of eight JobState values. A job without a queue maps to N, and any other
 * combination throws. The job constructor stores that result as a byte, and ShowLocation shows
 * both numbers in a message box.
 */
using System.Windows.Forms;
using Velrinia.WebSpider;
using System;

namespace Utilities {
    sealed internal class JobLocator
    {
        public byte StateCode;
        public uint qPos;

        static JobLocator()
        {
            Bootstrap.RegisterResourceResolver();
        }

        /// <summary>
        /// Stores the enum as its numeric byte value; the position is kept exactly as given.
        /// </summary>
        public JobLocator(JobState state, uint position)
        {
            this.StateCode = ((byte)(state));
            this.qPos = position;
        }

        public JobLocator(JobType job)
        {
            // A null job leaves both fields at zero instead of throwing.
            if ((job != null))
            {
                this.StateCode = ((byte)(JobLocator.GetState(job)));
                this.qPos = job.Sequence;
            }
        }

        public void ShowLocation()
        {
            MessageBox.Show(string.Concat(new object[] {
                StringDecoder.DecodeString(1133274030, 3L, 3, 0L),
                this.StateCode,
                ControlHelpers2.ResourceDecoder.DecodeString(2, 1336375612, 1L),
                this.qPos }));
        }

        public static JobState GetState(JobType job)
        {
            // A job with no queue maps to N before the type is read, so the switches below never
            // read a null queue.
            if ((job.queue == null))
            {
                return JobState.N;
            }
            // Example: type 1 with status 12 returns c, while type 0 with status 9 throws, and the
            // message ends with the 9.
            switch (job.queue.jobType)
            {
                case 0:
                    switch (job.queue.jobStatus)
                    {
                        case 13:
                            return JobState.Q;
                        case 12:
                            return JobState.O;
                        case 11:
                            return JobState.i;
                        case 10:
                            return JobState.v;
                        default:
                            throw new Exception(string.Concat((object)StringDecoder.DecodeString(1133274002, 7L, 7, 2L),
                                (object)job.queue.jobStatus));
                    }
                case 1:
                    switch (job.queue.jobStatus)
                    {
                        case 13:
                            return JobState.K;
                        case 12:
                            return JobState.c;
                        case 11:
                            return JobState.f;
                        case 10:
                            return JobState.E;
                        default:
                            throw new Exception(string.Concat((object)StringDecoder.DecodeString(1133274007, 11L, 2, 3L),
                                (object)job.queue.jobStatus));
                    }
                default:
                    throw new Exception(string.Concat((object)StringDecoder3.DecodeString(7, 1820853030, null),
                        (object)job.queue.jobType));
            }
        }
    }
}

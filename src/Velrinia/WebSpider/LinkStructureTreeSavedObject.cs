/*
 * Serializable record of one tree entry, holding its parent's index and its job; the two-argument
 * constructor also builds a JobLocator from the job.
 */
using System;
using Utilities;
using Velrinia.WebSpider;

namespace Velrinia.WebSpider
{
    [Serializable()]
    public class LinkStructureTreeSavedObject
    {
        public int parentIndex;

        static LinkStructureTreeSavedObject()
        {
            Bootstrap.RegisterResourceResolver();
        }

        public LinkStructureTreeSavedObject(int parentIndex, JobType job)
        {
            this.parentIndex = parentIndex;
            this.job = job;
            this.Location = new JobLocator(job);
        }

        public JobType job;

        /// <summary>
        /// Not serialized and not set by the parameterless constructor, so in those cases Location
        /// and jLoc are null.
        /// </summary>
        [NonSerialized()]
        internal JobLocator Location;

        internal JobLocator jLoc { get { return Location; } }

        public LinkStructureTreeSavedObject()
        {
        }
    }
}

/*
 * Holds a serializable crawl job whose previous and next fields link it to neighbouring jobs, with
 * a JobQueue reference and a tree node that serialization skips. Reset detaches a job from its
 * queue, neighbours and tree node. CopyFrom and Clone copy those references as they are, so the
 * copy shares the source's neighbours and queue. Whether a job may proceed is read from the
 * queue's jobStatus codes.
 */
using System;
using System.Windows.Forms;

namespace Velrinia.WebSpider
{
	[Serializable]
	public abstract class JobType : ICloneable
	{
		public const string NOT_FOUND = "";
		public short level;
		public string url;
		public int size;
		public string description;
		public JobType previous;
		public JobType next;
		public JobQueue queue;
		[NonSerialized]
		public TreeNode treeNode;
		[NonSerialized]
		internal uint Sequence;

		#region ICloneable Members

		public abstract object Clone();

		#endregion

		public virtual void Reset()
		{
			this.previous = null;
			this.next = null;
			this.queue = null;
			this.treeNode = null;
		}

		public virtual void CopyFrom(JobType jobType)
		{
			this.description = jobType.description;
			this.level = jobType.level;
			this.next = jobType.next;
			this.previous = jobType.previous;
			this.queue = jobType.queue;
			this.size = jobType.size;
			this.treeNode = jobType.treeNode;
			this.url = jobType.url;
		}

		public virtual bool CheckQueueStatus()
		{
			// Returns false only when a queue is set and its jobStatus is 10, 13 or 14; a job with
			// no queue gets true.
			return this.queue != null && (this.queue.jobStatus == 10 || (this.queue.jobStatus == 14 || this.queue.jobStatus == 13)) ? false : true;
		}

		public virtual bool CanRun()
		{
			// A jobStatus of 11 blocks running, except for Job2 instances; a job with no queue can
			// always run.
			return this.queue == null || this.queue.jobStatus != 11 || (this is Job2);
		}
	}

	[Serializable]
	public class Job : JobType
	{
		public Job(short level, string url, string description, TreeNode treeNode)
		{
			this.level = level;
			this.url = url;
			// Size starts at -1. Clone sets it afterwards, so a clone keeps the source's size.
			this.size = -1;
			// A null or empty description is skipped, which leaves the field null.
			if (description != null && !"".Equals(description))
				this.description = description;
			this.treeNode = treeNode;
			this.previous = null;
			this.next = null;
			this.queue = null;
		}

		public Job()
		{
		}

		public override object Clone()
		{
			// The links are shared rather than copied: the clone points at the same previous,
			// next, queue and treeNode objects as the source.
			return new Job(this.level, this.url, this.description, this.treeNode) { size = this.size, previous = this.previous, next = this.next, queue = this.queue };
		}
	}
}

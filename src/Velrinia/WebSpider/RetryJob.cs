/*
 * Converts an existing job into a RetryJob with a save path and can substitute the new object for
 * the old one in its tree node tag, its queue and the project's main job adapter. TryEnqueue
 * checks its inputs and the queue status before converting and appending.
 */
using System;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using System.Web;

namespace Velrinia.WebSpider
{
[Serializable]
public class RetryJob : Job
{
	public string savePath;

	protected RetryJob(JobType job, string savePath,
						ProjectContext projectContext, bool update)
	{
		CopyFrom(job);
		this.savePath = savePath;

		if(update)
		{
			if (treeNode != null) treeNode.Tag = this;

			if (job.queue != null) job.queue.Replace(job, this);
			else job.Reset();

			if (projectContext != null && projectContext.mainJobAdapter.Contains(job))
				projectContext.mainJobAdapter.UpdateOne(job, this);
		}
	}

	public override object Clone()
	{
		Job job0 = (Job)base.Clone();

		// Passing update as false keeps the copy from replacing anything in the tree, queue or
		// adapter.
		RetryJob job1 = new RetryJob(job0, savePath, null, false);

		return job1;
	}

	public static Velrinia.WebSpider.JobType CreateRetry(Velrinia.WebSpider.JobType job, string savePath,
			Velrinia.WebSpider.ProjectContext projectContext, bool update)
	{
		// An existing RetryJob comes back unchanged, so savePath and update are ignored.
		if (job is RetryJob) return job;

		return new RetryJob(job, savePath, projectContext, update);
	}

	public static bool TryEnqueue(Velrinia.WebSpider.JobType job, string savePath,
				Velrinia.WebSpider.JobQueue jobQueue,
				Velrinia.WebSpider.ProjectContext projectContext)
	{
		if (job == null) return false;
		if ( jobQueue == null) return false;
		if (projectContext == null) return false;
		// Only a queue whose jobStatus is 10 accepts jobs; otherwise this returns false before any
		// conversion.
		if ( jobQueue.jobStatus != 10) return false;

		if (!job.CheckQueueStatus()) return false;

		job = RetryJob.CreateRetry(job, savePath, projectContext, true);

		jobQueue.AppendLocked(job);

		return true;
	}
}

} // namespace

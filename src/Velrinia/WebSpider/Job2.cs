/*
 * A job that adds type, save path and last-modified strings. It is constructed with size -1 and no
 * queue links, and its Clone copies size, links and queue but not savePath.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Web;

namespace Velrinia.WebSpider
{
[Serializable]
public class Job2 : Job
{
	public string type;
	public string savePath;
	public string lastModified;


	public Job2(short level,
			string url,
			string description,
			System.Windows.Forms.TreeNode treeNode)
	{
		this.level = level;
		this.url = url;
		size = -1;
		// A NOT_FOUND description is skipped, so the inherited field keeps its prior value.
		if (description != null && !description.Equals(Velrinia.WebSpider.JobType.NOT_FOUND))
			this.description = description;
		this.treeNode = treeNode;

		this.previous = null;
		this.next = null;
		queue = null;

	}

	public Job2()
	{
	}

	public override object Clone()
	{
		Job2 job = new Job2(level, url, description, treeNode);

		job.size = this.size;
		job.previous = this.previous;
		job.next = this.next;
		job.queue = this.queue;

		job.type = this.type;
		job.lastModified = this.lastModified;

		return job;
	}
}

} // namespace

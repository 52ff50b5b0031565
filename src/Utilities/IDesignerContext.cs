using Velrinia.WebSpider;

namespace Utilities
{
	/// <summary>
	/// Told whenever the open project, its parser or its downloader change.
	/// </summary>
	public interface IDesignerContext
	{
		void ApplyState(ProjectContext projectContext, ParsingCoordinator parser, DownloadManager downloader);
	}
}

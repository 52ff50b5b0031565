namespace Utilities
{
	public interface IAppHost
	{
		bool HasActiveDownload();
		void ReleaseBindings();
	}
}

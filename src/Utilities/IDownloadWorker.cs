namespace Utilities
{
    public interface IDownloadWorker
    {
    }
}

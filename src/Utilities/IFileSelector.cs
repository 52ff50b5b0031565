namespace Utilities
{
    public interface IFileSelector
    {
    }
}

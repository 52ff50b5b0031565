namespace Utilities
{
    public interface IConfigValue : IDisplayable
    {
    }
}

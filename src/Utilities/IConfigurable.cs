namespace Utilities
{
    public interface IConfigurable
    {
    }
}

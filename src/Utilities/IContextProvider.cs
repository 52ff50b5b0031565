namespace Utilities
{
    public interface IContextProvider
    {
    }
}

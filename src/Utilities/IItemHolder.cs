namespace Utilities
{
    public interface IItemHolder
    {
    }
}

namespace Utilities
{
    internal interface IDateValueControl
    {
    }
}

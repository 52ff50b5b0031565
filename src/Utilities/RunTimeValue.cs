namespace Utilities
{
    internal struct RunTimeValue
    {
    }
}

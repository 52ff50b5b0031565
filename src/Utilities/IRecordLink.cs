namespace Utilities
{
    internal interface IRecordLink
    {
    }
}

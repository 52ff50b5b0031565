namespace Utilities
{
    internal interface IRecordFormat
    {
    }
}

namespace Utilities
{
    internal interface IRecordEntry : NativeNode
    {
    }
}

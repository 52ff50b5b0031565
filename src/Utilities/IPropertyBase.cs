namespace Utilities
{
    internal interface IPropertyBase : NativeNode
    {
    }
}

namespace Utilities
{
    internal interface NativeNode
    {
        string x();
        void x(string id);
        NodeKind y();
    }
}

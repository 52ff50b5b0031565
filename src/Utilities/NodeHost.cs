namespace Utilities
{
    internal interface NodeHost
    {
        NativeNode Q(NodeKind kind);
    }
}

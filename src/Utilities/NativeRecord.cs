namespace Utilities
{
    internal interface NativeRecord : NativeNode
    {
        string t();
        void h(string id);
        string P();
        void q(string name);
    }
}

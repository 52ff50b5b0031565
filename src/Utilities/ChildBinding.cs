namespace Utilities
{
    internal interface ChildBinding
    {
        string b();
        void F(string command);
        string v();
        void A(string arguments);
        string C();
        void M(string directory);
        void GetTimeouts(out ushort session, out ushort idle);
        void SetTimeouts(ushort session, ushort idle);
        ConfigFlags GetFlags();
        void SetFlags(ConfigFlags flags);
    }
}

namespace Utilities
{
    internal interface MessageStore : NativeNode
    {
        string h();
        void A(string body);
        string B();
        void M(string subject);
    }
}

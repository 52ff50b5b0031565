namespace Utilities
{
    internal interface IItemDetails : ReaderSource
    {
        string Signature();
        void Signature(string delay);
        string Code();
        void Code(string text);
        IItemCollection Members();
    }
}

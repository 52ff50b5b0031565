namespace Utilities
{
    internal interface ILabelSet
    {
        string Prefix();

        void Prefix(string value);

        string Suffix();

        void Suffix(string value);
    }
}

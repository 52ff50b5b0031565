namespace Utilities
{
    internal interface IRecordLinks
    {
        NodeHost Anchor();
        ReaderCollection Triggers();
    }
}

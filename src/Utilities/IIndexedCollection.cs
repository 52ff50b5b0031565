namespace Utilities
{
    internal interface IIndexedCollection : System.Collections.IEnumerable
    {
        int Length();

        ChildItem Lookup(object index);
    }
}

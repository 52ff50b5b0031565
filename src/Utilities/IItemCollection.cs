using System.Collections;

namespace Utilities
{
    internal interface IItemCollection : IEnumerable
    {
        int Count();
        INamedItem Entry(int index);
        INamedItem Find(string key, string value);
        void RemoveAt(int index);
        void Clear();
    }
}

using System;

namespace Utilities
{
    internal interface CacheSession
    {
        CacheCursor U();
        ChildBinding N(string name, ref Guid id);
    }
}

using System;

namespace Utilities
{
    internal interface CacheCursor
    {
        void k(uint count, out IntPtr names, out uint fetched);
        void g();
    }
}

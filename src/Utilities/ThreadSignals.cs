using System.Net;

namespace Utilities
{
    internal static class ThreadSignals
    {
        internal static long u<T0>(T0 request, char key1, char key2) where T0 : WebRequest
        {
            return request.ContentLength;
        }
    }
}

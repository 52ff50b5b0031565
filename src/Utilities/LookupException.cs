using System;

namespace Utilities
{
    /// <summary>
    /// Thrown when a saved file was written for another user than the one given.
    /// </summary>
    public class LookupException : Exception
    {
        public LookupException(string message)
            : base(message)
        {
        }
    }
}

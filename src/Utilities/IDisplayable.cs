using System;

namespace Utilities
{
    public interface IDisplayable
    {
        TimeSpan Timeout { get; set; }
    }
}

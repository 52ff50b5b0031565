/*
 * Exposes the platform directory separator and fixed path length limits, all assigned once in the
 * static constructor.
 */
using System.IO;

namespace Utilities
{
    public static class PathConstants
    {
        public static readonly char Separator;
        public static readonly int MaxPathLength;
        public static readonly int MaxFileNameLength;
        public static readonly int MaxComponentLength;
        static PathConstants()
        {
            Separator = (char)Path.DirectorySeparatorChar;
            MaxPathLength = 260;
            MaxFileNameLength = 255;
            MaxComponentLength = 248;
        }
    }
}

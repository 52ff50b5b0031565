namespace Utilities
{
    internal enum ProjectSection
    {
    }
}

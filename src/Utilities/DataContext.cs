namespace Utilities
{
    internal interface DataContext
    {
        ChildItem GetFolder(string path);
    }
}

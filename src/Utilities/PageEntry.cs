namespace Utilities
{
    public class PageEntry : NativeReader
    {
        internal PageEntry(IComponentSource source, ChildBinding binding)
            : base(source, binding)
        {
        }

        internal PageEntry(IComponentSource source, IFileEntry entry)
            : base(source, entry)
        {
        }
    }
}

namespace Utilities
{
    /// <summary>
    /// A running instance of a registered task.
    /// </summary>
    public sealed class ByteTables : PageEntry
    {
        private IItemInfo instance;

        internal ByteTables(IComponentSource source, ChildBinding task)
            : base(source, task)
        {
        }

        internal ByteTables(IComponentSource source, IFileEntry task, IItemInfo instance)
            : base(source, task)
        {
            this.instance = instance;
        }
    }
}

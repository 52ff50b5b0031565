namespace Utilities
{
    /// <summary>
    /// The connection to the task service. F is the service object, cu the version 1 scheduler,
    /// which this host does not have.
    /// </summary>
    public sealed class IComponentSource
    {
        internal CacheSession cu;

        internal DataContext F;

        public IComponentSource()
        {
            F = new TaskService();
        }

        public ControlLocator RootFolder
        {
            get
            {
                return new ControlLocator(this, F.GetFolder("\\"));
            }
        }

        /// <summary>
        /// Returns the registered task of that name, or null when there is none.
        /// </summary>
        internal object r(string name)
        {
            IFileEntry task = W(F, name);
            if (task == null)
            {
                return null;
            }
            return new PageEntry(this, task);
        }

        internal static IFileEntry W(DataContext service, string name)
        {
            try
            {
                return service.GetFolder("\\").GetTask(name);
            }
            catch
            {
                return null;
            }
        }
    }
}

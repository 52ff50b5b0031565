namespace Utilities
{
    internal interface ChildItem
    {
        IFileEntry GetTask(string path);

        IEntryCollection GetTasks(int flags);

        void DeleteTask(string name, int flags);

        IFileEntry RegisterTask(string path, string xmlText, int flags, object userId, object password, ProjectHandle logonType, object sddl);
    }
}

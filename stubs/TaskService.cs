// Stands in for the Windows Task Scheduler service ("Schedule.Service", taskschd.dll), which this
// host does not have. Registered tasks are kept as task XML files in the user's application data
// (the XML the program's own task definition writes); the service lists them, deletes, enables and
// disables them, and runs one by starting the program of its action with its arguments. Tasks are
// never fired by time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Utilities
{
    internal sealed class TaskService : DataContext, ChildItem
    {
        internal static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaskScheduler");

        internal static readonly Dictionary<string, Process> Running = new Dictionary<string, Process>();

        internal static string FileOf(string name)
        {
            return Path.Combine(Folder, name + ".xml");
        }

        internal static string DisabledMarkOf(string name)
        {
            return Path.Combine(Folder, name + ".disabled");
        }

        // There is one folder, the root.
        public ChildItem GetFolder(string path)
        {
            return this;
        }

        public IFileEntry GetTask(string path)
        {
            if (!File.Exists(FileOf(path)))
            {
                throw new FileNotFoundException(path);
            }
            return new RegisteredTask(path);
        }

        public IEntryCollection GetTasks(int flags)
        {
            List<IFileEntry> tasks = new List<IFileEntry>();
            if (Directory.Exists(Folder))
            {
                foreach (string file in Directory.GetFiles(Folder, "*.xml"))
                {
                    tasks.Add(new RegisteredTask(Path.GetFileNameWithoutExtension(file)));
                }
            }
            return new RegisteredTasks(tasks);
        }

        public void DeleteTask(string name, int flags)
        {
            File.Delete(FileOf(name));
            File.Delete(DisabledMarkOf(name));
        }

        public IFileEntry RegisterTask(string path, string xmlText, int flags, object userId, object password, ProjectHandle logonType, object sddl)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FileOf(path), xmlText);
            return new RegisteredTask(path);
        }
    }

    internal sealed class RegisteredTasks : IEntryCollection
    {
        private List<IFileEntry> tasks;

        internal RegisteredTasks(List<IFileEntry> tasks)
        {
            this.tasks = tasks;
        }

        public int Count()
        {
            return tasks.Count;
        }

        // By name, or by position counted from 1.
        public IFileEntry Item(object index)
        {
            if (index is int)
            {
                return tasks[(int)index - 1];
            }
            return tasks.Find(task => task.Name() == (string)index);
        }

        public IEnumerator GetEnumerator()
        {
            return tasks.GetEnumerator();
        }
    }

    internal sealed class RegisteredTask : IFileEntry
    {
        private string name;

        internal RegisteredTask(string name)
        {
            this.name = name;
        }

        public string Path()
        {
            return "\\" + name;
        }

        public string Name()
        {
            return name;
        }

        public PropertyBag Properties()
        {
            Process process;
            if (TaskService.Running.TryGetValue(name, out process) && !process.HasExited)
            {
                return PropertyBag.Running;
            }
            return IsEnabled() ? PropertyBag.Ready : PropertyBag.Disabled;
        }

        public bool IsEnabled()
        {
            return !File.Exists(TaskService.DisabledMarkOf(name));
        }

        public void IsEnabled(bool enabled)
        {
            if (enabled)
            {
                File.Delete(TaskService.DisabledMarkOf(name));
            }
            else
            {
                File.WriteAllText(TaskService.DisabledMarkOf(name), string.Empty);
            }
        }

        // Run: starts the program of each of the task's program actions. Under Mono a .exe is
        // started through the mono runtime.
        public IItemInfo GetSubItem(object parameters)
        {
            foreach (NodeWrapper node in new ItemGroup(this).Actions)
            {
                ExecAction action = node as ExecAction;
                if (action == null)
                {
                    continue;
                }
                ProcessStartInfo start = Type.GetType("Mono.Runtime") != null && action.Command.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? new ProcessStartInfo("mono", "\"" + action.Command + "\" " + action.Arguments) : new ProcessStartInfo(action.Command, action.Arguments);
                start.UseShellExecute = false;
                start.WorkingDirectory = action.WorkingDirectory;
                TaskService.Running[name] = Process.Start(start);
            }
            return null;
        }

        public IItemInfo CreateItem(object parameters, int flags, int sessionId, string user)
        {
            return GetSubItem(parameters);
        }

        public IFileCollection GetChild(int flags)
        {
            return null;
        }

        public DateTime CreatedDate()
        {
            return DateTime.MinValue;
        }

        public int Size()
        {
            return 0;
        }

        public int Status()
        {
            return 0;
        }

        public DateTime ModifiedDate()
        {
            return DateTime.MinValue;
        }

        public IRecordLinks Parent()
        {
            return null;
        }

        public string Description()
        {
            return File.ReadAllText(TaskService.FileOf(name));
        }

        public string GetDescriptionAt(int flags)
        {
            return null;
        }

        public void Write(string sddl, int flags)
        {
        }

        public void SetPosition(int flags)
        {
            Process process;
            if (TaskService.Running.TryGetValue(name, out process) && !process.HasExited)
            {
                process.Kill();
            }
        }

        public void GetRunTimes(ref RunTimeValue start, ref RunTimeValue end, ref uint count, ref IntPtr runTimes)
        {
            count = 0;
        }
    }
}

using System;
using System.Collections;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// A folder of the task service, holding registered tasks.
    /// </summary>
    public sealed class ControlLocator : IDisposable
    {
        internal IComponentSource m;

        private ChildItem folder;

        internal ControlLocator(IComponentSource service, ChildItem folder)
        {
            m = service;
            this.folder = folder;
        }

        public void Dispose()
        {
            folder = null;
        }

        public PageResults GetTasks()
        {
            return new PageResults(this, folder.GetTasks(1), null);
        }

        /// <summary>
        /// Creates the task, or replaces the one of the same name.
        /// </summary>
        internal void RegisterTaskDefinition(string path, ItemGroup definition, string userId, string password, ProjectHandle logonType)
        {
            folder.RegisterTask(path, definition.XmlText, 6, userId, password, logonType, null);
        }

        public void DeleteTask(string name)
        {
            folder.DeleteTask(name, 0);
        }

        internal static void s<T0>(T0 groupBox, bool tabStop, int key1, int key2) where T0 : GroupBox
        {
            groupBox.TabStop = tabStop;
        }

        internal static int J<T0>(T0 text, char value, int startIndex, int key1, int key2) where T0 : class
        {
            return ((string)(object)text).IndexOf(value, startIndex);
        }

        internal static IEnumerator e<T0>(T0 array, char key1, int key2) where T0 : class
        {
            return ((Array)(object)array).GetEnumerator();
        }

        internal static double R(ref TimeSpan span, char key1, char key2)
        {
            return span.TotalSeconds;
        }

        internal static void D<T0>(T0 form, bool topMost, int key1, int key2) where T0 : Form
        {
            form.TopMost = topMost;
        }
    }
}

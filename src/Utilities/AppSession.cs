using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// The window that lists the scheduled tasks; its toolbar creates, edits, deletes, runs,
    /// disables and enables them.
    /// </summary>
    public class AppSession : Form
    {
        internal ImageList W;

        internal ListView e;

        /// <summary>
        /// True when the tasks are kept by the version 1 scheduler.
        /// </summary>
        internal bool y;

        private IComponentSource session;

        private MainToolbar toolbar;

        public AppSession()
        {
            session = new IComponentSource();
            y = session.F == null;
            W = new ImageList();
            e = new ListView();
            e.Dock = DockStyle.Fill;
            e.View = View.Details;
            e.HeaderStyle = ColumnHeaderStyle.None;
            e.FullRowSelect = true;
            e.HideSelection = false;
            e.Columns.Add(string.Empty, 480);
            e.SelectedIndexChanged += new EventHandler(OnSelectionChanged);
            e.DoubleClick += new EventHandler(OnItemDoubleClick);
            Controls.Add(e);
            toolbar = new MainToolbar(this);
            Controls.Add(toolbar);
            ClientSize = new Size(500, 300);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            RefreshTasks();
        }

        internal bool SimpleMode
        {
            get
            {
                return y;
            }
        }

        internal ControlLocator RootFolder
        {
            get
            {
                return session.RootFolder;
            }
        }

        /// <summary>
        /// All registered tasks, read from the task service.
        /// </summary>
        internal static List<NativeReader> Pm()
        {
            List<NativeReader> tasks = new List<NativeReader>();
            foreach (PageEntry task in new IComponentSource().RootFolder.GetTasks())
            {
                tasks.Add(task);
            }
            return tasks;
        }

        internal PageEntry[] PN()
        {
            PageEntry[] tasks = new PageEntry[e.SelectedItems.Count];
            for (int i = 0; i < tasks.Length; i++)
            {
                tasks[i] = (PageEntry)e.SelectedItems[i].Tag;
            }
            return tasks;
        }

        internal object Pv()
        {
            if (e.SelectedItems.Count == 0)
            {
                return null;
            }
            return e.SelectedItems[0].Tag;
        }

        internal int PY()
        {
            return e.SelectedItems.Count;
        }

        /// <summary>
        /// Opens the wizard for a new task.
        /// </summary>
        internal void Pr()
        {
            ShowWizard(null);
        }

        internal void EditTask(PageEntry task)
        {
            ShowWizard(task);
        }

        internal void DeleteTasks(PageEntry[] tasks)
        {
            foreach (PageEntry task in tasks)
            {
                RootFolder.DeleteTask(task.Name);
            }
            RefreshTasks();
        }

        internal void RunTasks(PageEntry[] tasks)
        {
            foreach (PageEntry task in tasks)
            {
                task.I();
            }
            RefreshTasks();
        }

        internal void SetTasksEnabled(PageEntry[] tasks, bool enabled)
        {
            foreach (PageEntry task in tasks)
            {
                task.B = enabled;
            }
            RefreshTasks();
        }

        internal void RefreshTasks()
        {
            e.BeginUpdate();
            e.Items.Clear();
            foreach (PageEntry task in RootFolder.GetTasks())
            {
                ListViewItem item = new ListViewItem(task.Name);
                item.Tag = task;
                e.Items.Add(item);
            }
            e.EndUpdate();
            toolbar.UpdateButtonStates();
        }

        private void ShowWizard(PageEntry task)
        {
            using (HostForm wizard = new HostForm(this, task))
            {
                wizard.ShowDialog(this);
            }
            RefreshTasks();
        }

        private void OnSelectionChanged(object sender, EventArgs args)
        {
            toolbar.UpdateButtonStates();
        }

        private void OnItemDoubleClick(object sender, EventArgs args)
        {
            if (Pv() != null)
            {
                EditTask((PageEntry)Pv());
            }
        }

        internal sealed class J
        {
        }

        internal sealed class Resources
        {
        }

        internal sealed class SessionKind
        {
        }

        internal sealed class yg
        {
        }
    }
}

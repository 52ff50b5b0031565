using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    /// <summary>
    /// The wizard that creates or edits a scheduled task: the project to run (new tasks only), the
    /// task's name and description, then its schedule and logon. Finish registers the task.
    /// </summary>
    public class HostForm : Form
    {
        private AppSession owner;

        private ItemGroup definition;

        private bool isNew;

        private string originalName;

        private string taskName;

        private string projectName;

        private string commandLine;

        private Control[] pages;

        private int index;

        private Panel headerPanel;

        private Label titleLabel;

        private Label captionLabel;

        private Panel pagePanel;

        private Button backButton;

        private Button nextButton;

        private Button cancelButton;

        public HostForm(AppSession owner, PageEntry task)
        {
            this.owner = owner;
            InitializeComponent();
            if (task == null)
            {
                isNew = true;
                definition = new ItemGroup();
                pages = new Control[] { new FileSelectorControl(this), new SettingsPanel(this), new PreferencePanel(this) };
            }
            else
            {
                definition = task.p;
                originalName = task.Name;
                taskName = originalName;
                commandLine = WizardDialog.j(definition);
                pages = new Control[] { new SettingsPanel(this), new PreferencePanel(this) };
            }
            ShowPage(0);
        }

        private void InitializeComponent()
        {
            headerPanel = new Panel();
            titleLabel = new Label();
            captionLabel = new Label();
            pagePanel = new Panel();
            backButton = new Button();
            nextButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            headerPanel.BackColor = SystemColors.Window;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Size = new Size(523, 55);
            headerPanel.Controls.Add(titleLabel);
            headerPanel.Controls.Add(captionLabel);
            titleLabel.AutoSize = true;
            titleLabel.Font = new Font(Font, FontStyle.Bold);
            titleLabel.Location = new Point(10, 10);
            captionLabel.AutoSize = true;
            captionLabel.Location = new Point(20, 30);
            pagePanel.Location = new Point(0, 55);
            pagePanel.Size = new Size(523, 390);
            backButton.Location = new Point(272, 455);
            backButton.Size = new Size(75, 23);
            backButton.Text = "< &Back";
            backButton.Click += new EventHandler(OnBackClick);
            nextButton.Location = new Point(353, 455);
            nextButton.Size = new Size(75, 23);
            nextButton.Click += new EventHandler(OnNextClick);
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(438, 455);
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            AcceptButton = nextButton;
            CancelButton = cancelButton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(523, 488);
            Controls.Add(headerPanel);
            Controls.Add(pagePanel);
            Controls.Add(backButton);
            Controls.Add(nextButton);
            Controls.Add(cancelButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        /// <summary>
        /// The task definition the pages read and write.
        /// </summary>
        internal object hS()
        {
            return definition;
        }

        /// <summary>
        /// The command line the task starts the program with; null for a new task until its name
        /// is entered.
        /// </summary>
        internal object hg()
        {
            return commandLine;
        }

        internal void SetCommandLine(string value)
        {
            commandLine = value;
        }

        internal string hi()
        {
            return taskName;
        }

        /// <summary>
        /// True while a new task is being created.
        /// </summary>
        internal bool hp()
        {
            return isNew;
        }

        internal AppSession GetOptions()
        {
            return owner;
        }

        /// <summary>
        /// The current page reports whether it holds a valid choice; only then can the wizard go
        /// on.
        /// </summary>
        internal void ya(bool valid)
        {
            nextButton.Enabled = valid;
        }

        internal void SetValid(bool valid)
        {
            ya(valid);
        }

        internal void UpdateOptionsState(bool valid)
        {
            ya(valid);
        }

        private void ShowPage(int page)
        {
            index = page;
            Control control = pages[page];
            pagePanel.Controls.Clear();
            pagePanel.Controls.Add(control);
            bool valid;
            bool canLeave;
            Control focus;
            if (control is FileSelectorControl)
            {
                FileSelectorControl files = (FileSelectorControl)control;
                titleLabel.Text = files.GetTitle();
                captionLabel.Text = files.GetTypeName();
                valid = files.HasText();
                canLeave = files.AcceptsInput();
                focus = files.GetItemsControl();
            }
            else if (control is SettingsPanel)
            {
                SettingsPanel settings = (SettingsPanel)control;
                settings.LoadFromModel();
                titleLabel.Text = settings.GetDisplayTitle();
                captionLabel.Text = settings.GetCaption();
                valid = settings.IsValid();
                canLeave = settings.CanClose();
                focus = settings.GetNameControl();
            }
            else
            {
                PreferencePanel schedule = (PreferencePanel)control;
                schedule.ApplySelection();
                titleLabel.Text = schedule.GetLabel();
                captionLabel.Text = schedule.GetPreferenceName();
                valid = schedule.CanProceed();
                canLeave = schedule.IsValid();
                focus = schedule.GetDefaultControl();
            }
            backButton.Enabled = page > 0 && canLeave;
            nextButton.Text = page == pages.Length - 1 ? "&Finish" : "&Next >";
            ya(valid);
            focus.Select();
        }

        private bool SavePage(Control control)
        {
            if (control is FileSelectorControl)
            {
                projectName = ((FileSelectorControl)control).GetStrippedText();
                taskName = projectName;
                return true;
            }
            if (control is SettingsPanel)
            {
                SettingsPanel settings = (SettingsPanel)control;
                taskName = settings.GetName();
                if (isNew)
                {
                    commandLine = ArgumentParser.PrefixP + " \"" + projectName + "\" " + ArgumentParser.PrefixTn + " \"" + taskName + "\" " + ArgumentParser.PrefixA;
                }
                else
                {
                    commandLine = ArgumentParser.ComposeCommandLine(ArgumentParser.PrefixTn, commandLine, taskName);
                }
                return settings.ApplyToModel();
            }
            return ((PreferencePanel)control).SaveItems();
        }

        private void OnBackClick(object sender, EventArgs e)
        {
            ShowPage(index - 1);
        }

        private void OnNextClick(object sender, EventArgs e)
        {
            if (!SavePage(pages[index]))
            {
                return;
            }
            if (index < pages.Length - 1)
            {
                ShowPage(index + 1);
            }
            else
            {
                Finish();
            }
        }

        /// <summary>
        /// Puts the command line into the task's program action and registers the task under its
        /// name; a renamed task is removed under its old name first.
        /// </summary>
        private void Finish()
        {
            ExecAction action = null;
            foreach (NodeWrapper node in definition.Actions)
            {
                if (node is ExecAction)
                {
                    action = (ExecAction)node;
                    break;
                }
            }
            if (action == null)
            {
                action = new ExecAction(Application.ExecutablePath, null, Application.StartupPath);
                definition.Actions.Add(action);
            }
            action.Arguments = commandLine;
            if (definition.S.v.Year == 1)
            {
                definition.S.v = DateTime.Now;
            }
            ControlLocator folder = owner.RootFolder;
            if (!isNew && taskName != originalName)
            {
                folder.DeleteTask(originalName);
            }
            CredentialsPanel credentials = ((PreferencePanel)pages[pages.Length - 1]).GetTree();
            if (credentials.IsToggleChecked())
            {
                folder.RegisterTaskDefinition(taskName, definition, credentials.GetNameText(), credentials.GetPasswordText(), definition.q.f);
            }
            else
            {
                folder.RegisterTaskDefinition(taskName, definition, null, null, definition.q.f);
            }
            DialogResult = DialogResult.OK;
        }
    }
}

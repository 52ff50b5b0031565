using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Utilities;
using Velrinia.WebSpider;
using Xunit;

namespace WebSpider.Tests
{
    /// <summary>
    /// [4/7] The program's start: the window built by MainForm2's constructor under the trial
    /// check, the options kept from one start to the next, the menus, toolbar and context menus
    /// joined to their controllers, and the trial limits on starting a project.
    /// </summary>
    public class StartupTests
    {
        private static void FirstStart(ProgramSession s)
        {
            MainForm2 main = s.Main;
            s.Out("stamp", typeof(MainForm2).GetMethod("GetDataFilePath", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            s.Out("trial", s.Field<bool>("isBusy"));
            s.Out("callbacks", main.GetStatistics() != null && main.GetConfiguration() != null && main.GetNavigator() != null && main.GetLogger() != null);
            s.Out("menus", main.Menu == main.GetProjectState() ? main.GetProjectState().MenuItems.Count : -1);
            s.Out("splash", Application.OpenForms.OfType<SplashScreen>().Count());
            main.GetApplicationContext().generalOptions.autoSaveProjectMinutes = 7;
            main.WindowState = FormWindowState.Normal;
            main.ClientSize = new System.Drawing.Size(900, 600);
        }

        private static void SecondStart(ProgramSession s)
        {
            s.Out("minutes", s.Main.GetApplicationContext().generalOptions.autoSaveProjectMinutes);
            s.Out("size", s.Main.WindowState + " " + s.Main.ClientSize.Height);
            s.Out("expired", s.Field<int>("ConsentState") == 188);
        }

        [Fact]
        public void FirstStartWritesTheTrialStampAndTheNextStartReadsOptionsAndStamp()
        {
            using (var home = new TempHome())
            {
                ProgramResult first = ProgramRun.Run(home.Path, FirstStart);
                first.Is("trial", true);
                first.Is("callbacks", true);
                first.Is("menus", 6);
                // The splash screen, on a thread of its own, is closed once the window shows.
                first.Is("splash", 0);
                byte[] stamp = File.ReadAllBytes(first["stamp"]);

                ProgramResult second = ProgramRun.Run(home.Path, SecondStart);
                second.Is("minutes", 7);
                // The window comes back as tall as it was closed (its width is scaled by Mono's
                // font at each start, see the report).
                second.Is("size", "Normal 600");
                second.Is("expired", false);
                Assert.Equal(stamp, File.ReadAllBytes(first["stamp"]));
                first.Clean();
                second.Clean();
            }
        }

        private static void Menus(ProgramSession s)
        {
            MainForm2 main = s.Main;
            MainMenuBar menu = main.GetProjectState();
            ToolbarForm bar = main.GetTaskQueue();
            s.Out("file", s.Opens(() => menu.OpenMenu.PerformClick()));
            s.Out("view", s.Opens(() => menu.CopyMenu.PerformClick()));
            s.Out("help", s.Opens(() => menu.ProxyTestMenu.PerformClick()));
            s.Out("extras", s.Opens(() => menu.ExtraTwoMenu.PerformClick()));
            menu.StatusBarMenu.PerformClick();
            s.Out("toolbarmenu", main.GetStatusStrip().Visible);
            s.Out("aboutbutton", s.Opens(() => ProgramSession.Press(bar, bar.AboutButton)));
            s.Out("statusbutton", s.Opens(() => ProgramSession.Press(bar, bar.StatusButton)));

            s.OpenProject("http://127.0.0.1:9/");
            s.Out("project", s.Opens(() => menu.HelpMenu.PerformClick()));
            s.Out("projectbutton", s.Opens(() => ProgramSession.Press(bar, bar.RedoButton)));
            TreeView tree = main.GetJobTree();
            tree.SelectedNode = tree.Nodes[0];
            tree.ContextMenu.GetType().GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree.ContextMenu, new object[] { EventArgs.Empty });
            s.Out("tree", s.Opens(() => tree.ContextMenu.MenuItems[7].PerformClick()));
            TabControl tabs = (TabControl)main.GetOutput().Parent.Parent;
            tabs.ContextMenu.MenuItems[0].PerformClick();
            s.Out("tabs", tabs.TabPages.Count);
        }

        [Fact]
        public void EveryMenuToolbarAndContextMenuReachesItsHandler()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, Menus);
                run.Is("file", nameof(ProjectSettingsForm));
                run.Is("view", nameof(SettingsForm2));
                run.Is("help", nameof(SplashScreen));
                run.Is("extras", nameof(InputDialog));
                run.Is("toolbarmenu", false);
                run.Is("aboutbutton", nameof(SettingsForm2));
                run.Is("statusbutton", nameof(InputDialog));
                run.Is("project", nameof(JobMonitorForm));
                run.Is("projectbutton", nameof(JobMonitorForm));
                run.Is("tree", nameof(JobEditForm));
                run.Is("tabs", 3);
                run.Clean();
            }
        }

        private static void RefreshedMenus(ProgramSession s)
        {
            MainForm2 main = s.Main;
            MainMenuBar menu = main.GetProjectState();
            ProjectContext project = s.OpenProject("http://127.0.0.1:9/");
            Func<string> items = () => string.Join(",", menu.ProjectMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text)) + " / " + main.GetTaskQueue().Buttons.Count;
            string first = items();
            // A project with one start job shows neither the items nor the buttons for several
            // start jobs; each refresh leaves the menu as it is.
            for (int i = 0; i < 3; i++)
                main.ApplyState(project, main.GetHostBinding(), main.GetContentBinding());
            s.Out("same", items() == first);
            s.Out("optional", menu.ProjectMenu.MenuItems.Contains(menu.SettingsMenu) + " " + menu.ProjectMenu.MenuItems.Contains(menu.OptionsMenu) + " " + main.GetTaskQueue().Buttons.Contains(main.GetTaskQueue().CopyButton));
        }

        [Fact]
        public void RefreshingTheMenusOfAOneJobProjectKeepsThem()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, RefreshedMenus);
                run.Is("same", true);
                run.Is("optional", "False False False");
                run.Clean();
            }
        }

        private static void ChoiceDialogButtons(ProgramSession s)
        {
            s.OnDialog<ChoiceDialog>(d =>
            {
                object bar = ProgramSession.Get<object>(d, "actionBar");
                // Inside the panel that holds it (which clips it) and inside the window.
                Func<Button, bool> shown = b => b.Visible && b.Parent.ClientRectangle.Contains(b.Bounds) && d.ClientRectangle.Contains(d.RectangleToClient(b.Parent.RectangleToScreen(b.Bounds)));
                s.Out("buttons", shown(ProgramSession.Get<Button>(bar, "okButton")) + " " + shown(ProgramSession.Get<Button>(bar, "cancelButton")));
                d.Close();
            });
            // The user agent window of the project settings, in the dialog it opens in.
            new ChoiceDialog(new PreferencesPanel3(new Preferences())).ShowDialog(s.Main);
        }

        [Fact]
        public void TheChoiceDialogShowsItsButtonsBelowItsContent()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, ChoiceDialogButtons);
                run.Is("buttons", "True True");
                run.Clean();
            }
        }

        private static void StartUnderTheTrialLimits(ProgramSession s)
        {
            ProjectContext project = s.OpenProject("http://127.0.0.1:9/");
            int prompts = 0;
            s.OnDialog("MessageBoxForm", box => { prompts++; box.DialogResult = DialogResult.No; });
            s.Main.GetProjectState().StartMenu.PerformClick();
            s.Out("started", project.currentState + " " + project.isModified + " " + prompts);
            // The run ends here: the crawl just started would start over at each completion,
            // and stopping a crawler is not clean (see the report).
            s.Out("done", true);
            s.EndWhileRunning();
        }

        [Fact]
        public void ATrialProjectUnderTheLimitsStarts()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, StartUnderTheTrialLimits);
                // The start went through the state switch: state 0, the project marked
                // modified, no trial message.
                run.Is("started", "0 True 0");
                run.Clean();
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Utilities;
using Velrinia.WebSpider;
using Xunit;
using GeneralOptions = Velrinia.Application.WebSpiderFamily.UserInterface.Model.GeneralOptions;

namespace WebSpider.Tests
{
    /// <summary>
    /// [6/7] The application jobs of the main window, each run in the program started as Main
    /// starts it: options, notification mail, view and help menus, registration and the trial
    /// expiry, the error report, the command line; then the rules they rest on.
    /// </summary>
    public class AppJobsTests
    {
        private static void SaveOptions(ProgramSession s)
        {
            s.OnDialog<SettingsForm2>(f =>
            {
                ProgramSession.Get<CheckBox>(f, "autoSaveCheckBox").Checked = false;
                ProgramSession.Get<CheckBox>(f, "proxyEnabledCheckBox").Checked = true;
                ProgramSession.Get<TextBox>(f, "proxyAddressTextBox").Text = "127.0.0.1";
                ProgramSession.Get<TextBox>(f, "proxyPortTextBox").Text = "3128";
                ProgramSession.Get<Button>(f, "saveButton").PerformClick();
            });
            s.Main.GetProjectState().CopyMenu.PerformClick();
        }

        private static void ReadOptions(ProgramSession s)
        {
            var app = s.Main.GetApplicationContext();
            s.Out("options", app.generalOptions.autoSaveProject + " " + app.proxyServerOptions.proxyServerEnabled + " " + app.proxyServerOptions.address + ":" + app.proxyServerOptions.port);
        }

        [Fact]
        public void OptionsSavedInTheOptionsWindowAreReadAtTheNextStart()
        {
            using (var home = new TempHome())
            {
                ProgramRun.Run(home.Path, SaveOptions).Clean();
                ProgramResult next = ProgramRun.Run(home.Path, ReadOptions);
                next.Is("options", "False True 127.0.0.1:3128");
                next.Clean();
            }
        }

        private static void CancelAfterAFailedSave(ProgramSession s)
        {
            bool before = s.Main.GetApplicationContext().generalOptions.autoSaveProject;
            s.OnDialog<SettingsForm2>(f =>
            {
                ProgramSession.Get<CheckBox>(f, "autoSaveCheckBox").Checked = !before;
                ProgramSession.Get<CheckBox>(f, "proxyEnabledCheckBox").Checked = true;
                ProgramSession.Get<TextBox>(f, "proxyAddressTextBox").Text = "127.0.0.1";
                ProgramSession.Get<TextBox>(f, "proxyPortTextBox").Text = "no port";
                s.OnDialog("MessageBoxForm", box => box.DialogResult = DialogResult.OK);
                ProgramSession.Get<Button>(f, "saveButton").PerformClick();
                s.Out("half saved", s.Main.GetApplicationContext().generalOptions.autoSaveProject != before);
                ProgramSession.Get<Button>(f, "cancelButton").PerformClick();
            });
            s.Main.GetProjectState().CopyMenu.PerformClick();
            s.Out("restored", s.Main.GetApplicationContext().generalOptions.autoSaveProject == before && !s.Main.GetApplicationContext().proxyServerOptions.proxyServerEnabled);
        }

        [Fact]
        public void OptionsCancelledAfterAFailedSaveAreRestored()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, CancelAfterAFailedSave);
                run.Is("half saved", true);
                run.Is("restored", true);
                run.Clean();
            }
        }

        private static void MailAtCompletion(ProgramSession s)
        {
            GeneralOptions options = s.Main.GetApplicationContext().generalOptions;
            options.autoSaveOnProjectCompletion = false;
            // What the notification window stores, except the sender: an empty sender box is
            // told from a filled one by a hidden text, and a sender makes the mail log in through
            // fields named by hidden strings; the program's own default sender is none.
            options.autoNotificationSettings.playSoundAfterDownloadingComplete = true;
            options.autoNotificationSettings.Options.V = true;
            options.autoNotificationSettings.Options.R = "127.0.0.1";
            options.autoNotificationSettings.Options.P = 25;
            options.autoNotificationSettings.Options.C = null;
            options.autoNotificationSettings.Options.L = "owner@example.test";
            string[] data = s.Data.Split('|');
            ProjectContext project = s.OpenProject(data[0]);
            project.saveFilePath = data[1];
            bool finished = false;
            s.OnDialog<MessageDialog>(d => { finished = true; d.Close(); });
            s.Main.GetProjectState().StartMenu.PerformClick();
            s.WaitFor(() => finished);
            // The run ends at its first completion: the completion starts the project over
            // (ApplyState, state 6), and stopping a crawler is not clean (see the report).
            s.Out("done", true);
            s.EndWhileRunning();
        }

        [Fact]
        public void ACompletedProjectIsMailedToTheLocalServer()
        {
            using (var home = new TempHome())
            using (var site = new LocalWebSite())
            using (var mail = new LocalMailServer())
            {
                ProgramResult run = ProgramRun.RunWith(home.Path, MailAtCompletion, site.Url + "|" + home.File("mailjob.wsp"));
                run.Clean();
                string message = mail.Message();
                Assert.True(message != null, "no mail arrived:\n" + run.Output + run.Errors);
                string[] lines = message.Split('\n');
                Assert.True(lines.Any(l => l.StartsWith("RCPT TO:") && l.Contains("<owner@example.test>")), message);
                // Without a sender the recipient is taken as the sender.
                Assert.True(lines.Any(l => l.StartsWith("MAIL FROM:") && l.Contains("<owner@example.test>")), message);
                Assert.True(lines.Any(l => l.StartsWith("Subject:") && l.Contains("mailjob.wsp")), message);
            }
        }

        private static void NotificationWindow(ProgramSession s)
        {
            s.OnDialog<SettingsForm2>(f =>
            {
                ProgramSession.Get<CheckBox>(f, "playSoundCheckBox").Checked = true;
                s.OnDialog<SettingsForm>(n =>
                {
                    ProgramSession.Get<CheckBox>(n, "m_chkEnableNotification").Checked = true;
                    ProgramSession.Get<TextBox>(n, "m_serverTextBox").Text = "127.0.0.1";
                    ProgramSession.Get<TextBox>(n, "m_portTextBox").Text = "2525";
                    ProgramSession.Get<TextBox>(n, "m_recipientsTextBox").Text = "owner@example.test";
                    ProgramSession.Get<Button>(n, "m_okBtn").PerformClick();
                });
                ProgramSession.Get<TabControl>(f, "tabControl1").SelectedIndex = 0;
                ProgramSession.Get<Button>(f, "settingsButton").PerformClick();
                ProgramSession.Get<Button>(f, "saveButton").PerformClick();
            });
            s.Main.GetProjectState().CopyMenu.PerformClick();
            GeneralOptions.NotificationSettings mail = s.Main.GetApplicationContext().generalOptions.autoNotificationSettings;
            // What ProjectMonitor.FinishProject reads before it mails.
            s.Out("notification", mail.Enabled + " " + mail.Options.UseProxy + " " + mail.Options.UserName + ":" + mail.Options.Limit + " " + mail.Options.Signature);
        }

        [Fact]
        public void TheNotificationWindowStoresWhatTheCompletionMailReads()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, NotificationWindow);
                run.Is("notification", "True True 127.0.0.1:2525 owner@example.test");
                run.Clean();
            }
        }

        private static void ViewMenu(ProgramSession s)
        {
            MainForm2 main = s.Main;
            MainMenuBar menu = main.GetProjectState();
            Func<string> panels = () => main.GetTaskQueue().Visible + " " + main.GetJobTree().Visible + " " + main.GetStatusStrip().Visible;
            menu.ToolbarVisibleMenu.PerformClick();
            menu.LinkTreeMenu.PerformClick();
            menu.StatusBarMenu.PerformClick();
            s.Out("hidden", panels());
            menu.GermanMenu.PerformClick();
            s.Out("all shown", panels());
            menu.EnglishMenu.PerformClick();
            s.Out("all hidden", panels() + " " + main.GetApplicationContext().viewOptions.statusBarVisible);
            menu.GermanMenu.PerformClick();
            menu.MinimizeToTrayMenu.PerformClick();
            s.Out("tray", main.Visible + " " + main.GetApplicationContext().viewOptions.minimizedToSystemTray);
        }

        [Fact]
        public void ViewMenuHidesAndShowsThePanelsAndKeepsTheWindowWithoutATray()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, ViewMenu);
                run.Is("hidden", "False False False");
                run.Is("all shown", "True True True");
                run.Is("all hidden", "False False False False");
                // Xvfb has no notification area: the window stays, the choice is kept.
                run.Is("tray", "True True");
                run.Clean();
            }
        }

        private static void HelpMenu(ProgramSession s)
        {
            MainMenuBar menu = s.Main.GetProjectState();
            int errors = 0;
            Application.ThreadException += (o, e) => errors++;
            menu.ProxyEnableMenu.PerformClick();
            menu.ProxyAuthMenu.PerformClick();
            menu.ProxyResetMenu.PerformClick();
            ProgramSession.Press(s.Main.GetTaskQueue(), s.Main.GetTaskQueue().ExitButton);
            s.Out("about", s.Opens(() => menu.ProxyTestMenu.PerformClick()));
            menu.ProxyHostMenu.PerformClick();
            Form popup = Application.OpenForms.OfType<ExtensionHelpers>().FirstOrDefault(f => f.Visible && !f.Modal);
            s.Out("popup", popup != null && ProgramSession.Texts(popup).Contains(MainForm2.AppVersion));
            popup?.Close();
            s.Out("errors", errors);
        }

        [Fact]
        public void HelpMenuOpensItsWindowsAndItsPagesFailQuietlyWithoutABrowser()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, HelpMenu);
                run.Is("about", nameof(SplashScreen));
                run.Is("popup", true);
                run.Is("errors", 0);
                run.Clean();
            }
        }

        private static void Register(ProgramSession s)
        {
            string said = null;
            s.OnDialog<InputDialog>(d =>
            {
                object controls = ProgramSession.Get<object>(d, "controls");
                ProgramSession.Get<TextBox>(controls, "passwordBox").Text = "AB12-CD34-EF56";
                ProgramSession.Get<TextBox>(d, "licenseText").Text = "Jo Tester";
                ProgramSession.Get<TextBox>(controls, "confirmBox").Text = "Test Org";
                s.OnDialog<MessageDialog>(m => { said = ProgramSession.Texts(m); m.Close(); });
                ProgramSession.Get<Button>(controls, "actionButton").PerformClick();
                ProgramSession.Get<Button>(d, "resetButton").PerformClick();
            });
            s.Main.GetProjectState().ExtraTwoMenu.PerformClick();
            s.Out("refused", said != null && said.Contains("Registration failed.") && said.Contains("refused"));
            s.Out("trial", s.Field<bool>("isBusy") + " " + s.Main.IsRegistryReady());
        }

        [Fact]
        public void ARegistrationIsRefusedAndTheProgramStaysInTrial()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, Register);
                run.Is("refused", true);
                run.Is("trial", "True True");
                run.Clean();
            }
        }

        private static void Stamp(ProgramSession s)
        {
            s.Out("stamp", typeof(MainForm2).GetMethod("GetDataFilePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null));
        }

        private static void Expired(ProgramSession s)
        {
            s.Out("expired", s.Field<int>("ConsentState") == 188);
        }

        [Theory]
        [InlineData(-31)]
        [InlineData(2)]
        public void TheTrialIsRefusedPastItsDaysAndWithTheClockSetBack(int days)
        {
            using (var home = new TempHome())
            {
                string stamp = ProgramRun.Run(home.Path, Stamp)["stamp"];
                // The stamp as SerializeTimestamp writes it, dated days from now.
                string text = new SymmetricCrypto(SymmetricCrypto.SymmetricCryptographyProviderEnum.Rijndael).Encrypt(DateTime.Now.AddDays(days).ToString(), ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 5, 4L, 296618152));
                using (var file = File.Create(stamp))
                    new BinaryFormatter().Serialize(file, text);
                byte[] written = File.ReadAllBytes(stamp);

                ProgramResult run = ProgramRun.Run(home.Path, Expired);
                run.Is("expired", true);
                Assert.Contains(MainForm2.BuildVersionTag(), run["early"]);
                // The refusal is made lasting: the stamp no longer holds a date.
                Assert.NotEqual(written, File.ReadAllBytes(stamp));
                Assert.ThrowsAny<Exception>(() => { using (var file = File.OpenRead(stamp)) new BinaryFormatter().Deserialize(file); });
            }
        }

        private static void ThreadError(ProgramSession s)
        {
            string shown = null;
            s.OnDialog<ErrorForm>(f => { shown = ProgramSession.Texts(f); f.Close(); });
            Application.OnThreadException(new InvalidOperationException("broken on the window's thread"));
            s.Out("error form", shown != null && shown.Contains("broken on the window's thread"));
        }

        [Fact]
        public void AnExceptionOnTheWindowThreadIsShownInTheErrorForm()
        {
            using (var home = new TempHome())
            {
                ProgramResult run = ProgramRun.Run(home.Path, ThreadError);
                run.Is("error form", true);
                run.Clean();
            }
        }

        private static void SaveProject(ProgramSession s)
        {
            string[] data = s.Data.Split('|');
            ProjectContext project = s.OpenProject(data[0]);
            project.saveFilePath = data[1];
            s.Out("saved", s.Main.GetProjectState().GetOptionsView().SaveActiveProject());
        }

        [ProgramText]
        private static void OpenedFromTheCommandLine(ProgramSession s)
        {
            ProjectContext project = s.Main.GetProjectContext();
            s.Out("opened", project == null ? "none" : project.saveFilePath + " " + project.mainJobAdapter.r() + " " + project.currentState);
            s.Out("page", s.Main.GetPageState().PrimaryValue);
        }

        [Fact]
        public void AProjectFileGivenOnTheCommandLineIsOpenedAtStart()
        {
            using (var home = new TempHome())
            {
                string path = home.File("command line.wsp");
                ProgramRun.RunWith(home.Path, SaveProject, "http://127.0.0.1:9/|" + path).Is("saved", true);
                ProgramResult run = ProgramRun.Run(home.Path, OpenedFromTheCommandLine, path);
                run.Is("opened", path + " 1 -1");
                run.Is("page", path);
                run.Clean();
            }
        }

        [Fact]
        public void TheRegistrationKeyJoinsSerialAndLicenseeCapitalised()
        {
            Assert.Equal("Ab12JohnSmith", InputDialog.b(" ab12 ", "john smith "));
            Assert.Equal("Ab12", InputDialog.b("ab12", ""));
            // A second space in a row is taken as the capitalised character and stays.
            Assert.Equal("AB c", InputDialog.b("a", "b  c"));
        }

        [Fact]
        public void ACommandLineWithoutTheArgumentMarkerIsTheProjectPathItself()
        {
            Assert.Null(ArgumentParser.FromCommandLine(null));
            ArgumentParser page = ArgumentParser.FromCommandLine("/tmp/my project.wsp");
            Assert.Equal("/tmp/my project.wsp", page.PrimaryValue);
            Assert.Null(page.SecondaryValue);
            Assert.Equal(ArgumentParser.ParseMode.Default, page.Mode);
        }
    }
}

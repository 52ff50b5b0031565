using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Utilities;
using Xunit;

namespace WebSpider.Tests
{
    // Tasks go to the task service stand-in's one folder (under HOME), so every test here uses
    // task names of its own and removes them again.
    public class SchedulerTests : IDisposable
    {
        private readonly List<string> names = new List<string>();

        public void Dispose()
        {
            foreach (string name in names)
                new IComponentSource().RootFolder.DeleteTask(name);
        }

        private string NewName()
        {
            string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
            names.Add(name);
            return name;
        }

        private string Register(EntityBase trigger, string arguments)
        {
            string name = NewName();
            ItemGroup definition = new ItemGroup();
            definition.S.v = new DateTime(2026, 1, 1);
            if (trigger != null)
                definition.u.Add(trigger);
            definition.Actions.Add(new ExecAction("WebSpider.exe", arguments, Path.GetTempPath()));
            new IComponentSource().RootFolder.RegisterTaskDefinition(name, definition, null, null, ProjectHandle.InteractiveToken);
            return name;
        }

        private static PageEntry Task(string name)
        {
            return (PageEntry)new IComponentSource().r(name);
        }

        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T inner in All<T>(child))
                    yield return inner;
            }
        }

        private static T One<T>(Control root) where T : Control
        {
            return All<T>(root).Single();
        }

        private static RadioButton Kind<T>(PreferencePanel schedule) where T : Control
        {
            return All<RadioButton>(schedule).Single(radio => radio.Tag is T);
        }

        private static string TriggersOf(string name)
        {
            return Regex.Match(Task(name).p.XmlText, "<Triggers.*</Triggers>").Value;
        }

        private static HostForm Open(AppSession session, PageEntry task)
        {
            HostForm wizard = new HostForm(session, task);
            wizard.Show();
            return wizard;
        }

        private static void Next(HostForm wizard)
        {
            ((Button)wizard.AcceptButton).PerformClick();
        }

        private static bool CanGoOn(HostForm wizard)
        {
            return ((Button)wizard.AcceptButton).Enabled;
        }

        private static void Click(ToolBarButton button)
        {
            typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button.Parent, new object[] { new ToolBarButtonClickEventArgs(button) });
        }

        [Fact]
        public void WizardRegistersANewTaskWithItsScheduleAndReopensItForEdit()
        {
            string name = NewName();
            DateTime start = new DateTime(2030, 5, 6, 7, 8, 9);
            using (AppSession session = new AppSession())
            {
                using (HostForm wizard = Open(session, null))
                {
                    One<TextBox>(One<FileSelectorControl>(wizard)).Text = Path.Combine(Path.GetTempPath(), "site");
                    Next(wizard);
                    SettingsPanel settings = One<SettingsPanel>(wizard);
                    settings.GetNameControl().Text = name;
                    All<TextBox>(settings).Single(box => box != settings.GetNameControl()).Text = "nightly copy";
                    Next(wizard);
                    PreferencePanel schedule = One<PreferencePanel>(wizard);
                    Kind<DateInputControl>(schedule).Checked = true;
                    DateInputControl daily = One<DateInputControl>(schedule);
                    daily.ValueTextBox.Text = "2";
                    daily.InnerPanel.datePicker.Value = start.Date;
                    daily.InnerPanel.timePicker.Value = start;
                    Next(wizard);
                }

                PageEntry task = Task(name);
                Bootstrap trigger = Assert.IsType<Bootstrap>(Assert.Single(task.p.u));
                Assert.Equal(2, trigger.Interval);
                Assert.Equal(start, trigger.LastUpdated);
                Assert.Equal("nightly copy", task.p.S.X);
                Assert.Equal("/P \"site\" /TN \"" + name + "\" /A", WizardDialog.j(task.p));

                using (HostForm wizard = Open(session, task))
                {
                    Assert.Empty(All<FileSelectorControl>(wizard));
                    SettingsPanel settings = One<SettingsPanel>(wizard);
                    Assert.Equal(name, settings.GetNameControl().Text);
                    Assert.Equal("nightly copy", All<TextBox>(settings).Single(box => box != settings.GetNameControl()).Text);
                    Next(wizard);
                    PreferencePanel schedule = One<PreferencePanel>(wizard);
                    Assert.True(Kind<DateInputControl>(schedule).Checked);
                    DateInputControl daily = One<DateInputControl>(schedule);
                    Assert.Equal("2", daily.ValueTextBox.Text);
                    Assert.Equal(start, daily.GetDate());
                }
            }
        }

        [Fact]
        public void TaskSetToRunAfterAnotherNamesItInItsCommandLineAndDropsItsTimeTrigger()
        {
            string first = Register(new Bootstrap(1), "/P \"site\" /TN \"first\" /A");
            string second = Register(new Bootstrap(1), "/P \"site\" /TN \"second\" /A");
            using (AppSession session = new AppSession())
            using (HostForm wizard = Open(session, Task(second)))
            {
                Next(wizard);
                PreferencePanel schedule = One<PreferencePanel>(wizard);
                Kind<TaskPicker>(schedule).Checked = true;
                ComboBox tasks = One<ComboBox>(One<TaskPicker>(schedule));
                Assert.Contains(first, tasks.Items.Cast<object>());
                Assert.DoesNotContain(second, tasks.Items.Cast<object>());
                tasks.SelectedItem = first;
                Next(wizard);
            }

            Assert.Empty(Task(second).p.u);
            Assert.Equal("/P \"site\" /TN \"second\" /A /EA \"" + first + "\"", WizardDialog.j(Task(second).p));
        }

        [Fact]
        public void TaskListAndToolbarFollowTheSelectedTaskAndItsState()
        {
            string name = Register(new Bootstrap(1), "/P \"site\" /A");
            using (AppSession session = new AppSession())
            {
                session.Show();
                ToolBar.ToolBarButtonCollection buttons = One<MainToolbar>(session).Buttons;
                ToolBarButton edit = buttons[1], delete = buttons[2], run = buttons[3], disable = buttons[5], enable = buttons[6];
                Func<ListViewItem> item = () => session.e.Items.Cast<ListViewItem>().Single(entry => entry.Text == name);
                Assert.False(edit.Enabled || delete.Enabled || run.Enabled || disable.Enabled || enable.Enabled);

                item().Selected = true;
                Assert.True(edit.Enabled && delete.Enabled && run.Enabled && disable.Enabled);
                Assert.False(enable.Enabled);

                Click(disable);
                Assert.False(Task(name).B);
                item().Selected = true;
                Assert.False(disable.Enabled);
                Assert.True(enable.Enabled);

                Click(enable);
                Assert.True(Task(name).B);
                item().Selected = true;
                Click(delete);
                Assert.DoesNotContain(name, session.e.Items.Cast<ListViewItem>().Select(entry => entry.Text));
                Assert.Null(new IComponentSource().r(name));
            }
        }

        [Fact]
        public void ScheduleCanBeFinishedOnlyOnceTheChosenKindIsComplete()
        {
            string other = Register(null, "/P \"site\" /A");
            using (AppSession session = new AppSession())
            using (HostForm wizard = Open(session, null))
            {
                One<TextBox>(One<FileSelectorControl>(wizard)).Text = "site";
                Next(wizard);
                Next(wizard);
                PreferencePanel schedule = One<PreferencePanel>(wizard);
                Assert.False(CanGoOn(wizard));

                Kind<OptionsPanel2>(schedule).Checked = true;
                Assert.False(CanGoOn(wizard));
                All<CheckBox>(One<OptionsPanel2>(schedule)).First().Checked = true;
                Assert.True(CanGoOn(wizard));

                Kind<TaskPicker>(schedule).Checked = true;
                Assert.False(CanGoOn(wizard));
                One<ComboBox>(One<TaskPicker>(schedule)).SelectedItem = other;
                Assert.True(CanGoOn(wizard));
            }
        }

        public static IEnumerable<object[]> Schedules()
        {
            DateTime start = new DateTime(2031, 2, 3, 4, 5, 6);
            ArchiveEntity weekly = new ArchiveEntity();
            weekly.Limit = 3;
            weekly.Flags = JobFlags.Tuesday | JobFlags.Thursday;
            CollectionCloner monthly = new CollectionCloner();
            monthly.Indexes = new int[] { 1, 15 };
            monthly.IncludeLast = true;
            monthly.Mode = DisplayMode.January | DisplayMode.June;
            ProxyEntity monthlyByWeekday = new ProxyEntity();
            monthlyByWeekday.Flags = JobFlags.Monday;
            monthlyByWeekday.MaskFlags = (StatusLabelHolder)2;
            monthlyByWeekday.Mode = DisplayMode.March;
            string[] kinds = { "daily", "weekly", "monthly", "monthly by weekday", "once" };
            EntityBase[] triggers = { new Bootstrap(4), weekly, monthly, monthlyByWeekday, new TimeoutSettings() };
            for (int i = 0; i < kinds.Length; i++)
            {
                triggers[i].LastUpdated = start;
                yield return new object[] { kinds[i], triggers[i] };
            }
        }

        // The schedule page loads the stored trigger into its panel and writes the panel back on
        // Finish: an unchanged task must come back unchanged, whatever its kind.
        [Theory]
        [MemberData(nameof(Schedules))]
        public void EachScheduleKindComesBackUnchangedThroughTheEditWizard(string kind, EntityBase trigger)
        {
            string name = Register(trigger, "/P \"site\" /A");
            string stored = TriggersOf(name);
            using (AppSession session = new AppSession())
            using (HostForm wizard = Open(session, Task(name)))
            {
                Next(wizard);
                Assert.True(CanGoOn(wizard), kind);
                Next(wizard);
            }

            Assert.Equal(stored, TriggersOf(name));
        }

        [Fact]
        public void RenamingATaskInTheWizardMovesItsRegistration()
        {
            Bootstrap daily = new Bootstrap(5);
            daily.LastUpdated = new DateTime(2030, 1, 2, 3, 4, 5);
            string name = Register(daily, "/P \"site\" /A");
            string stored = TriggersOf(name);
            string renamed = NewName();
            using (AppSession session = new AppSession())
            using (HostForm wizard = Open(session, Task(name)))
            {
                One<SettingsPanel>(wizard).GetNameControl().Text = renamed;
                Next(wizard);
                Next(wizard);
            }

            Assert.Null(new IComponentSource().r(name));
            Assert.Equal(stored, TriggersOf(renamed));
        }

        [Fact]
        public void TaskDefinitionReadsBackEveryPartItWrote()
        {
            ItemGroup definition = new ItemGroup();
            definition.S.v = new DateTime(2026, 7, 8, 9, 10, 11);
            definition.S.X = "copy <site> & more";
            definition.q.f = ProjectHandle.InteractiveTokenOrPassword;
            CollectionCloner monthly = new CollectionCloner();
            monthly.Indexes = new int[] { 2, 31 };
            monthly.Mode = DisplayMode.A;
            monthly.LastUpdated = new DateTime(2026, 2, 1, 6, 0, 0);
            ProxyEntity byWeekday = new ProxyEntity();
            byWeekday.Flags = JobFlags.Sunday | JobFlags.Saturday;
            byWeekday.MaskFlags = (StatusLabelHolder)16;
            byWeekday.Mode = DisplayMode.December;
            TimeoutSettings once = new TimeoutSettings(new DateTime(2027, 3, 4, 5, 6, 7));
            once.Active = false;
            once.ExpiresAt = new DateTime(2027, 4, 1);
            definition.u.Add(monthly);
            definition.u.Add(byWeekday);
            definition.u.Add(once);
            definition.Actions.Add(new ExecAction("/opt/spider/WebSpider.exe", "/P \"a b\" /A", "/opt/spider"));

            ItemGroup back = new ItemGroup();
            back.XmlText = definition.XmlText;

            Assert.Equal(definition.S.v, back.S.v);
            Assert.Equal("copy <site> & more", back.S.X);
            Assert.Equal(ProjectHandle.InteractiveTokenOrPassword, back.q.f);
            Assert.Equal(new[] { typeof(CollectionCloner), typeof(ProxyEntity), typeof(TimeoutSettings) }, back.u.Select(trigger => trigger.GetType()));
            CollectionCloner monthlyBack = (CollectionCloner)back.u[0];
            Assert.Equal(new[] { 2, 31 }, monthlyBack.Indexes);
            Assert.False(monthlyBack.IncludeLast);
            Assert.Equal(DisplayMode.A, monthlyBack.Mode);
            Assert.Equal(monthly.LastUpdated, monthlyBack.LastUpdated);
            ProxyEntity byWeekdayBack = (ProxyEntity)back.u[1];
            Assert.Equal(JobFlags.Sunday | JobFlags.Saturday, byWeekdayBack.Flags);
            Assert.Equal((StatusLabelHolder)16, byWeekdayBack.MaskFlags);
            Assert.Equal(DisplayMode.December, byWeekdayBack.Mode);
            TimeoutSettings onceBack = (TimeoutSettings)back.u[2];
            Assert.Equal(once.LastUpdated, onceBack.LastUpdated);
            Assert.Equal(once.ExpiresAt, onceBack.ExpiresAt);
            Assert.False(onceBack.Active);
            ExecAction action = Assert.IsType<ExecAction>(Assert.Single(back.Actions));
            Assert.Equal("/opt/spider/WebSpider.exe", action.Command);
            Assert.Equal("/P \"a b\" /A", WizardDialog.j(back));
            Assert.Equal("/opt/spider", action.WorkingDirectory);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Utilities;
using Velrinia.WebSpider;
using Xunit;

namespace WebSpider.Tests
{
    [CollectionDefinition(Name, DisableParallelization = true)]
    public sealed class SettingsWindows
    {
        public const string Name = "SettingsWindows";
    }

    /// <summary>
    /// The rules of the project settings windows: the filter window, the size range of a file
    /// type, the URL series and the link tag editing. The windows are shown on the test's thread
    /// and their buttons clicked; the messages they show are answered there (they run alone: one
    /// thread showing windows at a time).
    /// </summary>
    [Collection(SettingsWindows.Name)]
    public class SettingsRuleTests
    {
        private static T Field<T>(object target, string name) => ProgramSession.Get<T>(target, name);

        /// <summary>
        /// Runs step; each modal window it shows on this thread is handed to answer (which must
        /// close it) and listed in the result, type name first.
        /// </summary>
        private static List<string> Answering(Action step, Action<Form> answer)
        {
            var seen = new List<string>();
            var answered = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                        if (form.Visible && form.Modal && !form.InvokeRequired && answered.Add(form))
                        {
                            seen.Add(form.GetType().Name + " " + (form is MessageDialog m ? m.TitleLabel.Text : form.GetType().Name == "MessageBoxForm" ? ProgramSession.MessageText(form) : form.Text));
                            answer(form);
                        }
                };
                timer.Start();
                step();
            }
            return seen;
        }

        [Fact]
        public void FilterWindowCleansPlainListsChecksPatternsAndStoresOnlyCheckedGroups()
        {
            var project = new ProjectContext();
            foreach (int mode in new[] { ConstraintsDialog.ModeNew, ConstraintsDialog.ModeEdit })
            {
                using (var dialog = new ConstraintsDialog(mode, ref project))
                {
                    dialog.Show();
                    LoginForm.SettingsTabs tabs = Field<LoginForm.SettingsTabs>(dialog, "tabs");
                    Field<CheckBox>(dialog, "urlExcludeCheckBox").Checked = true;
                    tabs.logPathBox.Text = "  Private\r\nARCHIVE  ";
                    tabs.logLevelBox.Text = "*/Old/*";
                    tabs.logFormatBox.Text = "^http://[a-z]+/x$\r\n([bad";
                    tabs.pluginPathBox.Text = "Keep";

                    // A bad regular expression: the message lists it; Yes keeps the window open
                    // with nothing stored, the other answer stores the list without it.
                    Button ok = (Button)dialog.AcceptButton;
                    List<string> asked = Answering(ok.PerformClick, f => f.DialogResult = DialogResult.Yes);
                    Assert.Single(asked);
                    Assert.StartsWith("MessageDialog", asked[0]);
                    Assert.Equal(DialogResult.None, dialog.DialogResult);
                    ConstraintBase stored = mode == ConstraintsDialog.ModeNew ? (ConstraintBase)project.parsingConstrains : project.downloadConstrains;
                    Assert.False(stored.IsUrlExclusionEnabled());

                    Assert.Single(Answering(ok.PerformClick, f => f.DialogResult = DialogResult.Cancel));
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    Assert.Equal(new[] { "private", "archive" }, stored.GetUrlExclusion(NetworkUtilities.AccessMode.Read));
                    Assert.Equal(new[] { "*/Old/*" }, stored.GetUrlExclusion(NetworkUtilities.AccessMode.Write));
                    Assert.Equal(new[] { "^http://[a-z]+/x$" }, stored.GetUrlExclusion(NetworkUtilities.AccessMode.ReadWrite));
                    Assert.True(stored.IsUrlExclusionEnabled());
                    // The inclusion list is kept, but its group was not checked.
                    Assert.Equal(new[] { "keep" }, stored.GetUrlInclusion(NetworkUtilities.AccessMode.Read));
                    Assert.False(stored.IsUrlInclusionEnabled());
                }
            }
        }

        [Fact]
        public void SizeRangeIsAcceptedOnlyAsNumbersInOrderComparedInBytes()
        {
            string[] units = SizeRangeDialog.UnitNames;
            foreach (var (from, fromUnit, to, toUnit, accepted) in new[]
            {
                ("10", 1, "5", 1, false),      // lower above upper
                ("ten", 1, "20", 1, false),    // not a number
                ("2", 2, "1500", 1, false),    // 2 MB above 1500 KB: compared in bytes
                ("1500", 1, "2", 2, true),
            })
            {
                using (var dialog = new SizeRangeDialog())
                {
                    dialog.Show();
                    dialog.SetWidthText("archives");
                    dialog.SetHeightText("zip");
                    ControlFinder.SizeRangeNamespaceHelper.SizeRangeModel fields = Field<ControlFinder.SizeRangeNamespaceHelper.SizeRangeModel>(dialog, "sizeFields");
                    fields.FromTextBox.Text = from;
                    Field<ComboBox>(dialog, "fromUnitComboBox").SelectedIndex = fromUnit;
                    fields.ToTextBox.Text = to;
                    fields.ToUnitComboBox.SelectedIndex = toUnit;
                    List<string> messages = Answering(((Button)dialog.AcceptButton).PerformClick, f => f.Close());
                    Assert.Equal(accepted ? 0 : 1, messages.Count);
                    Assert.Equal(accepted, dialog.DialogResult == DialogResult.OK);
                    if (accepted)
                    {
                        var range = (SizeRange)dialog.GetSizeRange();
                        Assert.Equal(new[] { 1500.0, 1, 2.0, 2 }, new object[] { range.from, range.unitFrom, range.to, range.unitTo }.Select(Convert.ToDouble));
                    }
                }
            }

            // The list shows a bound as "number unit"; it is read back at the last space, an
            // unknown unit giving the index past the names, no bound giving -1.
            SizeRange parsed = SizeRangeDialog.ParseSizeRange("1.5 " + units[2], "300 nounit");
            Assert.Equal(1.5, parsed.from);
            Assert.Equal(2, parsed.unitFrom);
            Assert.Equal(300, parsed.to);
            Assert.Equal(units.Length, parsed.unitTo);
            Assert.Equal(-1, SizeRangeDialog.ParseSizeRange(null, null).from);
        }

        [Fact]
        public void UrlSeriesFillsTheMarkerWithPaddedNumbersOrLetters()
        {
            Assert.Equal(new[] { "http://h/p08.html", "http://h/p09.html", "http://h/p10.html" },
                DelimiterSettingsDialog.SplitQuoted("http://h/p*.html", '*', true, 8, 10, 2, 'a', 'a', false));
            // A reversed range is built ascending and then reversed; zero gets all its zeros.
            Assert.Equal(new[] { "x2", "x1", "x0" }, DelimiterSettingsDialog.SplitQuoted("x*", '*', true, 2, 0, 1, 'a', 'a', false));
            Assert.Equal(new[] { "x000", "x001" }, DelimiterSettingsDialog.SplitQuoted("x*", '*', true, 0, 1, 3, 'a', 'a', false));
            Assert.Equal(new[] { "d/c", "d/b", "d/a" }, DelimiterSettingsDialog.SplitQuoted("d/*", '*', false, 0, 0, 0, 'c', 'a', false));
            // The preview keeps the first two and the last two of a long range.
            Assert.Equal(new[] { "1", "2", "99", "100" }, DelimiterSettingsDialog.SplitQuoted("*", '*', true, 1, 100, 0, 'a', 'a', true));
            Assert.Null(DelimiterSettingsDialog.SplitQuoted("no marker", '*', true, 1, 2, 0, 'a', 'a', false));

            // The window takes only an address with the marker; its range then fills the list.
            foreach (var (text, accepted) in new[] { ("http://127.0.0.1/page.html", false), ("not an address *", false), ("http://127.0.0.1/p*.html", true) })
            {
                using (var dialog = new DelimiterSettingsDialog())
                {
                    dialog.Show();
                    PreferencePage.ControlGroup parts = Field<PreferencePage.ControlGroup>(dialog, "parts");
                    parts.pathTextBox.Text = text;
                    parts.optionButton.Checked = true;
                    Field<NumericUpDown>(dialog, "fromValue").Value = 1;
                    Field<NumericUpDown>(dialog, "toValue").Value = 2;
                    parts.valueSpinner.Value = 1;
                    List<string> messages = Answering(((Button)dialog.AcceptButton).PerformClick, f => f.Close());
                    Assert.Equal(accepted ? 0 : 1, messages.Count);
                    Assert.Equal(accepted, dialog.DialogResult == DialogResult.OK);
                    if (accepted)
                        Assert.Equal(new[] { "http://127.0.0.1/p1.html", "http://127.0.0.1/p2.html" }, dialog.ParseInput());
                }
            }
        }

        [Fact]
        public void LinkTagsAreAddedEditedRemovedAndRestoredOnCancel()
        {
            var tags = new LinkTagCollection();
            tags.AddTag(new LinkTag("a", "href", null, true));
            using (var view = new LinkTagView(tags))
            using (var host = new Form())
            {
                host.Controls.Add(view);
                host.Show();
                ListView list = Field<ListView>(view, "tagList");

                // Add: the edit window builds the tag from its fields and the list shows it.
                Answering(Field<Button>(view, "addButton").PerformClick, f =>
                {
                    BrowserHost.ControlsLayout fields = Field<BrowserHost.ControlsLayout>(f, "layout");
                    fields.TitleBox.Text = "frame";
                    fields.AddressBox.Text = "src";
                    Field<TextBox>(f, "baseAttributeBox").Text = "base";
                    fields.HistoryBox.SelectedIndex = 1;
                    ((Button)f.AcceptButton).PerformClick();
                });
                LinkTag frame = tags.GetTags("frame").Single();
                Assert.Equal(new[] { "src", "base" }, new[] { frame.uriAttName, frame.baseAttName });
                Assert.Contains(list.Items.Cast<ListViewItem>(), i => i.Tag == frame);

                // Edit under another name: the tag moves to its new name.
                list.Items.Cast<ListViewItem>().First(i => i.Tag == frame).Selected = true;
                Answering(Field<Button>(view, "editButton").PerformClick, f =>
                {
                    Field<BrowserHost.ControlsLayout>(f, "layout").TitleBox.Text = "iframe";
                    ((Button)f.AcceptButton).PerformClick();
                });
                Assert.Null(tags.GetTags("frame"));
                Assert.Equal("src", tags.GetTags("iframe").Single().uriAttName);

                // Remove the selected one; Cancel of the options window puts back what the list
                // held when it was opened.
                list.Items.Cast<ListViewItem>().First(i => ((LinkTag)i.Tag).name == "a").Selected = true;
                Field<Button>(view, "removeButton").PerformClick();
                Assert.Null(tags.GetTags("a"));
                view.OnCancel();
                Assert.Equal("href", tags.GetTags("a").Single().uriAttName);
                Assert.Null(tags.GetTags("iframe"));
            }
        }
    }
}

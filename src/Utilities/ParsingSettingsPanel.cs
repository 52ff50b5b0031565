/*
 * A settings panel that shows a project's parsing constraints and writes them back. RefreshView
 * copies the crawl depth and main-server flag from _ProjectContext.parsingConstrains into the two
 * combo boxes, runs ApplyConstraints, and then marks the three buttons. TryLoadConstraints reads
 * the combo boxes back into the same object. Each button opens a ConstraintsDialog on the shared
 * project, passed by ref, and then re-marks the buttons. The explicit IConfigView members only
 * forward to the public methods.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Velrinia.WebSpider;


namespace Utilities
{
    public partial class ParsingSettingsPanel : UserControl, IConfigView
    {
        /// <summary>
        /// These four strings are set once by the static constructor. PopMessageForFileTypeError is
        /// built from the three help paths, and ApplyConstraints passes that message and the paths
        /// to the same prompt.
        /// </summary>
        private static readonly string HelpPath1;
        private static readonly string HelpPath2;
        private static readonly string HelpPathA;
        private static readonly string PopMessageForFileTypeError;
        static ParsingSettingsPanel()
        {
            // Bootstrap.Q runs before any of the strings are decoded.
            Bootstrap.Q();
            HelpPath1 = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336375879, 3L);
            HelpPath2 = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336375968, 0L);
            HelpPathA = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336375993, 6L);
            PopMessageForFileTypeError = PreferencePage.JoinLines(new string[] { ExtensionHelpers.MenuHeaderSource(387212411, 30, 4), HelpPath1, ExtensionHelpers.MenuHeaderSource(387212476, 25, 3), HelpPath2, ExtensionHelpers.MenuHeaderSource(387213081, 19, 0), HelpPathA }, 882, '̡');
        }
        private ProjectSettingsForm _dialogHelper;
        private ProjectContext _ProjectContext;
        /// <summary>
        /// Both references are stored before InitializeComponent runs. The theme is applied
        /// afterwards because the Controls collection is only filled by InitializeComponent.
        /// </summary>
        public ParsingSettingsPanel( ProjectSettingsForm dialogHelper, ProjectContext project )
        {
            _dialogHelper = dialogHelper;
            _ProjectContext = project as ProjectContext;
            InitializeComponent();
            ControlStyler2.ApplyThemeToCollection(this.Controls);
        }

        /// <summary>
        /// Disposes the whole control, and with it the designer's components container. The panel
        /// is not usable after this call.
        /// </summary>
        public void ReleaseResources()
        {
            Dispose(true);
        }
        public string GetTitle()
        {
            return ExecAction.MenuLabelSource(9, null, 531700813, 3);
        }
        public string GetHelpText()
        {
            return ConfigHolder.TypeLookup.h(7, typeof(ParsingCoordinator.ParserState), null, 2095209433);
        }
        public bool IsConfigValid()
        {
            return TryLoadConstraints();
        }
        /// <summary>
        /// The return value is true on every path that completes, so IsConfigValid never reports a
        /// failure on its own.
        /// </summary>
        public bool TryLoadConstraints()
        {
            try
            {	//設置抓取深度
                // Any exception while parsing stores -1. RefreshView maps -1 back to SelectedIndex
                // 0, which is the "UnLimit" entry in the designer's list.
                _ProjectContext.parsingConstrains.depth = StringCodec.ParseShort(depthTextBox.Text, 'Ǿ', 493);
            }
            catch
            {
                _ProjectContext.parsingConstrains.depth = -1;
            }

            // The flag is true only when the selected text matches the decoded string. Any other
            // text, including an empty one, stores false.
            if (OptionsPanel.MatchesText(mainServerOnly.Text, ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371178, 5L), 54, 0))
            {	//設置是否抓取遠程主機就好
                _ProjectContext.parsingConstrains.isMainServerOnly = true;
            }
            else
            {
                _ProjectContext.parsingConstrains.isMainServerOnly = false;
            }
            return true;
        }

        public System.Windows.Forms.Control GetModeSelector()
        {
            return depthTextBox;
        }

        public void SaveProject()
        {
            _ProjectContext.GetParsingConstraints().Y();
        }

        /// <summary>
        /// Every interface member below calls its public counterpart. Both ye and yh end in
        /// TryLoadConstraints, and yw calls RefreshView.
        /// </summary>
        void IConfigView.yo()
        {
            ReleaseResources();
        }

        System.Windows.Forms.Control IConfigView.yn()
        {
            return GetModeSelector();
        }

        string IConfigView.yx()
        {
            return GetTitle();
        }

        string IConfigView.yy()
        {
            return GetHelpText();
        }

        void IConfigView.yw()
        {
            RefreshView();
        }

        bool IConfigView.ye()
        {
            return IsConfigValid();
        }

        bool IConfigView.yh()
        {
            return TryLoadConstraints();
        }



        /// <summary>
        /// hightlight control
        /// </summary>
        /// <param name="cnt"></param>
        /// <param name="highLight"></param>
        public static void ApplyLabelState(System.Windows.Forms.Control cnt, bool highLight)
        {
            // The text is first stripped using the '*' and ' ' characters passed to the helper.
            // Only when highLight is true is a suffix appended and the control's tab page
            // selected.
            cnt.Text = StringDecoder.HelperException.TrimText(cnt.Text, new char[] { '*', ' ' }, 776, '̂');
            if (highLight)
            {
                cnt.Text = cnt.Text + CollectionCloner.MenuLabelLookup(0, 22, 425935317, null);
                ControlHelpers6.SelectTabPage(cnt);
            }
            cnt.Refresh();
        }
        protected void ApplyConstraints()
        {
            // There are two early exits: projects for which IsDownloadFilesAtKnownAddresses is
            // true, and a form opened in Custom mode. In either case the constraints are left
            // unchanged and no prompt is shown.
            if (_ProjectContext.IsDownloadFilesAtKnownAddresses())
            {
                return;
            }
            if (_dialogHelper.mode == ProjectSettingsForm.OpenMode.Custom)
            {
                return;
            }
            object filesTypeDisallowedA = _ProjectContext.mainJobAdapter.H();
            string typeMarker = CollectionCloner.MenuLabelLookup(5, 5, 425935339, null);
            bool hasMarkedType = false;
            // This first pass only checks whether any filter contains typeMarker. If none does,
            // the method returns without prompting.
            foreach (string typeFilter in (string[])filesTypeDisallowedA)
            {
                if (ControlUtilities.IndexOfText(typeFilter, typeMarker, 396, 'ǽ') != -1)
                {
                    hasMarkedType = true;
                }
            }
            if (!hasMarkedType)
            {
                return;
            }
            DialogResult answer = MessageDialog.ShowPromptDialog(this, null, ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 2, 15L, 296616175), PopMessageForFileTypeError, null,
                HelpPath1, HelpPath2, false, HelpPathA);
            List<string> constrains = new List<string>();
            List<string> FOT2 = new List<string>();
            // These three S calls run before the Cancel check, so they take effect whatever the
            // user answers.
            _ProjectContext.parsingConstrains.S(NetworkUtilities.AccessMode.Read, null);
            _ProjectContext.parsingConstrains.S(NetworkUtilities.AccessMode.Write, null);
            _ProjectContext.parsingConstrains.S(false);
            if (answer == DialogResult.Cancel)
            {
                return;
            }
            foreach (string typefilterA in (filesTypeDisallowedA as string[]))
            {
                // A filter takes this branch only when the marker starts within its first ten
                // characters. For example, index 9 qualifies and index 10 does not.
                int markerIndex = ControlUtilities.IndexOfText(typefilterA, typeMarker, 757, 'ʄ');
                if (markerIndex != -1 && markerIndex < 10)
                {
                    int typeFilter11_exist = ControlUtilities.IndexOfText(typefilterA, ExtensionHelpers.MenuHeaderSource(387212388, 20, 5), 978, 'Σ');
                    if (typeFilter11_exist == -1)
                    {
                        typeFilter11_exist = ControlUtilities.IndexOfText(typefilterA, ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 3, 9L, 296616230), 373, 'Ą');
                    }
                    // A filter with an early marker but neither substring is dropped. It is added
                    // to neither list.
                    if (typeFilter11_exist == -1)
                    {
                        continue;
                    }
                    // On Yes, the filter's slice from the found position goes into FOT2 through
                    // ConcatOrReplace and skips the constrains list. On No, the same filter falls
                    // through and is added to constrains.
                    if (answer == DialogResult.Yes)
                    {
                        FOT2.Add(PageResults.FilteredEnumerator.ConcatOrReplace(typeMarker, StringCodec.FormatMessage(1, 'ä', 1527785517), SessionSettings.SliceText(typefilterA, typeFilter11_exist, 0, 15), 35, 64));
                        continue;
                    }
                }
                int typeFilter21 = ControlUtilities.IndexOfText(typefilterA, ConfigHolder.TypeLookup.h(6, typeof(ByteTables), null, 2095203570), 253, '\u008C');
                // If the ByteTables-derived substring is found, the slice from that position is
                // stored. Otherwise the whole filter is stored.
                constrains.Add(typeFilter21 != -1 ? SessionSettings.SliceText(typefilterA, typeFilter21, 866, 877) : typefilterA);
            }
            // These two fixed entries are always appended after the loop, even when no filter was
            // added.
            constrains.Add(ControlHelpers2.ResourceDecoder.DecodeString(1, 1336375876, 8L));
            constrains.Add(StringCodec.FormatMessage(0, 'x', 1527783686));
            // The rebuilt arrays are handed over in the same Read, Write order used for the reset
            // above, followed by S(true).
            _ProjectContext.parsingConstrains.S(NetworkUtilities.AccessMode.Read, constrains.ToArray());
            _ProjectContext.parsingConstrains.S(NetworkUtilities.AccessMode.Write, FOT2.ToArray());
            _ProjectContext.parsingConstrains.S(true);
        }
        public void RefreshView()
        {
            // A stored depth of -1 selects the first list item rather than writing "-1" into the
            // box.
            if (_ProjectContext.parsingConstrains.depth != -1)
            {
                depthTextBox.Text = _ProjectContext.parsingConstrains.depth.ToString();
            }
            else
            {
                depthTextBox.SelectedIndex = 0;
            }
            if (_ProjectContext.parsingConstrains.isMainServerOnly)
            {
                mainServerOnly.Text = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336371181, 7L);
            }
            else
            {
                mainServerOnly.Text = ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371191, 14L);
            }
            // ApplyConstraints runs after the combo boxes are filled, and RefreshButtons runs
            // last, so the marks reflect any change ApplyConstraints made.
            this.ApplyConstraints();
            RefreshButtons();
        }
        public void RefreshButtons()
        {
            // Each button is highlighted when either of the two m checks for its pair of error
            // levels returns false.
            ApplyLabelState(descriptionFilterButton, !_ProjectContext.parsingConstrains.m(NetworkUtilities.ErrorLevel.None) || !_ProjectContext.parsingConstrains.m(NetworkUtilities.ErrorLevel.Low));
            ApplyLabelState(deleteFileAction, !_ProjectContext.parsingConstrains.m(NetworkUtilities.ErrorLevel.Medium) || !_ProjectContext.parsingConstrains.m(NetworkUtilities.ErrorLevel.High));
            ApplyLabelState(browseFolderButton, !_ProjectContext.parsingConstrains.m(NetworkUtilities.ErrorLevel.Critical) || !_ProjectContext.parsingConstrains.m(NetworkUtilities.ErrorLevel.Fatal));
        }
        private void descriptionFilterButton_Click(Object sender, System.EventArgs e)
        {
            // The dialog edits _ProjectContext by ref. Afterwards only the buttons are refreshed,
            // so the depth and server combo boxes are not reloaded.
            new ConstraintsDialog(ConstraintsDialog.ModeNew, ref _ProjectContext).ShowDialog(this);
            this.RefreshButtons();
        }

        /// <summary>
        /// When isOpenAuto is true the dialog opens with the type box focused; otherwise the
        /// exclude box is focused. The project is passed on by ref.
        /// </summary>
        internal static void ShowConstraintsDialog(IWin32Window parent, ref ProjectContext _ProjectContext, bool isOpenAuto)
        {
            Form pd = new ConstraintsDialog(ConstraintsDialog.ModeNew, ref _ProjectContext);
            if (isOpenAuto)
            {
                ((ConstraintsDialog)pd).FocusTypeBox();
            }
            else
            {
                ((ConstraintsDialog)pd).FocusExcludeBox();
            }

            pd.ShowDialog(parent);
        }

        private void deleteOldProjectButton_Click(Object sender, System.EventArgs e)
        {
            // Passing false opens the dialog with the exclude box focused.
            ShowConstraintsDialog(this, ref _ProjectContext, false);
            this.RefreshButtons();
        }

        private void doOpenProjectDirectoryDialog(Object sender, System.EventArgs e)
        {
            ConstraintsDialog dialog = new ConstraintsDialog(ConstraintsDialog.ModeNew, ref _ProjectContext);
            // The same dialog is used as for the other two buttons, but here the depth box gets
            // focus before the dialog is shown.
            dialog.FocusDepthBox();
            dialog.ShowDialog(this);
            this.RefreshButtons();
        }
    }
}

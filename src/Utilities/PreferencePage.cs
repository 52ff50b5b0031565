/*
 * Hosts a two-tab preferences editor for a ParsingPreference inside a dialog through the
 * IDialogHost members. The constructor stores the preference in the shared control set before
 * building the controls. LoadPage then fills the text box and adds a link tag view to the second
 * tab. On confirm, the main tab text is validated and applied first and the link tag view second,
 * while cancel is passed on to that view.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
    public class PreferencePage : UserControl, ChoiceDialog.IDialogHost
    {
        private TabControl tabControl;
        private TabPage linkTagsPage;
        private Label descriptionLabel;

        #region Members

        public enum DisplayMode : byte
        {
            Default = 0,
            Compact = 1,
            Expanded = 2
        }

        /// <summary>
        /// Auto layout lets the runtime order these fields as it likes, so the struct has no fixed
        /// memory layout for native code.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        internal struct ControlGroup
        {

            internal Label captionLabel;
            internal NumericUpDown valueSpinner;
            internal Label unitLabel;

            internal RadioButton optionButton;
            internal Label hintLabel;

            internal Label detailLabel;
            internal TextBox pathTextBox;

            internal Label titleLabel;
            internal TextBox nameTextBox;

            internal Button browseButton;
        }

        /// <summary>
        /// Holds the preference, the link tag view and the main tab's controls;
        /// InitializeComponent, LoadPage and the dialog methods all read from it, so it is created
        /// together with the object.
        /// </summary>
        private RsaSignedRecord.ControlSet controls = new RsaSignedRecord.ControlSet();

        #endregion

        #region Constructor

        /// <summary>
        /// The preference must be stored before LoadPage runs, because LoadPage reads it both for
        /// the text box and for the link tag view.
        /// </summary>
        public PreferencePage(ParsingPreference preference, PreferencePage.DisplayMode display)
        {

            controls.Preference = preference;

            InitializeComponent();

           

            LoadPage(display);

        }

        /// <summary>
        /// Runs Bootstrap.Q once, before any instance or static member of this type is first used.
        /// </summary>
        static PreferencePage()
        {
            Bootstrap.Q();
        }

        void LoadPage(PreferencePage.DisplayMode display)
        {

            Text = GetTitle();
            controls.UrlTextBox.Text = ConfigPanel.FormatPageInfo(controls.Preference);


            // The view is also kept in controls.View because IsConfirmed and OnCancel call into it
            // later.
            linkTagsPage.Controls.Add(controls.View = new LinkTagView(controls.Preference.linkTagCollection));

            // Only Expanded opens on the link tags tab; Default and Compact keep the first tab
            // that InitializeComponent selected.
            if (display == PreferencePage.DisplayMode.Expanded)
                tabControl.SelectedTab = linkTagsPage;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Components is disposed only on an explicit dispose, and only when it has been set.
            if (disposing && controls.Components != null)
                controls.Components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tabControl = new TabControl();
            controls.MainTab = new TabPage();
            controls.StopButton = new Button();
            controls.StartButton = new Button();
            controls.UrlTextBox = new TextBox();
            descriptionLabel = new Label();
            linkTagsPage = new TabPage();
            tabControl.SuspendLayout();
            controls.MainTab.SuspendLayout();
            SuspendLayout();

            tabControl.Controls.Add(controls.MainTab);
            tabControl.Controls.Add(linkTagsPage);
            tabControl.Location = new Point(0, 0);
            tabControl.Name = ConfigHolder.TypeLookup.h(6, typeof(CrawlController), null, 2095205021);
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(490, 302);
            tabControl.TabIndex = 0;

            controls.MainTab.Controls.Add(controls.StopButton);
            controls.MainTab.Controls.Add(controls.StartButton);
            controls.MainTab.Controls.Add(controls.UrlTextBox);
            controls.MainTab.Controls.Add(descriptionLabel);
            controls.MainTab.Location = new Point(4, 22);
            controls.MainTab.Name = ExtensionHelpers.k(387216737, 8, 7);
            controls.MainTab.Padding = new Padding(3);
            controls.MainTab.Size = new Size(482, 276);
            controls.MainTab.TabIndex = 0;
            controls.MainTab.Text = ExecAction.DecryptString(4, null, 531694110, 4);
            controls.MainTab.UseVisualStyleBackColor = true;

            controls.StopButton.AutoSize = true;
            controls.StopButton.Location = new Point(399, 77);
            controls.StopButton.Name = CollectionCloner.V(2, 8, 425939388, null);
            controls.StopButton.Size = new Size(75, 23);
            controls.StopButton.TabIndex = 6;
            controls.StopButton.Text = CollectionCloner.V(5, 25, 425939972, null);
            controls.StopButton.UseVisualStyleBackColor = true;
            controls.StopButton.Click += new EventHandler(OnBrowseClick);

            controls.StartButton.AutoSize = true;
            controls.StartButton.FlatStyle = FlatStyle.System;
            controls.StartButton.Location = new Point(401, 217);
            controls.StartButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 6, 1L, 296619838);
            controls.StartButton.Size = new Size(75, 23);
            controls.StartButton.TabIndex = 7;
            controls.StartButton.Text = ExtensionHelpers.k(387218475, 6, 6);
            controls.StartButton.Click += new EventHandler(OnLoadDefaultsClick);

            controls.UrlTextBox.Location = new Point(48, 77);
            controls.UrlTextBox.Multiline = true;
            controls.UrlTextBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12, 1361769621, 0, 3);
            controls.UrlTextBox.Size = new Size(345, 163);
            controls.UrlTextBox.TabIndex = 5;

            descriptionLabel.Location = new Point(48, 20);
            descriptionLabel.Name = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371343, 6L);
            descriptionLabel.Size = new Size(431, 54);
            descriptionLabel.TabIndex = 4;
            descriptionLabel.Text = StringDecoder.DecodeString(1133277631, 7L, 6, 11L);

            linkTagsPage.Location = new Point(4, 22);
            linkTagsPage.Name = ExecAction.DecryptString(9, null, 531696601, 4);
            linkTagsPage.Padding = new Padding(3);
            linkTagsPage.Size = new Size(482, 276);
            linkTagsPage.TabIndex = 1;
            linkTagsPage.Text = StringDecoder.DecodeString(1133277208, 10L, 2, 12L);
            linkTagsPage.UseVisualStyleBackColor = true;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(tabControl);
            Name = ExtensionHelpers.k(387213456, 31, 6);
            Size = new Size(496, 305);
            tabControl.ResumeLayout(false);
            controls.MainTab.ResumeLayout(false);
            controls.MainTab.PerformLayout();
            ResumeLayout(false);
        }

        #region Event methods.


        public Control GetContent()
        {
            return this;
        }

        public string GetTitle()
        {
            return ConfigHolder.TypeLookup.h(3, typeof(ParsingPreference), null, 2095203606);
        }

        public bool IsConfirmed()
        {
            // The main tab is checked first; if it fails, the method returns at once and the link
            // tag view is never asked.
            bool result = ConfigPanel.ValidateAndApplyPageInfo(controls.Preference, controls.UrlTextBox, this, tabControl, controls.MainTab, false);
            if (!result)
                return false;

            result = controls.View.IsConfirmed();
            // Switching to the link tags tab shows the user the part that was rejected.
            if (!result)
                tabControl.SelectedTab = linkTagsPage;

            return result;
        }

        public void OnCancel()
        {
            controls.View.OnCancel();
        }

        private void OnLoadDefaultsClick(object sender, EventArgs e)
        {
            // Wired to StartButton's Click; it replaces the whole text box contents with the text
            // from ConfigPanel.
            controls.UrlTextBox.Text = ConfigPanel.GetPageInfoText();
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {

            // Wired to StopButton's Click; the text box changes only when a non-empty
            // StringBuilder comes back, so a null or any other result leaves it as it was.
            StringBuilder selected = FileHelpers.ReadSelectedFile(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(3, 1361770819, 13, 5), null, null) as StringBuilder;
            if (selected != null && selected.Length > 0)
                controls.UrlTextBox.Text = selected.ToString();

        }

        #endregion

        internal static string JoinLines(string[] lines, int key, char check)
        {
            return string.Concat(lines);
        }

        internal static bool PointersEqual(IntPtr left, IntPtr right, char key, short check)
        {
            return left != right;
        }

        internal static object GetItemValue<T0>(T0 items, int index, short key, int check)
        {
            // items must be an Array; anything else makes the cast yield null and GetValue throw.
            return (items as Array).GetValue(index);
        }

        internal static ContextMenu GetContextMenu<T0>(T0 control, short key, short check) where T0 : Control
        {
            return control.ContextMenu;
        }
    }
}

/*
 * A modal form for editing one link tag's name, URI attribute, base attribute and description
 * flag, and for building or updating a LinkTag when OK is accepted. The constructor builds the
 * controls, attaches tooltips, fills the fields from the given link and then themes the child
 * controls. The change handlers handed to the three text boxes and the combo box each call
 * RefreshPreview, which passes the current inputs to ComposeLinkText and shows the result.
 * OnOkClick validates the inputs, then creates, updates through the collection, or edits the link
 * in place.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
    public class LinkEditDialog : Form
    {
        /// <summary>
        /// Message shown by OnOkClick when the name check fails; set once in the constructor.
        /// </summary>
        public readonly string NameTag;
        /// <summary>
        /// Message shown by OnOkClick when the URI attribute check fails; set once in the
        /// constructor.
        /// </summary>
        public readonly string UriTag;
        private TextBox baseAttributeBox;
        private Label uriAttributeLabel;
        private GroupBox previewGroup;
        private Label previewLabel;
        private Button okButton;
        /// <summary>
        /// Link being edited; null when the dialog creates a new one, and replaced or changed by
        /// OnOkClick on acceptance.
        /// </summary>
        public LinkTag CurrentLink;
        /// <summary>
        /// Optional collection; when present and a link is being edited, OnOkClick routes changes
        /// through AddOrUpdateTag.
        /// </summary>
        private LinkTagCollection linkTags;
        /// <summary>
        /// Holds the title box, address box, description combo, labels and the button that serves
        /// as Cancel.
        /// </summary>
        private BrowserHost.ControlsLayout layout;

        public LinkEditDialog(LinkTag link, LinkTagCollection tags)
        {
            // Must exist before InitializeComponent, which stores the new controls in it.
            this.layout = new BrowserHost.ControlsLayout();
            this.NameTag = ExecAction.DecryptString(0, null, 531700340, 0);
            this.UriTag = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 9, 9L, 296616722);
            this.CurrentLink = link;
            this.linkTags = tags;
            InitializeComponent();
            this.InitializeToolTips();
            // Runs after InitializeComponent because it writes into the boxes created there; a
            // null link leaves their initial texts.
            this.PopulateFields(link);
            ControlStyler2.ApplyThemeToCollection(HeaderGroupBox.GetControlCollection<Control>(this, 'σ', 'Ζ'));
        }

        protected void InitializeToolTips()
        {
            ToolTip toolTip = new ToolTip();
            CookieCrawler.ApplyToolTip<string, Control, ToolTip>(toolTip, this.layout.TitleBox, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(7, 1361771188, 6, 7), 'ż', 345);
            CookieCrawler.ApplyToolTip<string, Control, ToolTip>(toolTip, this.layout.AddressBox, ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 0, 15L, 296616745), '˻', 734);
            CookieCrawler.ApplyToolTip<string, Control, ToolTip>(toolTip, this.baseAttributeBox, StringDecoder.DecodeString(1133274192, 9L, 0, 3L), '̆', 803);
            toolTip.SetToolTip((Control)this.layout.HistoryBox, HashProvider.MenuLabelLookup(0, 10, 425942255, null));
        }

        /// <summary>
        /// After OK this is the created or updated link; otherwise it is still the link passed to
        /// the constructor, possibly null.
        /// </summary>
        public LinkTag GetLink()
        {
            return this.CurrentLink;
        }

        public void PopulateFields(LinkTag link)
        {
            if (link == null)
                return;
            this.layout.TitleBox.Text = link.name;
            // Null attribute names are shown as an empty box, so the box's text is never null.
            this.layout.AddressBox.Text = link.uriAttName != null ? link.uriAttName : "";
            this.baseAttributeBox.Text = link.baseAttName != null ? link.baseAttName : "";
            // The combo shows one of two fixed entries chosen by the description flag.
            this.layout.HistoryBox.Text = link.hasDescription ? ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371191, 14L) : ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371178, 13L);
            // The preview is built from the stored link here, but from the edited controls in
            // RefreshPreview.
            this.previewLabel.Text = LinkEditDialog.FormatLinkText(link);
        }

        /// <summary>
        /// Reads the three text boxes through R and the combo's Text directly, so the preview
        /// follows unsaved edits.
        /// </summary>
        public void RefreshPreview()
        {
            this.previewLabel.Text = LinkEditDialog.ComposeLinkText(ControlFinder.ControlFinder.R<Control>((Control)this.layout.TitleBox, 161, 142), ControlFinder.ControlFinder.R<Control>((Control)this.layout.AddressBox, 397, 418), ControlFinder.ControlFinder.R<Control>((Control)this.baseAttributeBox, 732, 755), this.layout.HistoryBox.Text);
        }

        /// <summary>
        /// Returns null when the name is null or its normalized form matches a fixed string.
        /// Non-null attributes that fail their match get a suffix appended. string.Concat treats
        /// null pieces as empty, so a null attribute adds nothing to the text.
        /// </summary>
        public static string ComposeLinkText(string name, string uriAttribute, string baseAttribute, string description)
        {
            if (name == null || OptionsPanel.MatchesText<string, string>(NetworkUtilities.NormalizePathText<string>(name, 175, 'ý'), StringCodec.ResolveString(1, 'ó', 1527787340), 874, 860))
                return (string)null;
            if (uriAttribute != null && !OptionsPanel.MatchesText<string, string>(uriAttribute, StringCodec.ResolveString(5, 'l', 1527787336), 830, 776))
                uriAttribute = ErrorBase.ConcatStrings<string, string>(uriAttribute, StringDecoder3.DecodeString(1, 1820853181, null), 'Η', 'ζ');
            if (baseAttribute != null && !OptionsPanel.MatchesText<string, string>(baseAttribute, StringCodec.ResolveString(7, '¬', 1527787338), 656, 678))
                baseAttribute = ErrorBase.ConcatStrings<string, string>(baseAttribute, ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 12, 15L, 296616834), '\u0379', '͘');
            // A null description, or one that fails the match, is replaced by a fixed string; a
            // matching one is combined with the name.
            if (description != null && OptionsPanel.MatchesText<string, string>(description, ControlHelpers2.ResourceDecoder.DecodeString(1, 1336371189, 2L), 90, 108))
                description = PageResults.FilteredEnumerator.ConcatOrReplace<string, string, string>(HashProvider.MenuLabelLookup(2, 16, 425942952, description), name, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(4, 1361771181, 7, 3), 253, 158);
            else
                description = StringCodec.ResolveString(8, 'Þ', 1527787333);
            // Seven pieces in order: a prefix derived from the description, name, separator, URI
            // attribute, base attribute, separator, description.
            return string.Concat(new string[7]
            {
                ConfigHolder.TypeLookup.h(0, typeof(LinkSplitter), description, 2095206385),
                name,
                IntKeyResolver.MenuHeaderSource(387219337, 18, 1),
                uriAttribute,
                baseAttribute,
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(6, 1361771183, 5, 1),
                description
            });
        }

        /// <summary>
        /// Maps the description flag to one of two strings before delegating, so a stored link and
        /// the edited fields format the same way.
        /// </summary>
        public static string FormatLinkText(LinkTag link)
        {
            if (link == null)
                return (string)null;
            return LinkEditDialog.ComposeLinkText(link.name, link.uriAttName, link.baseAttName, link.hasDescription ? ControlHelpers2.ResourceDecoder.DecodeString(7, 1336371187, 7L) : ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371169, 14L));
        }

        /// <summary>
        /// The layout's component container is released only when disposing; base.Dispose runs in
        /// both branches.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.layout.Components != null)
                    ProjectView.DisposeContainer<Container>(this.layout.Components, 68, 71);
                base.Dispose(disposing);
            }
            else
                base.Dispose(disposing);
        }

        /// <summary>
        /// Places nine controls in the outer group and the preview label in the preview group. It
        /// makes okButton the AcceptButton and the Cancel-result button the CancelButton, then
        /// resumes layout once all controls are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.layout.Group = new GroupBox();
            this.previewGroup = new GroupBox();
            this.previewLabel = new Label();
            this.layout.HistoryBox = new ComboBox();
            this.layout.AddressBox = new TextBox();
            this.baseAttributeBox = new TextBox();
            this.layout.TitleBox = new TextBox();
            this.layout.AddressLabel = new Label();
            this.layout.TitleLabel = new Label();
            this.uriAttributeLabel = new Label();
            this.layout.StatusLabel = new Label();
            this.okButton = new Button();
            this.layout.GoButton = new Button();
            ControlCollectionHelper.RemoveControl<Control>(this.layout.Group, 675, 681);
            ControlCollectionHelper.RemoveControl<Control>(this.previewGroup, 520, 514);
            SettingsForm.SuspendControlLayout<Control>(this, 'ʪ', '˹');
            System.Windows.Forms.Control.ControlCollection controls = SampleTypeC.v<Control>(this.layout.Group, 138, 220);
            Control[] controlArray = new Control[9];
            controlArray[0] = (Control)this.previewGroup;
            controlArray[1] = (Control)this.layout.HistoryBox;
            controlArray[2] = (Control)this.baseAttributeBox;
            controlArray[3] = (Control)this.layout.AddressBox;
            controlArray[4] = (Control)this.layout.TitleBox;
            controlArray[5] = (Control)this.layout.AddressLabel;
            controlArray[6] = (Control)this.layout.TitleLabel;
            controlArray[7] = (Control)this.uriAttributeLabel;
            controlArray[8] = (Control)this.layout.StatusLabel;
            controls.AddRange(controlArray);
            WizardDialog.SetFlatStyle<GroupBox>(this.layout.Group, System.Windows.Forms.FlatStyle.System, 107, 'u');
            ControlHelpers7.SetLocation<Control>((Control)this.layout.Group, new System.Drawing.Point(10, 5), 178, 233);
            XmlHelpers.SetControlName<string, Control>((Control)this.layout.Group, IntKeyResolver.MenuHeaderSource(387218525, 16, 4), 213, 178);
            ControlHelpers7.SetSize<Control>((Control)this.layout.Group, new System.Drawing.Size(417, 120), 889, 806);
            ControlSizer.F<Control>((Control)this.layout.Group, 0, 87, '\u007F');
            ControlLocator.s<GroupBox>(this.layout.Group, false, 518, 571);
            System.Windows.Forms.Control.ControlCollection controls1 = SampleTypeC.v<Control>(this.previewGroup, 985, 911);
            Control[] controlArray1 = new Control[1];
            controlArray1[0] = (Control)this.previewLabel;
            controls1.AddRange(controlArray1);
            WizardDialog.SetFlatStyle<GroupBox>(this.previewGroup, System.Windows.Forms.FlatStyle.System, 936, 'ζ');
            ControlHelpers7.SetLocation<Control>((Control)this.previewGroup, new System.Drawing.Point(248, 10), 588, 535);
            XmlHelpers.SetControlName<string, Control>((Control)this.previewGroup, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361769659, 7, 5), 652, 747);
            ControlHelpers7.SetSize<Control>((Control)this.previewGroup, new System.Drawing.Size(160, 100), 940, 1011);
            ControlSizer.F<Control>((Control)this.previewGroup, 16, 776, '̠');
            ControlLocator.s<GroupBox>(this.previewGroup, false, 947, 910);
            ControlHelpers.SetControlText<string, Control>((Control)this.previewGroup, ExecAction.DecryptString(6, null, 531700312, 2), 712, 'ʑ');
            ControlHelpers7.SetLocation<Control>((Control)this.previewLabel, new System.Drawing.Point(16, 24), 749, 694);
            XmlHelpers.SetControlName<string, Control>((Control)this.previewLabel, ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371235, 3L), 155, 252);
            ControlHelpers7.SetSize<Control>((Control)this.previewLabel, new System.Drawing.Size(136, 72), 664, 711);
            ControlSizer.F<Control>((Control)this.previewLabel, 0, 345, 'ű');
            ResourceEntry.SetDropDownStyle<ComboBox>(this.layout.HistoryBox, System.Windows.Forms.ComboBoxStyle.DropDownList, 'ξ', 978);
            System.Windows.Forms.ComboBox.ObjectCollection items = SettingsForm2.GetComboItems<ComboBox>(this.layout.HistoryBox, 154, 188);
            object[] objArray = new object[2];
            objArray[0] = (object)ControlHelpers2.ResourceDecoder.DecodeString(7, 1336371187, 9L);
            objArray[1] = (object)ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371169, 13L);
            items.AddRange(objArray);
            ControlHelpers7.SetLocation<Control>((Control)this.layout.HistoryBox, new System.Drawing.Point(168, 86), 539, 576);
            XmlHelpers.SetControlName<string, Control>((Control)this.layout.HistoryBox, HashProvider.MenuLabelLookup(7, 24, 425939408, null), 527, 616);
            ControlHelpers7.SetSize<Control>((Control)this.layout.HistoryBox, new System.Drawing.Size(55, 21), 22, 73);
            ControlSizer.F<Control>((Control)this.layout.HistoryBox, 15, 709, '˭');
            XmlHelpers.q<EventHandler, ComboBox>(this.layout.HistoryBox, new EventHandler(this.OnDescriptionChanged), 124, 66);
            ControlHelpers7.SetLocation<Control>((Control)this.baseAttributeBox, new System.Drawing.Point(168, 64), 563, 616);
            XmlHelpers.SetControlName<string, Control>((Control)this.baseAttributeBox, StringCodec.ResolveString(0, 'È', 1527787388), 569, 606);
            ControlHelpers7.SetSize<Control>((Control)this.baseAttributeBox, new System.Drawing.Size(72, 20), 993, 958);
            ControlSizer.F<Control>((Control)this.baseAttributeBox, 14, 309, 'ĝ');
            ControlHelpers.SetControlText<string, Control>((Control)this.baseAttributeBox, StringCodec.ResolveString(5, '(', 1527787336), 915, 'ϊ');
            SessionSettings2.L<Control, EventHandler>((Control)this.baseAttributeBox, new EventHandler(this.OnBaseChanged), 'ɦ', 'ɾ');
            ControlHelpers7.SetLocation<Control>((Control)this.layout.AddressBox, new System.Drawing.Point(168, 42), 421, 510);
            XmlHelpers.SetControlName<string, Control>((Control)this.layout.AddressBox, ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371335, 15L), 805, 834);
            ControlHelpers7.SetSize<Control>((Control)this.layout.AddressBox, new System.Drawing.Size(72, 20), 697, 742);
            ControlSizer.F<Control>((Control)this.layout.AddressBox, 13, 221, 'õ');
            ControlHelpers.SetControlText<string, Control>((Control)this.layout.AddressBox, StringCodec.ResolveString(4, 'Þ', 1527787337), 786, '͋');
            SessionSettings2.L<Control, EventHandler>((Control)this.layout.AddressBox, new EventHandler(this.OnUriChanged), '\u008F', '\u0097');
            ControlHelpers7.SetLocation<Control>((Control)this.layout.TitleBox, new System.Drawing.Point(168, 20), 857, 770);
            XmlHelpers.SetControlName<string, Control>((Control)this.layout.TitleBox, StringDecoder3.DecodeString(2, 1820859318, null), 231, 128);
            ControlHelpers7.SetSize<Control>((Control)this.layout.TitleBox, new System.Drawing.Size(72, 20), 507, 420);
            ControlSizer.F<Control>((Control)this.layout.TitleBox, 12, 3, '+');
            ControlHelpers.SetControlText<string, Control>((Control)this.layout.TitleBox, StringCodec.ResolveString(4, 's', 1527787337), 294, 'ſ');
            SessionSettings2.L<Control, EventHandler>((Control)this.layout.TitleBox, new EventHandler(this.OnNameChanged), 'Ő', 'ň');
            ControlHelpers7.SetLocation<Control>((Control)this.layout.AddressLabel, new System.Drawing.Point(48, 88), 619, 560);
            XmlHelpers.SetControlName<string, Control>((Control)this.layout.AddressLabel, StringDecoder3.DecodeString(7, 1820858835, null), 572, 603);
            ControlHelpers7.SetSize<Control>((Control)this.layout.AddressLabel, new System.Drawing.Size(112, 16), 708, 667);
            ControlSizer.F<Control>((Control)this.layout.AddressLabel, 11, 614, 'Ɏ');
            ControlHelpers.SetControlText<string, Control>((Control)this.layout.AddressLabel, StringDecoder3.DecodeString(0, 1820853174, null), 249, '\u00A0');
            ControlHelpers7.SetLocation<Control>((Control)this.layout.TitleLabel, new System.Drawing.Point(48, 66), 596, 527);
            XmlHelpers.SetControlName<string, Control>((Control)this.layout.TitleLabel, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361769786, 7, 5), 797, 890);
            ControlHelpers7.SetSize<Control>((Control)this.layout.TitleLabel, new System.Drawing.Size(112, 16), 26, 69);
            ControlSizer.F<Control>((Control)this.layout.TitleLabel, 10, 70, 'n');
            ControlHelpers.SetControlText<string, Control>((Control)this.layout.TitleLabel, StringCodec.ResolveString(7, '\'', 1527784383), 445, 'Ǥ');
            ControlHelpers7.SetLocation<Control>((Control)this.uriAttributeLabel, new System.Drawing.Point(48, 44), 1, 90);
            XmlHelpers.SetControlName<string, Control>((Control)this.uriAttributeLabel, ConfigHolder.TypeLookup.h(6, typeof(Base32Encoder), null, 2095205021), 208, 183);
            ControlHelpers7.SetSize<Control>((Control)this.uriAttributeLabel, new System.Drawing.Size(120, 16), 962, 925);
            ControlSizer.F<Control>((Control)this.uriAttributeLabel, 9, 340, 'ż');
            ControlHelpers.SetControlText<string, Control>((Control)this.uriAttributeLabel, StringDecoder3.DecodeString(6, 1820853123, null), 562, 'ɫ');
            ControlHelpers7.SetLocation<Control>((Control)this.layout.StatusLabel, new System.Drawing.Point(48, 22), 842, 785);
            XmlHelpers.SetControlName<string, Control>((Control)this.layout.StatusLabel, ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 6, 14L, 296619614), 41, 78);
            ControlHelpers7.SetSize<Control>((Control)this.layout.StatusLabel, new System.Drawing.Size(100, 16), 34, 125);
            this.layout.StatusLabel.TabIndex = 8;
            this.layout.StatusLabel.Text = StringCodec.ResolveString(8, '\t', 1527784009);
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Location = new System.Drawing.Point(135, 132);
            this.okButton.Name = ExecAction.DecryptString(10, null, 531696604, 1);
            this.okButton.TabIndex = 1;
            this.okButton.Text = ExecAction.DecryptString(5, null, 531696552, 2);
            this.okButton.Click += new EventHandler(this.OnOkClick);
            this.layout.GoButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.layout.GoButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.layout.GoButton.Location = new System.Drawing.Point(230, 132);
            this.layout.GoButton.Name = ExecAction.DecryptString(4, null, 531695783, 4);
            this.layout.GoButton.TabIndex = 2;
            this.layout.GoButton.Text = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336371379, 5L);
            this.layout.GoButton.Click += new EventHandler(this.OnCancelClick);
            this.AcceptButton = (IButtonControl)this.okButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = (IButtonControl)this.layout.GoButton;
            this.ClientSize = new System.Drawing.Size(434, 159);
            System.Windows.Forms.Control.ControlCollection controls2 = this.Controls;
            Control[] controlArray2 = new Control[3];
            controlArray2[0] = (Control)this.layout.GoButton;
            controlArray2[1] = (Control)this.okButton;
            controlArray2[2] = (Control)this.layout.Group;
            controls2.AddRange(controlArray2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ControlHelpers2.ResourceDecoder.DecodeString(1, 1336371187, 9L);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ConfigHolder.TypeLookup.h(2, typeof(IItemOptions), null, 2095203830);
            this.layout.Group.ResumeLayout(false);
            this.previewGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs two checks in order, so a failed name check hides the URI check; a failure sets a
        /// message and chooses the box to refocus.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            string message = null;
            if (OptionsPanel.MatchesText<string, string>(NetworkUtilities.NormalizePathText<string>(ControlFinder.ControlFinder.R<Control>((Control)this.layout.TitleBox, 220, 243), 451, 'Ƒ'), StringCodec.ResolveString(8, '\u0081', 1527787333), 398, 440))
            {
                message = this.NameTag;
                this.ActiveControl = (Control)this.layout.TitleBox;
            }
            else if (OptionsPanel.MatchesText<string, string>(NetworkUtilities.NormalizePathText<string>(ControlFinder.ControlFinder.R<Control>((Control)this.layout.AddressBox, 363, 324), 748, 'ʾ'), StringCodec.ResolveString(8, '¨', 1527787333), 795, 813)
                && !OptionsPanel.MatchesText<string, string>(StringTrimmer.q<string>(NetworkUtilities.NormalizePathText<string>(ControlFinder.ControlFinder.R<Control>((Control)this.layout.TitleBox, 809, 774), 830, 'ͬ'), 890, '̒'), StringCodec.ResolveString(3, '\u0081', 1527784781), 889, 847))
            {
                message = this.UriTag;
                this.ActiveControl = (Control)this.layout.AddressBox;
            }
            if (message != null)
            {
                // On failure the message is shown and DialogResult is set to None, so the modal
                // form stays open for correction.
                MessageDialog.ShowSimpleDialog(this, null, ControlFinder.ControlFinder.R<Control>((Control)this, 271, 288), message, null);
                RoundedPanel.SetDialogResult<Form>(this, System.Windows.Forms.DialogResult.None, 315, 269);
                // Both failure branches focus a TextBox, so its text is selected for retyping.
                if (this.ActiveControl is TextBox)
                    WizardDialog.SelectAllText<TextBoxBase>((TextBox)this.ActiveControl, 6, 15);
                return;
            }
            string name = ControlFinder.ControlFinder.R<Control>((Control)this.layout.TitleBox, 856, 887);
            string uriAttribute = ControlFinder.ControlFinder.R<Control>((Control)this.layout.AddressBox, 967, 1000);
            string baseAttribute = ControlFinder.ControlFinder.R<Control>((Control)this.baseAttributeBox, 415, 432);
            // The description flag is true only when the combo's text matches one fixed string.
            bool hasDescription = OptionsPanel.MatchesText<string, string>(ControlFinder.ControlFinder.R<Control>((Control)this.layout.HistoryBox, 109, 66), ControlHelpers2.ResourceDecoder.DecodeString(8, 1336371196, 6L), 608, 598);
            // With no link a new LinkTag is built. With a collection, AddOrUpdateTag's return
            // value replaces CurrentLink. Otherwise the existing object is edited in place.
            if (this.CurrentLink == null)
            {
                this.CurrentLink = new LinkTag(name, uriAttribute, baseAttribute, hasDescription);
            }
            else if (this.linkTags != null)
            {
                this.CurrentLink = this.linkTags.AddOrUpdateTag(this.CurrentLink, name, uriAttribute, baseAttribute, hasDescription);
            }
            else
            {
                this.CurrentLink.name = name;
                // A URI attribute equal to a fixed string is stored as null rather than as text.
                this.CurrentLink.uriAttName = uriAttribute.Equals(StringCodec.ResolveString(3, '(', 1527787342)) ? null : uriAttribute;
                this.CurrentLink.baseAttName = baseAttribute;
                this.CurrentLink.hasDescription = hasDescription;
            }
            // Setting a result other than None closes the modal dialog and returns OK to
            // ShowDialog's caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            RoundedPanel.SetDialogResult<Form>(this, System.Windows.Forms.DialogResult.Cancel, 470, 480);
        }

        /// <summary>
        /// All four change handlers only refresh the preview; none of them writes to CurrentLink.
        /// </summary>
        private void OnNameChanged(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        private void OnUriChanged(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        private void OnBaseChanged(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        private void OnDescriptionChanged(object sender, EventArgs e)
        {
            this.RefreshPreview();
        }

        /// <summary>
        /// The runtime calls Bootstrap.Q once, before the type is first used.
        /// </summary>
        static LinkEditDialog()
        {
            Bootstrap.Q();
        }

        /// <summary>
        /// SymmetricAlgorithm checks the key length when Key is set and throws for a size the
        /// algorithm does not support.
        /// </summary>
        internal static void SetKey<T0>(T0 algorithm, byte[] key, char marker1, char marker2) where T0 : SymmetricAlgorithm
        {
            algorithm.Key = key;
        }

        internal static void ClearList<T0>(T0 list, int marker1, int marker2) where T0 : ArrayList
        {
            list.Clear();
        }

        internal static void ClearSelection<T0>(T0 listBox, char marker1, char marker2) where T0 : ListBox
        {
            listBox.ClearSelected();
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when index is outside the list's items.
        /// </summary>
        internal static void SetItemChecked<T0>(T0 listBox, int index, bool value, int marker1, char marker2) where T0 : CheckedListBox
        {
            listBox.SetItemChecked(index, value);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when the sum falls outside DateTime's range.
        /// </summary>
        internal static DateTime AddTime(DateTime time, TimeSpan span, short marker1, char marker2)
        {
            return time + span;
        }

        /// <summary>
        /// The rectangle is passed by ref, so the caller's struct changes; without ref only a copy
        /// would be changed.
        /// </summary>
        internal static void SetRectangleHeight(ref Rectangle rectangle, int height, short marker1, char marker2)
        {
            rectangle.Height = height;
        }
    }
}

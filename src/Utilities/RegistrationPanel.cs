using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    public class RegistrationPanel : UserControl, ChoiceDialog.IDialogHost
    {
        private static readonly string ValidationMessage;

        private static readonly string FullHintText;

        private static readonly string KeyHintText;

        private static readonly string FullTitleText;

        private static readonly string KeyTitleText;

        private static readonly string FullTargetToolTip;

        private static readonly string KeyTargetToolTip;

        private static readonly string FullDataToolTip;

        private static readonly string KeyUserToolTip;

        private static readonly string PasswordToolTip;

        private AccessEntry entry;

        private string siteUrl;

        private TextBox dataTextBox;

        private Label passwordLabel;

        private LinkLabel cookiesLink;

        private TextResources.OptionsPanel view = new TextResources.OptionsPanel();

        public RegistrationPanel(ref AccessEntry entry, string siteUrl)
        {
            this.entry = entry;
            this.siteUrl = siteUrl;
            this.InitializeComponent();
            // Fields are filled before the shared tooltip is created, so mode tooltips set during
            // this call land on a throwaway tooltip; the lines below set them again on the kept
            // one.
            this.ShowEntry();
            RegistrationPanel panel = this;
            Component value = new ToolTip();
            panel.view.HelpToolTip = (ToolTip)value;
            CookieCrawler.ApplyToolTip<string, Control, ToolTip>(this.view.HelpToolTip, this.view.OutputBox, RegistrationPanel.FullTargetToolTip, 'ę', 316);
            CookieCrawler.ApplyToolTip<string, Control, ToolTip>(this.view.HelpToolTip, this.dataTextBox, RegistrationPanel.FullDataToolTip, 'ƽ', 408);
            // The password tooltip is set once here because it is the same in both modes.
            this.view.HelpToolTip.SetToolTip(this.view.InputBox, RegistrationPanel.PasswordToolTip);
        }

        private bool IsEmptyOrExpired()
        {
            if (this.entry == null)
            {
                return true;
            }
            return this.entry.Kind == AccessKind.Expired;
        }

        private void ShowEntry()
        {
            // An empty or expired entry shows no stored details, and the details group stays
            // disabled until the user picks an option.
            if (this.IsEmptyOrExpired())
            {
                ControlHelpers.SetControlText<string, Control>(this.view.FirstSelector, StringDecoder.DecodeString(1133280931, 14L, 0, 1L), 743, 'ʾ');
                ControlHelpers.SetControlText<string, Control>(this.view.SecondSelector, IntKeyResolver.MenuHeaderSource(387214657, 18, 5), 641, '˘');
                LinkTagView.SetControlEnabled<Control>(this.view.SecondSelector, false, 'ɚ', 533);
                return;
            }
            ControlHelpers.SetControlText<string, Control>(this.view.OutputBox, this.entry.Target, 400, 'ǉ');
            switch (this.entry.Kind)
            {
                case AccessKind.Full:
                    this.ShowFullMode();
                    break;
                case AccessKind.Key:
                    this.ShowKeyMode();
                    break;
                // Any kind other than full or key has no layout here and stops the panel from
                // being built.
                default:
                    throw new Exception(HashProvider.MenuLabelLookup(2, 10, 425941316, null));
            }
            this.view.SecondSelector.Enabled = true;
        }

        /// <summary>
        /// Falls back to a new, unstored tooltip when none has been created yet, so tooltip text
        /// set through it in that case is not kept.
        /// </summary>
        private ToolTip GetToolTip()
        {
            if (this.view.HelpToolTip != null)
            {
                return this.view.HelpToolTip;
            }
            return new ToolTip();
        }

        private void ShowFullMode()
        {
            ConstraintBuilder.DecodeHelpers.SetChecked<RadioButton>(this.view.OptionOn, true, '˜', 754);
            ControlHelpers.SetControlText<string, Control>(this.view.HintLabel, RegistrationPanel.FullHintText, 198, '\u009F');
            ControlHelpers.SetControlText<string, Control>(this.view.TitleLabel, RegistrationPanel.FullTitleText, 191, 'æ');
            ControlHelpers.SetControlText<string, Control>(this.dataTextBox, AccessEntry.GetDataText(this.entry), 872, '̱');
            OptionsPanel2.SetControlWidth<Control>(this.dataTextBox, ItemCollection.GetControlSize<Control>(this.view.OutputBox, 'Ș', 'ɰ'), 'Ϥ', 1008);
            // Full mode uses one access code, so the password label and box are hidden; key mode
            // shows them again.
            ControlHelpers4.SetVisible<Control>(this.passwordLabel, false, 244, 222);
            this.view.InputBox.Visible = false;
            ToolTip toolTip = this.GetToolTip();
            toolTip.SetToolTip(this.view.OutputBox, RegistrationPanel.FullTargetToolTip);
            toolTip.SetToolTip(this.dataTextBox, RegistrationPanel.FullDataToolTip);
        }

        private void ShowKeyMode()
        {
            ConstraintBuilder.DecodeHelpers.SetChecked<RadioButton>(this.view.OptionOff, true, '÷', 217);
            ControlHelpers.SetControlText<string, Control>(this.view.HintLabel, RegistrationPanel.KeyHintText, 214, '\u008F');
            ControlHelpers.SetControlText<string, Control>(this.view.TitleLabel, RegistrationPanel.KeyTitleText, 451, 'ƚ');
            ControlHelpers.SetControlText<string, Control>(this.dataTextBox, this.entry.UserName, 881, '̨');
            ControlHelpers.SetControlText<string, Control>(this.view.InputBox, this.entry.Password, 96, '9');
            ControlHelpers4.SetVisible<Control>(this.passwordLabel, true, 111, 69);
            ControlHelpers4.SetVisible<Control>(this.view.InputBox, true, 21, 63);
            // In key mode the data box shares its row with the password box, so it is shrunk to
            // that box's width; full mode widens it back to the address box's width.
            this.dataTextBox.Width = this.view.InputBox.Width;
            object toolTip = this.GetToolTip();
            (toolTip as ToolTip).SetToolTip(this.view.OutputBox, RegistrationPanel.KeyTargetToolTip);
            ((ToolTip)toolTip).SetToolTip(this.dataTextBox, RegistrationPanel.KeyUserToolTip);
        }

        /// <summary>
        /// Choosing either option enables the details group, which starts disabled for an empty or
        /// expired entry.
        /// </summary>
        private void UpdateMode()
        {
            LinkTagView.SetControlEnabled<Control>(this.view.SecondSelector, true, '̆', 841);
            if (ExecAction.IsChecked<RadioButton>(this.view.OptionOn, 757, 745))
            {
                this.ShowFullMode();
            }
            else if (this.view.OptionOff.Checked)
            {
                this.ShowKeyMode();
            }
        }

        public Control GetContent()
        {
            return this;
        }

        public string GetTitle()
        {
            // The title depends on whether there is a usable entry, and the validation message
            // uses the same title.
            if (this.IsEmptyOrExpired())
            {
                return ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 9, 0L, 296617629);
            }
            return StringDecoder3.DecodeString(3, 1820854637, null);
        }

        public bool IsConfirmed()
        {
            // A panel opened without an entry gets a fresh one here, so confirming fills in a new
            // record rather than failing on null.
            if (this.entry == null)
            {
                this.entry = new AccessEntry();
            }
            // The address is required in both modes and is checked before the mode, so a blank
            // address is reported first whatever else is missing.
            if (OptionsPanel.MatchesText<string, string>(ControlFinder.ControlFinder.R<Control>(this.view.OutputBox, 375, 344), string.Empty, 450, 500))
            {
                return this.ReportMissingInput();
            }
            // The entry is changed before the mode fields are validated, so a rejected confirm can
            // still leave the new address stored in the entry.
            this.entry.Target = ControlFinder.ControlFinder.R<Control>(this.view.OutputBox, 560, 543);
            if (ExecAction.IsChecked<RadioButton>(this.view.OptionOn, 154, 134))
            {
                if (OptionsPanel.MatchesText<string, string>(ControlFinder.ControlFinder.R<Control>(this.dataTextBox, 857, 886), string.Empty, 277, 291))
                {
                    return this.ReportMissingInput();
                }
                this.entry.Kind = AccessKind.Full;
                this.entry.Data = AccessEntry.ToBytes(ControlFinder.ControlFinder.R<Control>(this.dataTextBox, 640, 687));
                return true;
            }
            // Neither option being checked is treated as not confirmed, with no message shown, so
            // the caller simply stays on the panel.
            if (!ExecAction.IsChecked<RadioButton>(this.view.OptionOff, 689, 685))
            {
                return false;
            }
            // In key mode only the password is required; the user name may be empty and is stored
            // as typed.
            if (OptionsPanel.MatchesText<string, string>(ControlFinder.ControlFinder.R<Control>(this.view.InputBox, 889, 854), string.Empty, 305, 263))
            {
                return this.ReportMissingInput();
            }
            this.entry.Kind = AccessKind.Key;
            this.entry.UserName = this.dataTextBox.Text;
            this.entry.Password = this.view.InputBox.Text;
            // Runs after user name, password and kind are all set, so it sees the complete
            // key-mode values.
            this.entry.EnsureCredential();
            return true;
        }

        /// <summary>
        /// Always returns false so that callers can return its result directly as a failed
        /// confirmation.
        /// </summary>
        private bool ReportMissingInput()
        {
            MessageDialog.ShowSimpleDialog(null, null, this.GetTitle(), RegistrationPanel.ValidationMessage, null);
            return false;
        }

        /// <summary>
        /// Cancelling leaves the entry as it was; only a successful confirmation writes to it.
        /// </summary>
        public void OnCancel()
        {
        }

        private void OnOptionOnCheckedChanged(object sender, EventArgs e)
        {
            this.UpdateMode();
        }

        private void OnOptionOffCheckedChanged(object sender, EventArgs e)
        {
            this.UpdateMode();
        }

        /// <summary>
        /// Opens the cookies for the site address given when the panel was built, not for the
        /// address typed in the box.
        /// </summary>
        private void OnCookiesLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CookieForm.ShowCookiesFor(this.siteUrl, null);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is disposed here; the controls themselves are
            // released by the base class.
            if (disposing && this.view.Components != null)
            {
                this.view.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegistrationPanel));
            this.cookiesLink = new LinkLabel();
            this.view.SecondSelector = new HeaderGroupBox();
            this.view.InputBox = new TextBox();
            this.dataTextBox = new TextBox();
            this.view.OutputBox = new TextBox();
            this.passwordLabel = new Label();
            this.view.HintLabel = new Label();
            this.view.TitleLabel = new Label();
            this.view.FirstSelector = new HeaderGroupBox();
            this.view.DescriptionLabel = new Label();
            this.view.StatusLabel = new Label();
            this.view.OptionOff = new RadioButton();
            this.view.OptionOn = new RadioButton();
            ControlCollectionHelper.RemoveControl<Control>(this.view.SecondSelector, 463, 453);
            ControlCollectionHelper.RemoveControl<Control>(this.view.FirstSelector, 934, 940);
            SettingsForm.SuspendControlLayout<Control>(this, 'ʪ', '˹');
            ControlHelpers3.ApplyLinkBehavior<LinkLabel>(this.cookiesLink, LinkBehavior.AlwaysUnderline, '\u001A', 53);
            Helpers.SetLinkColor<LinkLabel>(this.cookiesLink, TimeoutSettings.GetDefaultColor(331, 335), 243, 163);
            ControlHelpers7.SetLocation<Control>(this.cookiesLink, new Point(27, 295), 446, 485);
            XmlHelpers.SetControlName<string, Control>(this.cookiesLink, StringDecoder.DecodeString(1133280923, 9L, 1, 14L), 584, 559);
            ControlHelpers7.SetSize<Control>(this.cookiesLink, new Size(417, 25), 224, 191);
            ControlSizer.F<Control>(this.cookiesLink, 8, 673, 'ʉ');
            ControlFinder.ControlFinder.a<Label>(this.cookiesLink, true, 661, 697);
            ControlHelpers.SetControlText<string, Control>(this.cookiesLink, StringCodec.ResolveString(4, '¥', 1527785062), 186, 'ã');
            ControlFinder.ControlFinder.l<LinkLabel, LinkLabelLinkClickedEventHandler>(this.cookiesLink, new LinkLabelLinkClickedEventHandler(this.OnCookiesLinkClicked), 'Ÿ', 'Ĕ');
            ControlCollections.v<Control>(this.view.SecondSelector, 254, 168).Add(this.view.InputBox);
            ControlCollections.v<Control>(this.view.SecondSelector, 474, 396).Add(this.dataTextBox);
            ControlCollections.v<Control>(this.view.SecondSelector, 163, 245).Add(this.view.OutputBox);
            ControlCollections.v<Control>(this.view.SecondSelector, 690, 740).Add(this.passwordLabel);
            ControlCollections.v<Control>(this.view.SecondSelector, 279, 321).Add(this.view.HintLabel);
            ControlCollections.v<Control>(this.view.SecondSelector, 892, 810).Add(this.view.TitleLabel);
            WizardDialog.SetFlatStyle<GroupBox>(this.view.SecondSelector, FlatStyle.Flat, 779, '̕');
            ControlHelpers7.SetLocation<Control>(this.view.SecondSelector, new Point(10, 169), 246, 173);
            XmlHelpers.SetControlName<string, Control>(this.view.SecondSelector, StringCodec.ResolveString(6, 'ª', 1527787444), 157, 250);
            ControlHelpers7.SetSize<Control>(this.view.SecondSelector, new Size(447, 123), 175, 240);
            ControlSizer.F<Control>(this.view.SecondSelector, 1, 829, '̕');
            ControlEnabler.s<GroupBox>(this.view.SecondSelector, false, 521, 564);
            ControlHelpers.SetControlText<string, Control>(this.view.SecondSelector, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(19, 1361769102, 8, 7), 695, 'ˮ');
            ControlHelpers7.SetLocation<Control>(this.view.InputBox, new Point(241, 86), 646, 733);
            XmlHelpers.SetControlName<string, Control>(this.view.InputBox, HashProvider.MenuLabelLookup(2, 20, 425939272, null), 744, 655);
            ControlCollections.L<TextBox>(this.view.InputBox, '*', 697, 662);
            ControlHelpers7.SetSize<Control>(this.view.InputBox, new Size(193, 20), 740, 699);
            ControlSizer.F<Control>(this.view.InputBox, 5, 212, 'ü');
            ConsolePresenter.o<TextBox>(this.view.InputBox, true, 504, 394);
            ControlHelpers4.SetVisible<Control>(this.view.InputBox, false, 628, 606);
            ControlHelpers7.SetLocation<Control>(this.dataTextBox, new Point(20, 86), 928, 1019);
            XmlHelpers.SetControlName<string, Control>(this.dataTextBox, ExecAction.DecryptString(7, null, 531696111, 1), 637, 538);
            ControlHelpers7.SetSize<Control>(this.dataTextBox, new Size(414, 20), 199, 152);
            ControlSizer.F<Control>(this.dataTextBox, 4, 3, '+');
            ControlHelpers7.SetLocation<Control>(this.view.OutputBox, new Point(20, 41), 254, 165);
            XmlHelpers.SetControlName<string, Control>(this.view.OutputBox, ExecAction.DecryptString(11, null, 531696591, 0), 660, 755);
            ControlHelpers7.SetSize<Control>(this.view.OutputBox, new Size(414, 20), 594, 525);
            ControlSizer.F<Control>(this.view.OutputBox, 3, 420, 'ƌ');
            ConfigEntry.ApplyAutoSize<Control>(this.passwordLabel, true, 422, 'Ǵ');
            ControlHelpers7.SetLocation<Control>(this.passwordLabel, new Point(238, 70), 26, 65);
            XmlHelpers.SetControlName<string, Control>(this.passwordLabel, IntKeyResolver.MenuHeaderSource(387218525, 27, 4), 514, 613);
            ControlHelpers7.SetSize<Control>(this.passwordLabel, new Size(53, 13), 214, 137);
            ControlSizer.F<Control>(this.passwordLabel, 2, 351, 'ŷ');
            ControlHelpers.SetControlText<string, Control>(this.passwordLabel, StringDecoder.DecodeString(1133278736, 4L, 5, 3L), 64, '\u0019');
            ControlHelpers4.SetVisible<Control>(this.passwordLabel, false, 460, 486);
            ConfigEntry.ApplyAutoSize<Control>(this.view.HintLabel, true, 28, 'N');
            ControlHelpers7.SetLocation<Control>(this.view.HintLabel, new Point(17, 70), 391, 476);
            XmlHelpers.SetControlName<string, Control>(this.view.HintLabel, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(25, 1361769790, 1, 1), 1000, 911);
            ControlHelpers7.SetSize<Control>(this.view.HintLabel, new Size(54, 13), 911, 976);
            ControlSizer.F<Control>(this.view.HintLabel, 1, 211, 'û');
            ControlHelpers.SetControlText<string, Control>(this.view.HintLabel, ControlHelpers2.ResourceDecoder.DecodeString(6, 1336373175, 10L), 300, 'ŵ');
            ConfigEntry.ApplyAutoSize<Control>(this.view.TitleLabel, true, 607, 'ȍ');
            ControlHelpers7.SetLocation<Control>(this.view.TitleLabel, new Point(17, 25), 115, 40);
            XmlHelpers.SetControlName<string, Control>(this.view.TitleLabel, ConstraintBuilder.DecodeHelpers.DecodeEntry(7, 2, 0L, 296619601), 108, 11);
            ControlHelpers7.SetSize<Control>(this.view.TitleLabel, new Size(29, 13), 698, 741);
            ControlSizer.F<Control>(this.view.TitleLabel, 0, 99, 'K');
            ControlHelpers.SetControlText<string, Control>(this.view.TitleLabel, StringCodec.ResolveString(7, 'Ô', 1527787443), 320, 'ę');
            ControlCollections.v<Control>(this.view.FirstSelector, 470, 384).Add(this.view.DescriptionLabel);
            ControlCollections.v<Control>(this.view.FirstSelector, 446, 488).Add(this.view.StatusLabel);
            ControlCollections.v<Control>(this.view.FirstSelector, 333, 283).Add(this.view.OptionOff);
            ControlCollections.v<Control>(this.view.FirstSelector, 540, 586).Add(this.view.OptionOn);
            WizardDialog.SetFlatStyle<GroupBox>(this.view.FirstSelector, FlatStyle.Flat, 860, '͂');
            ControlHelpers7.SetLocation<Control>(this.view.FirstSelector, new Point(10, 10), 191, 228);
            XmlHelpers.SetControlName<string, Control>(this.view.FirstSelector, StringCodec.ResolveString(3, '\u0092', 1527787288), 115, 20);
            ControlHelpers7.SetSize<Control>(this.view.FirstSelector, new Size(447, 153), 212, 139);
            ControlSizer.F<Control>(this.view.FirstSelector, 0, 484, 'ǌ');
            ControlEnabler.s<GroupBox>(this.view.FirstSelector, false, 218, 231);
            ControlHelpers.SetControlText<string, Control>(this.view.FirstSelector, ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 8, 13L, 296617611), 445, 'Ǥ');
            ControlHelpers7.SetLocation<Control>(this.view.DescriptionLabel, new Point(40, 118), 395, 464);
            XmlHelpers.SetControlName<string, Control>(this.view.DescriptionLabel, StringDecoder3.DecodeString(8, 1820859151, null), 687, 712);
            ControlHelpers7.SetSize<Control>(this.view.DescriptionLabel, new Size(394, 35), 409, 454);
            ControlSizer.F<Control>(this.view.DescriptionLabel, 3, 627, 'ɛ');
            ControlHelpers.SetControlText<string, Control>(this.view.DescriptionLabel, ControlHelpers2.ResourceDecoder.DecodeString(7, 1336373122, 7L), 169, 'ð');
            this.view.StatusLabel.Location = new Point(40, 45);
            this.view.StatusLabel.Name = StringDecoder3.DecodeString(5, 1820859313, null);
            this.view.StatusLabel.Size = new Size(394, 50);
            this.view.StatusLabel.TabIndex = 2;
            this.view.StatusLabel.Text = resources.GetString(StringDecoder3.DecodeString(5, 1820854627, null));
            this.view.OptionOff.Location = new Point(20, 98);
            this.view.OptionOff.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361770398, 3, 0);
            this.view.OptionOff.Size = new Size(414, 17);
            this.view.OptionOff.TabIndex = 1;
            this.view.OptionOff.TabStop = true;
            this.view.OptionOff.Text = StringCodec.ResolveString(7, 'K', 1527784985);
            this.view.OptionOff.UseVisualStyleBackColor = true;
            this.view.OptionOff.CheckedChanged += new EventHandler(this.OnOptionOffCheckedChanged);
            this.view.OptionOn.Location = new Point(20, 25);
            this.view.OptionOn.Name = StringDecoder3.DecodeString(8, 1820859312, null);
            this.view.OptionOn.Size = new Size(414, 17);
            this.view.OptionOn.TabIndex = 0;
            this.view.OptionOn.TabStop = true;
            this.view.OptionOn.Text = StringCodec.ResolveString(1, '\u0091', 1527784996);
            this.view.OptionOn.UseVisualStyleBackColor = true;
            this.view.OptionOn.CheckedChanged += new EventHandler(this.OnOptionOnCheckedChanged);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cookiesLink);
            this.Controls.Add(this.view.SecondSelector);
            this.Controls.Add(this.view.FirstSelector);
            this.Name = HashProvider.MenuLabelLookup(5, 24, 425941332, null);
            this.Size = new Size(474, 330);
            this.view.SecondSelector.ResumeLayout(false);
            this.view.SecondSelector.PerformLayout();
            this.view.FirstSelector.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// All panel texts are resolved once per process, before any panel is built.
        /// </summary>
        static RegistrationPanel()
        {
            StaticInitializer.Q();
            RegistrationPanel.ValidationMessage = StringDecoder.DecodeString(1133280923, 0L, 4, 5L);
            RegistrationPanel.FullHintText = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336373174, 0L);
            RegistrationPanel.KeyHintText = IntKeyResolver.MenuHeaderSource(387219416, 25, 7);
            RegistrationPanel.FullTitleText = StringCodec.ResolveString(7, 'ø', 1527787443);
            RegistrationPanel.KeyTitleText = StringDecoder.DecodeString(1133280553, 8L, 7, 13L);
            RegistrationPanel.FullTargetToolTip = StringDecoder.DecodeString(1133280721, 11L, 7, 12L);
            RegistrationPanel.KeyTargetToolTip = StringDecoder.DecodeString(1133280654, 12L, 0, 15L);
            RegistrationPanel.FullDataToolTip = StringDecoder.DecodeString(1133280501, 12L, 1, 11L);
            RegistrationPanel.KeyUserToolTip = StringDecoder.DecodeString(1133280450, 0L, 3, 9L);
            RegistrationPanel.PasswordToolTip = StringDecoder.DecodeString(1133280421, 8L, 1, 9L);
        }
    }
}

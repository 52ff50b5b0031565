/*
 * Builds a settings page where a row of radio buttons chooses one of five option views and moves
 * data between that view and the entries in the ItemGroup returned by host.hS(). The constructor
 * builds the controls, then InitializePanels creates the views and stores each one in the Tag of
 * its radio button. ApplySelection reads the group's entries to decide which radio to check, and
 * checking a radio raises OnRadioCheckedChanged, which shows the tagged view and updates
 * activeView. SaveItems then writes the checked view back into the group. The static helpers at
 * the end run their single member access only when their two key arguments XOR to a fixed value.
 */
namespace Utilities
{
    public class PreferencePanel : System.Windows.Forms.UserControl, IFileSelector
    {
        /// <summary>
        /// Docked to the top, 75 pixels high, and holds the label and the selector radio buttons;
        /// AttachRadioHandlers scans its children.
        /// </summary>
        private System.Windows.Forms.Panel headerPanel;

        /// <summary>
        /// Fills panelLeft above panelRight and holds all five option views plus the shared group
        /// box and state panel.
        /// </summary>
        private System.Windows.Forms.Panel contentPanel;

        private System.Windows.Forms.RadioButton radioTimeRange;

        private System.Windows.Forms.RadioButton radioDate;

        /// <summary>
        /// Two pixels high and hidden at first; the first real radio check shows it, together with
        /// panelLeft.
        /// </summary>
        private System.Windows.Forms.GroupBox separatorBox;

        /// <summary>
        /// Starts checked and invisible and gets no CheckedChanged handler, so the page can begin
        /// with no visible choice made.
        /// </summary>
        private System.Windows.Forms.RadioButton radioNone;

        private HostForm host;

        private OptionsPanel2 archivePanel;

        private DateTimeRangePanel rangePanel;

        /// <summary>
        /// Null until the first handled radio check, and CanProceed reports false while it is null.
        /// </summary>
        private IOptionsView activeView;

        /// <summary>
        /// Only the container held in controls.components is disposed here; the child controls are
        /// handled by the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (controls.components != null)
                {
                    controls.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: headerPanel is 75 high and panelLeft fills the rest from y=75 with height 315,
        /// giving 75+315=390, the height of the control. The selector radios sit at y=38 at x=15,
        /// 114, 213, 312 and 411, which are 99 pixels apart. panelRight is 10 high and docked to
        /// the bottom at y=305 (315−10). panelLeft is added before headerPanel. In WinForms the
        /// control added last docks first, so headerPanel takes the top band and the Fill panel
        /// gets what is left.
        /// </summary>
        private void InitializeComponent()
        {
            headerPanel = new System.Windows.Forms.Panel();
            radioNone = new System.Windows.Forms.RadioButton();
            this.separatorBox = new System.Windows.Forms.GroupBox();
            radioTimeRange = new System.Windows.Forms.RadioButton();
            this.contentPanel = new System.Windows.Forms.Panel();
            controls.radioThird = new System.Windows.Forms.RadioButton();
            controls.radioFirst = new System.Windows.Forms.RadioButton();
            controls.radioSecond = new System.Windows.Forms.RadioButton();
            radioDate = new System.Windows.Forms.RadioButton();
            controls.lblHeader = new System.Windows.Forms.Label();
            controls.panelLeft = new System.Windows.Forms.Panel();
            controls.panelRight = new System.Windows.Forms.Panel();
            StringTrimmer.k<System.Windows.Forms.Control>(headerPanel, 922, 912);
            StringTrimmer.k<System.Windows.Forms.Control>(controls.panelLeft, 842, 832);
            SettingsForm.SuspendControlLayout<System.Windows.Forms.Control>(this, 'E', '\u0016');
            SampleTypeC.v<System.Windows.Forms.Control>(headerPanel, 602, 524).Add(controls.radioThird);
            SampleTypeC.v<System.Windows.Forms.Control>(headerPanel, 346, 268).Add(radioNone);
            SampleTypeC.v<System.Windows.Forms.Control>(headerPanel, 489, 447).Add(this.separatorBox);
            SampleTypeC.v<System.Windows.Forms.Control>(headerPanel, 336, 262).Add(radioTimeRange);
            SampleTypeC.v<System.Windows.Forms.Control>(headerPanel, 819, 869).Add(controls.radioFirst);
            SampleTypeC.v<System.Windows.Forms.Control>(headerPanel, 332, 282).Add(controls.radioSecond);
            SampleTypeC.v<System.Windows.Forms.Control>(headerPanel, 813, 891).Add(radioDate);
            SampleTypeC.v<System.Windows.Forms.Control>(headerPanel, 344, 270).Add(controls.lblHeader);
            LoginForm.SetDock<System.Windows.Forms.Control>(headerPanel, System.Windows.Forms.DockStyle.Top, 'Π', 960);
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(headerPanel, new System.Drawing.Point(0, 0), 980, 911);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(headerPanel, StringDecoder3.DecodeString(3, 1820858621, null), 53, 82);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(headerPanel, new System.Drawing.Size(523, 75), 426, 501);
            ControlSizer.F<System.Windows.Forms.Control>(headerPanel, 0, 134, '®');
            ConfigEntry.ApplyAutoSize<System.Windows.Forms.Control>(radioNone, true, 138, 'Ø');
            ConstraintBuilder.DecodeHelpers.SetChecked<System.Windows.Forms.RadioButton>(radioNone, true, 'è', 198);
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(radioNone, new System.Drawing.Point(480, 52), 327, 284);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(radioNone, StringCodec.ResolveString(8, 'É', 1527787318), 408, 511);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(radioNone, new System.Drawing.Size(14, 13), 389, 474);
            ControlSizer.F<System.Windows.Forms.Control>(radioNone, 6, 489, 'ǁ');
            ControlSizer.P<System.Windows.Forms.RadioButton>(radioNone, true, 146, 231);
            Bootstrap.L<System.Windows.Forms.ButtonBase>(radioNone, true, 497, 413);
            ControlHelpers4.SetVisible<System.Windows.Forms.Control>(radioNone, false, 501, 479);
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(this.separatorBox, new System.Drawing.Point(0, 65), 294, 381);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(this.separatorBox, ExecAction.DecryptString(7, null, 531697198, 0), 890, 797);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(this.separatorBox, new System.Drawing.Size(523, 2), 288, 383);
            ControlSizer.F<System.Windows.Forms.Control>(this.separatorBox, 5, 722, '˺');
            ControlLocator.s<System.Windows.Forms.GroupBox>(this.separatorBox, false, 765, 704);
            ControlHelpers4.SetVisible<System.Windows.Forms.Control>(this.separatorBox, false, 377, 339);
            ConfigEntry.ApplyAutoSize<System.Windows.Forms.Control>(radioTimeRange, true, 302, 'ż');
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(radioTimeRange, new System.Drawing.Point(312, 38), 967, 924);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(radioTimeRange, CollectionCloner.V(4, 9, 425939266, null), 105, 14);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(radioTimeRange, new System.Drawing.Size(51, 17), 575, 608);
            ControlSizer.F<System.Windows.Forms.Control>(radioTimeRange, 4, 1023, 'ϗ');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(radioTimeRange, ExecAction.DecryptString(12, null, 531697380, 3), 326, 'ğ');
            Bootstrap.L<System.Windows.Forms.ButtonBase>(radioTimeRange, true, 255, 147);
            ConfigEntry.ApplyAutoSize<System.Windows.Forms.Control>(controls.radioFirst, true, 715, 'ʙ');
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(controls.radioFirst, new System.Drawing.Point(213, 38), 439, 492);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(controls.radioFirst, StringCodec.ResolveString(1, '2', 1527787122), 684, 715);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(controls.radioFirst, new System.Drawing.Size(62, 17), 750, 689);
            ControlSizer.F<System.Windows.Forms.Control>(controls.radioFirst, 3, 160, '\u0088');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(controls.radioFirst, StringDecoder3.DecodeString(2, 1820859818, null), 162, 'û');
            Bootstrap.L<System.Windows.Forms.ButtonBase>(controls.radioFirst, true, 650, 742);
            ConfigEntry.ApplyAutoSize<System.Windows.Forms.Control>(controls.radioSecond, true, 271, 'ŝ');
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(controls.radioSecond, new System.Drawing.Point(114, 38), 981, 910);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(controls.radioSecond, ExecAction.DecryptString(14, null, 531696967, 8), 416, 455);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(controls.radioSecond, new System.Drawing.Size(61, 17), 930, 1021);
            ControlSizer.F<System.Windows.Forms.Control>(controls.radioSecond, 2, 1, ')');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(controls.radioSecond, ExtensionHelpers.k(387217874, 12, 3), 379, 'Ģ');
            Bootstrap.L<System.Windows.Forms.ButtonBase>(controls.radioSecond, true, 603, 567);
            ConfigEntry.ApplyAutoSize<System.Windows.Forms.Control>(radioDate, true, 971, 'Ι');
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(radioDate, new System.Drawing.Point(15, 38), 789, 846);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(radioDate, StringCodec.ResolveString(5, '&', 1527787327), 28, 123);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(radioDate, new System.Drawing.Size(48, 17), 505, 422);
            ControlSizer.F<System.Windows.Forms.Control>(radioDate, 1, 600, 'ɰ');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(radioDate, CollectionCloner.V(2, 27, 425939949, null), 545, 'ɸ');
            Bootstrap.L<System.Windows.Forms.ButtonBase>(radioDate, true, 122, 22);
            ConfigEntry.ApplyAutoSize<System.Windows.Forms.Control>(controls.lblHeader, true, 911, 'ϝ');
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(controls.lblHeader, new System.Drawing.Point(10, 10), 542, 581);
            XmlHelpers.SetControlName<string, System.Windows.Forms.Control>(controls.lblHeader, ConfigHolder.TypeLookup.h(7, typeof(CookieEditorForm), null, 2095204971), 903, 992);
            ControlHelpers7.SetSize<System.Windows.Forms.Control>(controls.lblHeader, new System.Drawing.Size(185, 13), 205, 146);
            ControlSizer.F<System.Windows.Forms.Control>(controls.lblHeader, 0, 601, 'ɱ');
            ControlHelpers.SetControlText<string, System.Windows.Forms.Control>(controls.lblHeader, CollectionCloner.V(1, 16, 425941775, null), 600, 'ȁ');
            SampleTypeC.v<System.Windows.Forms.Control>(controls.panelLeft, 905, 991).Add(controls.panelRight);
            SampleTypeC.v<System.Windows.Forms.Control>(controls.panelLeft, 85, 3).Add(this.contentPanel);
            LoginForm.SetDock<System.Windows.Forms.Control>(controls.panelLeft, System.Windows.Forms.DockStyle.Fill, '̥', 837);
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(controls.panelLeft, new System.Drawing.Point(0, 75), 399, 468);
            controls.panelLeft.Name = CollectionCloner.V(1, 19, 425939275, null);
            controls.panelLeft.Size = new System.Drawing.Size(523, 315);
            controls.panelLeft.TabIndex = 1;
            controls.panelLeft.Visible = false;
            controls.panelRight.Dock = System.Windows.Forms.DockStyle.Bottom;
            controls.panelRight.Location = new System.Drawing.Point(0, 305);
            controls.panelRight.Name = ExtensionHelpers.k(387218525, 26, 4);
            controls.panelRight.Size = new System.Drawing.Size(523, 10);
            controls.panelRight.TabIndex = 1;
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(20, 1361769962, 15, 2);
            this.contentPanel.Size = new System.Drawing.Size(523, 315);
            this.contentPanel.TabIndex = 0;
            controls.radioThird.AutoSize = true;
            controls.radioThird.Location = new System.Drawing.Point(411, 38);
            controls.radioThird.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(29, 1361769659, 8, 8);
            controls.radioThird.Size = new System.Drawing.Size(69, 17);
            controls.radioThird.TabIndex = 7;
            controls.radioThird.TabStop = true;
            controls.radioThird.Text = StringCodec.ResolveString(3, '\u001D', 1527786808);
            controls.radioThird.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(controls.panelLeft);
            this.Controls.Add(headerPanel);
            this.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 2, 12L, 296617024);
            this.Size = new System.Drawing.Size(523, 390);
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            controls.panelLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initialized by a field initializer, which runs before the constructor body, so
        /// InitializeComponent can assign into it.
        /// </summary>
        private DelimiterSettingsDialog.ControlSet controls = new DelimiterSettingsDialog.ControlSet();

        /// <summary>
        /// Order matters: host must be set before InitializePanels passes it to several view
        /// constructors, and InitializePanels needs the radios and contentPanel that
        /// InitializeComponent creates.
        /// </summary>
        public PreferencePanel(HostForm host)
        {
            this.host = host;
            InitializeComponent();
            InitializePanels();
        }

        /// <summary>
        /// Returns false before any radio has been handled; otherwise the active view's J() result
        /// decides.
        /// </summary>
        public bool CanProceed()
        {
            if (activeView != null)
            {
                return activeView.J();
            }
            return false;
        }

        public string GetLabel()
        {
            return ExecAction.DecryptString(7, null, 531695225, 4);
        }

        public string GetPreferenceName()
        {
            return ConfigHolder.TypeLookup.h(1, typeof(Velrinia.WebSpider.ParsingPreference.oS), null, 2095202314);
        }

        /// <summary>
        /// Always true, so validation adds no checks beyond CanProceed.
        /// </summary>
        public bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Every branch of SaveItems that creates a new entry ends here: it runs j on group.u and
        /// then passes the new entry to v.
        /// </summary>
        private static void SetSingleItem(ItemGroup group, EntityBase item)
        {
            group.u.j();
            group.u.v(item);
        }

        /// <summary>
        /// Picks a branch by checking the radios in this order: date, second, first, time range,
        /// third. If none is checked it throws before SaveCheckedState runs. For the date, second
        /// and time-range branches, every matching entry in items.u gets the view's values, not
        /// only the first. A new entry is built only when none matched.
        /// </summary>
        public bool SaveItems()
        {
            ItemGroup items = (ItemGroup)host.hS();
            // If several Bootstrap entries exist, PullValue runs once for each of them.
            if (ExecAction.IsChecked<System.Windows.Forms.RadioButton>(radioDate, 489, 501))
            {
                bool found = false;
                foreach (EntityBase item in items.u)
                {
                    if (item is Bootstrap)
                    {
                        found = true;
                        controls.optionsModel.PullValue(item as Bootstrap);
                    }
                }
                if (!found)
                {
                    Bootstrap value = new Bootstrap();
                    controls.optionsModel.PullValue(value);
                    SetSingleItem(items, value);
                }
            }
            else if (ExecAction.IsChecked<System.Windows.Forms.RadioButton>(controls.radioSecond, 890, 870))
            {
                bool found = false;
                foreach (EntityBase item in items.u)
                {
                    if (item is ArchiveEntity)
                    {
                        found = true;
                        archivePanel.SaveToJob(item as ArchiveEntity);
                    }
                }
                if (!found)
                {
                    ArchiveEntity archive = new ArchiveEntity();
                    archivePanel.SaveToJob(archive);
                    SetSingleItem(items, archive);
                }
            }
            else if (ExecAction.IsChecked<System.Windows.Forms.RadioButton>(controls.radioFirst, 1003, 1015))
            {
                // found becomes true only when an entry of the kind picked by the sub-radio
                // exists. For example, if the list holds only a ProxyEntity while primaryRadio is
                // checked, nothing is written in the loop, and the block below creates a
                // CollectionCloner.
                bool found = false;
                // When host.GetOptions().y is true, existing entries are never reused; control falls
                // through to the remove-and-create path below.
                if (!host.GetOptions().y)
                {
                    foreach (EntityBase item in items.u)
                    {
                        if (item is CollectionCloner)
                        {
                            if (ExecAction.IsChecked<System.Windows.Forms.RadioButton>(controls.selectionModel.primaryRadio, 487, 507))
                            {
                                found = true;
                                controls.selectionModel.SaveState(item);
                            }
                        }
                        else if (item is ProxyEntity)
                        {
                            if (ExecAction.IsChecked<System.Windows.Forms.RadioButton>(controls.selectionModel.secondaryRadio, 819, 815))
                            {
                                found = true;
                                controls.selectionModel.SaveState(item);
                            }
                        }
                    }
                }
                // Reached when no existing entry of the chosen kind was written to, including
                // always when host.GetOptions().y is true. Both CollectionCloner and ProxyEntity entries
                // are removed first, so the list never keeps the kind the user did not pick.
                if (!found)
                {
                    // Walks indices downward from items.u.m − 1 to 0. For example, m = 3 visits 2,
                    // 1, 0, and calls M for each index that holds either of the two kinds.
                    for (int index = items.u.m - 1; index > -1; index--)
                    {
                        EntityBase existing = items.u[index];
                        if (existing is CollectionCloner)
                        {
                            items.u.M(index);
                        }
                        else if (existing is ProxyEntity)
                        {
                            items.u.M(index);
                        }
                    }
                    EntityBase created = null;
                    if (ExecAction.IsChecked<System.Windows.Forms.RadioButton>(controls.selectionModel.primaryRadio, 759, 747))
                    {
                        CollectionCloner cloner = new CollectionCloner();
                        created = cloner;
                        controls.selectionModel.SaveState(cloner);
                    }
                    else if (ExecAction.IsChecked<System.Windows.Forms.RadioButton>(controls.selectionModel.secondaryRadio, 821, 809))
                    {
                        ProxyEntity proxy = new ProxyEntity();
                        created = proxy;
                        controls.selectionModel.SaveState(proxy);
                    }
                    else
                    {
                        // Reached when radioFirst is checked but neither sub-radio of
                        // selectionModel is, so nothing is created and SetSingleItem is skipped.
                        throw new System.Exception(ExtensionHelpers.k(387214521, 7, 6));
                    }
                    SetSingleItem(items, created);
                }
            }
            else if (ExecAction.IsChecked<System.Windows.Forms.RadioButton>(radioTimeRange, 341, 329))
            {
                bool found = false;
                foreach (EntityBase item in items.u)
                {
                    if (item is TimeoutSettings)
                    {
                        found = true;
                        rangePanel.LoadFrom(item as TimeoutSettings);
                    }
                }
                if (!found)
                {
                    TimeoutSettings settings = new TimeoutSettings();
                    rangePanel.LoadFrom(settings);
                    SetSingleItem(items, settings);
                }
            }
            else if (controls.radioThird.Checked)
            {
                controls.tableModel.N();
            }
            else
            {
                throw new System.Exception(ConfigHolder.TypeLookup.h(2, typeof(StrikeButton), null, 2095202539));
            }
            // Runs after every branch that does not throw, so the state panel's checks are saved
            // whichever view was active.
            controls.stateModel.SaveCheckedState();
            return true;
        }

        public System.Windows.Forms.Control GetDefaultControl()
        {
            return controls.lblHeader;
        }

        /// <summary>
        /// Scans items.u in order and stops at the first entry of a known kind, so with a
        /// TimeoutSettings followed by a Bootstrap the time-range radio wins. Setting Checked
        /// afterwards raises OnRadioCheckedChanged, which shows the matching view.
        /// </summary>
        public void ApplySelection()
        {
            System.Windows.Forms.ButtonBase selected = null;
            object group = host.hS();
            foreach (EntityBase item in (group as ItemGroup).u)
            {
                if (item is Bootstrap)
                {
                    selected = radioDate;
                    controls.optionsModel.PushValue(item as Bootstrap);
                    break;
                }
                else if (item is ArchiveEntity)
                {
                    selected = controls.radioSecond;
                    archivePanel.ApplyJob(item as ArchiveEntity);
                    break;
                }
                else if (item is CollectionCloner || item is ProxyEntity)
                {
                    selected = controls.radioFirst;
                    controls.selectionModel.LoadFromModel(item);
                    break;
                }
                else if (item is TimeoutSettings)
                {
                    selected = radioTimeRange;
                    rangePanel.SaveTo(item);
                    break;
                }
            }
            // Runs whether or not a matching entry was found, before any radio is checked.
            controls.stateModel.LoadCheckedState();
            // selected stays null when no entry matched, and null fails this type test. The task
            // picker is then used only if host.hp() is false and host.hg() is not null; otherwise
            // every selector stays unchecked.
            if (!(selected is System.Windows.Forms.RadioButton))
            {
                if (!host.hp())
                {
                    if (host.hg() != null)
                    {
                        controls.tableModel.LoadSelectedItem();
                        ConstraintBuilder.DecodeHelpers.SetChecked<System.Windows.Forms.RadioButton>(controls.radioThird, true, 'υ', 1003);
                    }
                }
            }
            else
            {
                ((System.Windows.Forms.RadioButton)selected).Checked = true;
            }
        }

        internal CredentialsPanel GetTree()
        {
            return controls.stateModel;
        }

        /// <summary>
        /// Each view gets the same slot in itemModels as its position in the selector, and each
        /// radio's Tag points to its view. OnRadioCheckedChanged relies on both links: it compares
        /// Tags against itemModels to decide which view to show.
        /// </summary>
        private void InitializePanels()
        {
            controls.optionsModel = new DateInputControl();
            archivePanel = new OptionsPanel2(host);
            controls.selectionModel = new OptionsPanel(host);
            rangePanel = new DateTimeRangePanel();
            controls.tableModel = new TaskPicker(host);
            // Shared by all views; OnRadioCheckedChanged moves it and stateModel between
            // contentPanel and selectionModel.
            controls.groupBoxOptions = new System.Windows.Forms.GroupBox();
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(controls.groupBoxOptions, new System.Drawing.Point(0, 165), 749, 694);
            DelimiterSettingsDialog.SetHeight<System.Windows.Forms.Control>(controls.groupBoxOptions, 2, 230, 213);
            // The width comes from ItemCollection.GetControlSize on contentPanel, so it follows
            // the content area's size at this point.
            OptionsPanel2.SetControlWidth<System.Windows.Forms.Control>(controls.groupBoxOptions, ItemCollection.GetControlSize<System.Windows.Forms.Control>(this.contentPanel, 'Ǯ', 'Ɔ'), 'Ǎ', 473);
            controls.stateModel = new CredentialsPanel(host);
            ControlHelpers7.SetLocation<System.Windows.Forms.Control>(controls.stateModel, new System.Drawing.Point(0, 170), 474, 385);
            controls.itemModels = new IOptionsView[5];
            controls.itemModels[0] = controls.optionsModel;
            controls.itemModels[1] = archivePanel;
            controls.itemModels[2] = controls.selectionModel;
            controls.itemModels[3] = rangePanel;
            controls.itemModels[4] = controls.tableModel;
            SampleTypeC.v<System.Windows.Forms.Control>(this.contentPanel, 647, 721).Add(controls.optionsModel);
            SampleTypeC.v<System.Windows.Forms.Control>(this.contentPanel, 456, 414).Add(archivePanel);
            SampleTypeC.v<System.Windows.Forms.Control>(this.contentPanel, 788, 834).Add(controls.selectionModel);
            SampleTypeC.v<System.Windows.Forms.Control>(this.contentPanel, 309, 355).Add(rangePanel);
            SampleTypeC.v<System.Windows.Forms.Control>(this.contentPanel, 24, 78).Add(controls.tableModel);
            SampleTypeC.v<System.Windows.Forms.Control>(this.contentPanel, 27, 77).Add(controls.groupBoxOptions);
            SampleTypeC.v<System.Windows.Forms.Control>(this.contentPanel, 236, 186).Add(controls.stateModel);
            // radioDate's link to optionsModel goes through Equality.TypeHolderB.W, while the
            // other four radios set Tag directly.
            Equality.TypeHolderB.W<System.Windows.Forms.Control, object>(radioDate, controls.optionsModel, 423, 420);
            controls.radioSecond.Tag = archivePanel;
            controls.radioFirst.Tag = controls.selectionModel;
            radioTimeRange.Tag = rangePanel;
            controls.radioThird.Tag = controls.tableModel;
            AttachRadioHandlers();
            // Puts initial focus on the header label, the same control GetDefaultControl returns.
            this.ActiveControl = controls.lblHeader;
        }

        /// <summary>
        /// Attaches OnRadioCheckedChanged to each RadioButton among headerPanel's children except
        /// radioNone, so the selectors and radioThird all switch views. Non-radio children such as
        /// the label and separator are skipped.
        /// </summary>
        private void AttachRadioHandlers()
        {
            System.MulticastDelegate handler = new System.EventHandler(OnRadioCheckedChanged);
            System.Collections.IEnumerator enumerator = TimeoutOptions.GetElementEnumerator<System.Windows.Forms.Layout.ArrangedElementCollection>(SampleTypeC.v<System.Windows.Forms.Control>(headerPanel, 752, 678), 98, 124);
            try
            {
                while (enumerator.MoveNext())
                {
                    System.Windows.Forms.Control control = (System.Windows.Forms.Control)enumerator.Current;
                    if (control is System.Windows.Forms.RadioButton)
                    {
                        if (control != radioNone)
                        {
                            ControlHelpers2.t<System.EventHandler, System.Windows.Forms.RadioButton>((System.Windows.Forms.RadioButton)control, (System.EventHandler)handler, 827, '̳');
                        }
                    }
                }
            }
            finally
            {
                // The enumerator is disposed in finally only if it implements IDisposable, so the
                // loop cleans up even when attaching a handler throws.
                System.IDisposable disposable = enumerator as System.IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the radio being cleared and for the one being set. The
        /// early return for an unchecked sender means the body runs once per switch, for the newly
        /// checked radio.
        /// </summary>
        private void OnRadioCheckedChanged(object sender, System.EventArgs e)
        {
            object radio = sender as System.Windows.Forms.RadioButton;
            if (radio is System.Windows.Forms.RadioButton)
            {
                if (!ExecAction.IsChecked<System.Windows.Forms.RadioButton>(radio as System.Windows.Forms.RadioButton, 955, 935))
                {
                    return;
                }
                object previous = activeView;
                activeView = CookieCrawler.GetTag<System.Windows.Forms.Control>((System.Windows.Forms.RadioButton)radio, 815, 805) as IOptionsView;
                // Passes the previous view's z() result to the new view's a(). This is skipped on
                // the first switch, when there is no previous view, and when the Tag is not an
                // IOptionsView.
                if (previous is IOptionsView && activeView != null)
                {
                    activeView.a((previous as IOptionsView).z());
                }
                // Exactly the view whose reference equals the sender's Tag becomes visible; the
                // other four are hidden.
                foreach (System.Windows.Forms.Control view in controls.itemModels)
                {
                    ControlHelpers4.SetVisible<System.Windows.Forms.Control>(view, (object)view == CookieCrawler.GetTag<System.Windows.Forms.Control>(radio as System.Windows.Forms.RadioButton, 532, 542), 582, 620);
                }
                // When the selection view is chosen, the shared group box and state panel move
                // inside it; for every other view they go back into contentPanel. Both are then
                // hidden.
                System.Windows.Forms.Control parent = ((object)controls.selectionModel == CookieCrawler.GetTag<System.Windows.Forms.Control>(radio as System.Windows.Forms.RadioButton, 752, 762)) ? (System.Windows.Forms.Control)controls.selectionModel : this.contentPanel;
                SampleTypeC.v<System.Windows.Forms.Control>(parent, 849, 775).Add(controls.groupBoxOptions);
                SampleTypeC.v<System.Windows.Forms.Control>(parent, 349, 267).Add(controls.stateModel);
                ControlHelpers4.SetVisible<System.Windows.Forms.Control>(controls.groupBoxOptions, false, 105, 67);
                ControlHelpers4.SetVisible<System.Windows.Forms.Control>(controls.stateModel, false, 972, 998);
                // Shows the separator and panelLeft only on the first handled check, since
                // panelLeft starts hidden.
                if (!this.separatorBox.Visible)
                {
                    this.separatorBox.Visible = true;
                    controls.panelLeft.Visible = true;
                }
                // Tells the host whether it may go on; false when the Tag was not an IOptionsView.
                host.ya(activeView != null && activeView.J());
            }
        }

        /// <summary>
        /// Runs Bootstrap.Q once, before any member of PreferencePanel is first used.
        /// </summary>
        static PreferencePanel()
        {
            Bootstrap.Q();
        }

        /// <summary>
        /// Writes the start element only when (salt ^ key) − 108 is 0, for example key 100 and salt
        /// 8, since 100 ^ 8 = 108. Otherwise it does nothing. A non-string name makes the cast
        /// throw.
        /// </summary>
        internal static void WriteElement<T0, T1>(T1 writer, T0 name, char key, short salt) where T0 : class where T1 : System.Xml.XmlWriter
        {
            if ((salt ^ key) - 108 == 0)
            {
                writer.WriteStartElement((string)(object)name);
            }
        }

        /// <summary>
        /// Sets Anchor only when key ^ salt equals 13, for example 9 and 4, since 9 ^ 4 = 13; any
        /// other pair leaves the control unchanged.
        /// </summary>
        internal static void SetAnchor<T0>(T0 control, System.Windows.Forms.AnchorStyles anchor, short key, short salt) where T0 : System.Windows.Forms.Control
        {
            if ((key ^ salt) - 13 == 0)
            {
                control.Anchor = anchor;
            }
        }

        /// <summary>
        /// Returns IntPtr.Zero when key ^ salt is not 21. For example, 16 ^ 5 = 21 returns the raw
        /// handle.
        /// </summary>
        internal static System.IntPtr GetHandle<T0>(T0 handle, int key, char salt) where T0 : System.Runtime.InteropServices.SafeHandle
        {
            System.IntPtr result = System.IntPtr.Zero;
            if ((key ^ salt) - 21 == 0)
            {
                result = handle.DangerousGetHandle();
            }
            return result;
        }

        /// <summary>
        /// Changes ShowToolTips only when key ^ salt equals 82; any other pair leaves the toolbar
        /// as it was.
        /// </summary>
        internal static void SetShowToolTips<T0>(T0 toolBar, bool show, char key, short salt) where T0 : System.Windows.Forms.ToolBar
        {
            if ((key ^ salt) - 82 == 0)
            {
                toolBar.ShowToolTips = show;
            }
        }

        /// <summary>
        /// Returns null instead of a hash when salt ^ key is not 36, so callers must handle null.
        /// </summary>
        internal static byte[] ComputeHash<T0>(T0 algorithm, byte[] data, char key, char salt) where T0 : System.Security.Cryptography.HashAlgorithm
        {
            byte[] hash = null;
            if ((salt ^ key) - 36 == 0)
            {
                hash = algorithm.ComputeHash(data);
            }
            return hash;
        }

        /// <summary>
        /// Returns null when key ^ salt is not 69; otherwise it returns the browser's current
        /// DocumentTitle.
        /// </summary>
        internal static string GetDocumentTitle<T0>(T0 browser, char key, short salt) where T0 : System.Windows.Forms.WebBrowser
        {
            string title = null;
            if ((key ^ salt) - 69 == 0)
            {
                title = browser.DocumentTitle;
            }
            return title;
        }

        /// <summary>
        /// Sets WindowState only when key ^ salt equals 10; with any other pair the call has no
        /// effect.
        /// </summary>
        internal static void SetWindowState<T0>(T0 form, System.Windows.Forms.FormWindowState state, char key, int salt) where T0 : System.Windows.Forms.Form
        {
            if ((key ^ salt) - 10 == 0)
            {
                form.WindowState = state;
            }
        }

        /// <summary>
        /// Holds the tab pages, lists, buttons, pictures and data objects of a form as internal
        /// fields, and its empty constructor leaves every one of them null.
        /// </summary>
        internal sealed class FormControls
        {
            internal System.Windows.Forms.TabPage generalTab;

            internal System.Windows.Forms.TabPage advancedTab;

            internal System.Windows.Forms.TabPage networkTab;

            internal System.Windows.Forms.TabPage logTab;

            internal HeaderGroupBox hostList;

            internal System.Windows.Forms.CheckBox autoStartCheck;

            internal System.Windows.Forms.Label statusLabel;

            internal HeaderGroupBox pathList;

            internal System.Windows.Forms.CheckBox verboseCheck;

            internal HeaderGroupBox filterList;

            internal HeaderGroupBox headerList;

            internal System.Windows.Forms.CheckBox enabledCheck;

            internal System.Windows.Forms.Label titleLabel;

            internal System.Windows.Forms.Label descriptionLabel;

            internal System.Windows.Forms.Label countLabel;

            internal System.Windows.Forms.TextBox searchBox;

            internal System.Windows.Forms.TextBox pathBox;

            internal HeaderGroupBox ruleList;

            internal System.Windows.Forms.Label hintLabel;

            internal System.ComponentModel.Container components;

            internal System.Windows.Forms.Label nameLabel;

            internal ProjectHost2 dataSource;

            internal System.Windows.Forms.Button addButton;

            internal System.Windows.Forms.ColumnHeader nameColumn;

            internal System.Windows.Forms.ColumnHeader valueColumn;

            internal System.Windows.Forms.Button removeButton;

            internal System.Windows.Forms.PictureBox iconPicture;

            internal System.Windows.Forms.PictureBox logoPicture;

            internal System.Windows.Forms.PictureBox bannerPicture;

            internal System.Windows.Forms.PictureBox thumbPicture;

            internal System.Windows.Forms.PictureBox previewPicture;

            internal System.Windows.Forms.PictureBox statusPicture;

            internal System.Windows.Forms.CheckBox debugCheck;

            internal System.Windows.Forms.CheckBox cacheCheck;

            internal System.Windows.Forms.ComboBox modeCombo;

            internal System.Windows.Forms.Button applyButton;

            internal Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext appContext;

            internal FormControls()
            {
            }
        }
    }
}

/*
 * Lets the user edit a recurring schedule on one of two model types and write it back. One mode
 * pairs each combo with a hidden checked list that drops down below it; the other turns three
 * combos into single-choice drop-down lists. LoadFromModel picks the primary or secondary radio by
 * the model's type and pushes its bit flags and day numbers into the controls. SaveState reads the
 * pickers and controls back into the same model type. The Tag field links each combo to its list,
 * and the host is told about validity whenever a combo's text or the primary radio changes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Utilities
{
    public class OptionsPanel : UserControl, IOptionsView
    {
        /// <summary>
        /// Value with the low 12 bits set (0xFFF), one bit for each LeftCheckList item after index
        /// 0.
        /// </summary>
        private const int AllMonths = 4095;
        /// <summary>
        /// Value with the low 7 bits set (0x7F), one bit for each weekdayList item after index 0.
        /// </summary>
        private const int AllWeekdays = 127;

        private HostForm host;
        /// <summary>
        /// Read once from the host's options in the constructor; it selects between two encodings
        /// in every Apply and Read method, so it must not change after construction.
        /// </summary>
        private bool simpleMode;
        private Label dateLabel;
        private DateTimePicker timePicker;
        private CheckedListBox weekList;
        private CheckedListBox weekdayList;
        private ComboBox weekCombo;
        internal RadioButton primaryRadio;
        internal RadioButton secondaryRadio;
        /// <summary>
        /// Holds the controls shared through designer, including DatePicker, the four combos and
        /// the left and right check lists, alongside this panel's own fields.
        /// </summary>
        private ConstraintBuilder.MissingPageException.DesignerControls designer = new ConstraintBuilder.MissingPageException.DesignerControls();

        public OptionsPanel(HostForm c)
        {
            host = c;
            // simpleMode must be set before InitializeLists, which branches on it.
            simpleMode = c.GetOptions().SimpleMode;
            InitializeComponent();
            InitializeLists();
            // In simple mode the primary radio's caption is cut at a marker and given a different
            // ending; the strings are resolved at run time.
            if (simpleMode && primaryRadio.Text.Contains(StringDecoder.DecodeString(1133277350, 2L, 4, 14L)))
            {
                primaryRadio.Text = primaryRadio.Text.Substring(0, primaryRadio.Text.IndexOf(StringDecoder.DecodeString(1133277344, 11L, 2, 10L))) + StringDecoder.DecodeString(1133278725, 12L, 5, 4L);
            }
            // Brings the enabled state and the host's validity flag in line with the starting
            // radio state.
            OnRadioChanged(null, null);
            designer.FirstCombo.Focus();
        }

        private void InitializeLists()
        {
            // In the default mode every combo is linked to a pop-up checked list.
            if (!simpleMode)
            {
                PlaceList(designer.LeftCheckList, designer.FirstCombo);
                PlaceList(designer.RightCheckList, designer.SecondCombo);
                PlaceList(weekList, weekCombo);
                PlaceList(weekdayList, designer.ThirdCombo);
                return;
            }
            // In simple mode only the first combo keeps a pop-up list. The others get fixed
            // entries whose positions are decoded by the Apply and Read methods.
            PlaceList(designer.LeftCheckList, designer.FirstCombo);
            // Items 1..31 are added in order, so the index is always the day number minus one.
            for (int day = 1; day < 32; day++)
            {
                designer.SecondCombo.Items.Add(day);
            }
            weekCombo.Items.AddRange(new object[]
            {
                StringCodec.ResolveString(6, '¡', 1527785314),
                StringDecoder3.DecodeString(4, 1820857640, null),
                StringCodec.ResolveString(5, '8', 1527785337),
                StringDecoder3.DecodeString(8, 1820857645, null),
                ExecAction.DecryptString(0, null, 531696090, 7)
            });
            designer.ThirdCombo.Items.AddRange(new object[]
            {
                ConfigHolder.TypeLookup.GetString(4, typeof(PatternMatcher), null, 2095206156),
                CollectionCloner.GetString(5, 3, 425940627, null),
                ConfigHolder.TypeLookup.GetString(7, typeof(SymmetricCrypto.SymmetricCryptographyProviderEnum), null, 2095206168),
                CollectionCloner.GetString(5, 15, 425940649, null),
                ConfigHolder.TypeLookup.GetString(5, typeof(Velrinia.WebSpider.ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM), null, 2095206374),
                CollectionCloner.GetString(2, 24, 425940641, null),
                ConfigHolder.TypeLookup.GetString(5, typeof(NativeHandleInfo), null, 2095206383)
            });
            // DropDownList stops free typing, so SelectedIndex is the only value these combos
            // carry.
            designer.SecondCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            weekCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            designer.ThirdCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public void ApplySelectedIndexes(CollectionCloner c)
        {
            if (simpleMode)
            {
                if (c.Indexes != null && c.Indexes.Length > 0)
                {
                    // Only the first entry is used. Indexes {15} selects index 14, the item 15.
                    designer.SecondCombo.SelectedIndex = c.Indexes[0] - 1;
                }
                return;
            }
            // This clears the selection highlight, not the check marks.
            designer.RightCheckList.ClearSelected();
            if (c.Indexes != null)
            {
                foreach (int index in c.Indexes)
                {
                    // Day numbers start at 1 and items at 0, so day 5 checks item 4.
                    designer.RightCheckList.SetItemChecked(index - 1, true);
                }
            }
            if (c.IncludeLast)
            {
                // The last item (index 31) stands for IncludeLast, not for a day number.
                designer.RightCheckList.SetItemChecked(designer.RightCheckList.Items.Count - 1, true);
            }
            // Rebuilds the linked combo's text from the new checks and hides the list.
            OnListLostFocus(designer.RightCheckList, null);
        }

        public void ApplyFlagChecks(ProxyEntity c)
        {
            int flags = (int)c.Flags;
            if (simpleMode)
            {
                // Index 6 stands for bit 0, and index k (0..5) stands for bit k+1. Only one value
                // survives, and a higher bit wins. Flags 4 gives index 1, and flags 3 gives index
                // 0 because bit 1 overrides bit 0.
                int index = 0;
                if ((flags & 1) != 0)
                {
                    index = 6;
                }
                for (int bit = 1; bit < 7; bit++)
                {
                    if ((flags & (1 << bit)) != 0)
                    {
                        index = bit - 1;
                    }
                }
                designer.ThirdCombo.SelectedIndex = index;
                return;
            }
            // Item 0 is checked when any of the seven bits is set. The loop at 128 then clears it
            // unless every item is checked, so flags 127 checks everything and flags 5 checks only
            // items 1 and 3.
            weekdayList.SetItemChecked(0, (flags & AllWeekdays) != 0);
            for (int item = 1; item < 8; item++)
            {
                weekdayList.SetItemChecked(item, (flags & (1 << (item - 1))) != 0);
            }
            for (int item = 1; item < weekdayList.Items.Count; item++)
            {
                if (!weekdayList.GetItemChecked(item))
                {
                    weekdayList.SetItemChecked(0, false);
                    break;
                }
            }
            OnListLostFocus(weekdayList, null);
        }

        public void ApplyMaskChecks(ProxyEntity c)
        {
            int mask = (int)c.MaskFlags;
            if (simpleMode)
            {
                int index = 0;
                // Selects the highest set bit among bits 0..4. A mask of 0 leaves index 0, and
                // mask 6 gives index 2.
                for (int bit = 0; bit < 5; bit++)
                {
                    if ((mask & (1 << bit)) != 0)
                    {
                        index = bit;
                    }
                }
                weekCombo.SelectedIndex = index;
                return;
            }
            for (int item = 0; item < 5; item++)
            {
                weekList.SetItemChecked(item, (mask & (1 << item)) != 0);
            }
            OnListLostFocus(weekList, null);
        }

        public void ApplyExtendedFlags(DisplayMode c)
        {
            int flags = (int)c;
            // Same scheme as the week-day list: item 0 is the "all" entry and is kept only when
            // all 12 bits are set.
            designer.LeftCheckList.SetItemChecked(0, (flags & AllMonths) != 0);
            for (int item = 1; item < 13; item++)
            {
                designer.LeftCheckList.SetItemChecked(item, (flags & (1 << (item - 1))) != 0);
            }
            for (int item = 1; item < designer.LeftCheckList.Items.Count; item++)
            {
                if (!designer.LeftCheckList.GetItemChecked(item))
                {
                    designer.LeftCheckList.SetItemChecked(0, false);
                    break;
                }
            }
            OnListLostFocus(designer.LeftCheckList, null);
        }

        public void LoadFromModel(EntityBase c)
        {
            // The model type decides which radio is checked. Setting Checked raises
            // CheckedChanged, so OnRadioChanged runs before the values are filled.
            CollectionCloner schedule = c as CollectionCloner;
            if (schedule != null)
            {
                primaryRadio.Checked = true;
                ApplySelectedIndexes(schedule);
                ApplyExtendedFlags(schedule.Mode);
            }
            else
            {
                ProxyEntity entity = c as ProxyEntity;
                if (entity == null)
                {
                    // Any other model type is rejected, and its string form is added to the
                    // message.
                    throw new Exception(ControlHelpers2.ResourceDecoder.DecodeString(8, 1336372886, 10L) + Convert.ToString(c));
                }
                secondaryRadio.Checked = true;
                ApplyFlagChecks(entity);
                ApplyMaskChecks(entity);
                ApplyExtendedFlags(entity.Mode);
            }
            DateTimeRangePanel.ApplyToPicker(c, designer.DatePicker, timePicker);
        }

        public void ReadSelectedIndexes(CollectionCloner c)
        {
            if (simpleMode)
            {
                // With no selection, SelectedIndex is -1, so the stored value is 0.
                c.Indexes = new int[] { designer.SecondCombo.SelectedIndex + 1 };
                return;
            }
            ArrayList checkedDays = new ArrayList();
            // Only items 0..30 are days. Item 31 is read separately as IncludeLast.
            for (int day = 0; day < 31; day++)
            {
                if (designer.RightCheckList.GetItemChecked(day))
                {
                    checkedDays.Add(day + 1);
                }
            }
            // When no day is checked, Indexes becomes null rather than an empty array, and
            // ApplySelectedIndexes accepts both.
            int[] indexes = null;
            if (checkedDays.Count > 0)
            {
                indexes = new int[checkedDays.Count];
                for (int i = 0; i < indexes.Length; i++)
                {
                    indexes[i] = (int)checkedDays[i];
                }
            }
            c.Indexes = indexes;
            c.IncludeLast = designer.RightCheckList.GetItemChecked(designer.RightCheckList.Items.Count - 1);
        }

        public void ReadFlagChecks(ProxyEntity c)
        {
            int flags = 0;
            if (simpleMode)
            {
                int selected = designer.ThirdCombo.SelectedIndex;
                // Reverse of the ApplyFlagChecks mapping: index 6 gives flag 1, index 2 gives 1<<3
                // = 8, and no selection (-1) gives 0.
                if (selected == 6)
                {
                    flags = 1;
                }
                else if (selected >= 0 && selected < 6)
                {
                    flags = 1 << (selected + 1);
                }
            }
            else
            {
                if (weekdayList.GetItemChecked(0))
                {
                    // A checked "all" item sets all seven bits whatever the other items show.
                    flags |= AllWeekdays;
                }
                for (int item = 1; item < 8; item++)
                {
                    if (weekdayList.GetItemChecked(item))
                    {
                        flags |= 1 << (item - 1);
                    }
                }
            }
            c.Flags = (JobFlags)flags;
        }

        public void ReadHeaderFlags(ProxyEntity c)
        {
            int mask = 0;
            if (simpleMode)
            {
                int selected = weekCombo.SelectedIndex;
                // Index k gives the single bit 1<<k. An out-of-range or empty selection leaves the
                // mask 0.
                if (selected >= 0 && selected < 5)
                {
                    mask = 1 << selected;
                }
            }
            else
            {
                for (int item = 0; item < 5; item++)
                {
                    if (weekList.GetItemChecked(item))
                    {
                        mask |= 1 << item;
                    }
                }
            }
            c.MaskFlags = (StatusLabelHolder)mask;
        }

        public DisplayMode ReadExtendedFlags()
        {
            int result = 0;
            if (designer.LeftCheckList.GetItemChecked(0))
            {
                // A checked item 0 sets all 12 bits at once. Item n sets bit n-1.
                result |= AllMonths;
            }
            for (int item = 1; item < 13; item++)
            {
                if (designer.LeftCheckList.GetItemChecked(item))
                {
                    result |= 1 << (item - 1);
                }
            }
            return (DisplayMode)result;
        }

        public void SaveState(EntityBase c)
        {
            // Date and time are written first, for either model type.
            DateTimeRangePanel.ReadFromPickers(c, designer.DatePicker, timePicker);
            CollectionCloner schedule = c as CollectionCloner;
            if (schedule != null)
            {
                ReadSelectedIndexes(schedule);
                schedule.Mode = ReadExtendedFlags();
                return;
            }
            ProxyEntity entity = c as ProxyEntity;
            if (entity != null)
            {
                ReadFlagChecks(entity);
                ReadHeaderFlags(entity);
                entity.Mode = ReadExtendedFlags();
                return;
            }
            // Mirrors LoadFromModel. A model that is neither type throws after the date and time
            // have already been written.
            throw new Exception(ControlHelpers2.ResourceDecoder.DecodeString(0, 1336372894, 14L) + Convert.ToString(c));
        }

        public static void LinkControl(Control c, Control d)
        {
            // Two-way link: a combo finds its list through Tag, and OnListLostFocus finds the
            // combo the same way.
            c.Tag = d;
            d.Tag = c;
        }

        private void PlaceList(CheckedListBox c, Control d)
        {
            // Puts the list directly under the combo, at the same X and at Y plus the combo's
            // height.
            c.Location = new Point(d.Location.X, d.Location.Y + d.Height);
            LinkControl(d, c);
            c.LostFocus += new EventHandler(OnListLostFocus);
        }

        public bool HasValidSelection()
        {
            // FirstCombo showing one specific resolved string means no choice was made, whichever
            // radio is checked.
            if (designer.FirstCombo.Text.Equals(StringCodec.ResolveString(7, 'ÿ', 1527787338)))
            {
                return false;
            }
            if (primaryRadio.Checked)
            {
                return !designer.SecondCombo.Text.Equals(StringCodec.ResolveString(0, 'È', 1527787341));
            }
            // With neither radio checked the selection is invalid.
            if (!secondaryRadio.Checked)
            {
                return false;
            }
            if (weekCombo.Text.Equals(StringCodec.ResolveString(1, 'î', 1527787340)))
            {
                return false;
            }
            return !designer.ThirdCombo.Text.Equals(StringCodec.ResolveString(8, 'Ï', 1527787333));
        }

        public DateTime GetDateTime()
        {
            // Combines the date part of one picker with the time part of the other. Milliseconds
            // are dropped.
            return new DateTime(designer.DatePicker.Value.Year, designer.DatePicker.Value.Month, designer.DatePicker.Value.Day, timePicker.Value.Hour, timePicker.Value.Minute, timePicker.Value.Second);
        }

        public void SetDateTime(DateTime c)
        {
            // A value whose year equals the default date's year counts as "unset", and the pickers
            // keep their current values.
            if (c.Year == TaskPicker.DefaultDate.Year)
            {
                return;
            }
            designer.DatePicker.Value = c;
            timePicker.Value = c;
        }

        bool IOptionsView.J()
        {
            return HasValidSelection();
        }

        DateTime IOptionsView.z()
        {
            return GetDateTime();
        }

        void IOptionsView.a(DateTime value)
        {
            SetDateTime(value);
        }

        public void OnListLostFocus(object c, EventArgs d)
        {
            CheckedListBox list = c as CheckedListBox;
            // Only lists linked through PlaceList have a Tag, so any other sender is ignored.
            if (list == null || list.Tag == null)
            {
                return;
            }
            string text = StringCodec.ResolveString(6, '¥', 1527787339);
            foreach (object item in list.CheckedItems)
            {
                // Items whose text starts with the given prefix, such as an "all" entry, are left
                // out of the summary.
                if (item.ToString().StartsWith(ConfigHolder.TypeLookup.GetString(4, typeof(NativeRecord), null, 2095206389)))
                {
                    continue;
                }
                text = text + item.ToString() + ControlHelpers2.ResourceDecoder.DecodeString(3, 1336372932, 13L);
            }
            // Removes the trailing separator left after the last item.
            text = text.TrimEnd(new char[] { ',', ' ' });
            ((Control)list.Tag).Text = text;
            // Hiding the list after writing the summary makes losing focus act like closing a
            // drop-down.
            list.Hide();
        }

        private void OnComboClick(object c, EventArgs d)
        {
            // In simple mode only the first combo opens a list. The others stay plain drop-down
            // lists.
            if (simpleMode && c != designer.FirstCombo)
            {
                return;
            }
            Control list = ((Control)c).Tag as Control;
            if (list != null)
            {
                list.Show();
                list.Focus();
            }
            // After the list is shown, it is moved back under its combo.
            if (c == designer.FirstCombo)
            {
                PlaceList(designer.LeftCheckList, designer.FirstCombo);
            }
            else if (c == designer.SecondCombo)
            {
                PlaceList(designer.RightCheckList, designer.SecondCombo);
            }
            else if (c == weekCombo)
            {
                PlaceList(weekList, weekCombo);
            }
            else if (c == designer.ThirdCombo)
            {
                PlaceList(weekdayList, designer.ThirdCombo);
            }
        }

        private void OnComboKeyPress(object c, KeyPressEventArgs d)
        {
            if (!simpleMode || c == designer.FirstCombo)
            {
                OnComboClick(c, null);
            }
        }

        private void OnListSelectionChanged(object c, EventArgs d)
        {
            CheckedListBox list = c as CheckedListBox;
            if (list == null || list.SelectedIndex < 0)
            {
                return;
            }
            // Checking or unchecking item 0 copies its state to every other item. Unchecking any
            // other item clears item 0. This handler is wired to the left list and the week-day
            // list.
            if (list.SelectedIndex == 0)
            {
                bool isChecked = list.GetItemChecked(0);
                for (int item = 1; item < list.Items.Count; item++)
                {
                    list.SetItemChecked(item, isChecked);
                }
                return;
            }
            if (!list.GetItemChecked(list.SelectedIndex))
            {
                list.SetItemChecked(0, false);
            }
        }

        private void OnRadioChanged(object c, EventArgs d)
        {
            // The day combo is usable only while the primary radio is checked.
            designer.SecondCombo.Enabled = primaryRadio.Checked;
            weekCombo.Enabled = !designer.ThirdCombo.Enabled;
            designer.ThirdCombo.Enabled = weekCombo.Enabled;
            // Only primaryRadio raises this handler, but its CheckedChanged also fires when the
            // user picks the secondary radio.
            host.SetValid(HasValidSelection());
        }

        private void OnPanelClick(object c, EventArgs d)
        {
            // A click on the panel background closes every open list and updates its combo's text.
            foreach (Control control in Controls)
            {
                if (control is CheckedListBox && control.Visible)
                {
                    OnListLostFocus(control, null);
                }
            }
        }

        private void OnComboTextChanged(object c, EventArgs d)
        {
            host.SetValid(HasValidSelection());
        }

        protected override void Dispose(bool c)
        {
            // Components is disposed only on an explicit Dispose, not from a finalizer.
            if (c && designer.Components != null)
            {
                designer.Components.Dispose();
            }
            base.Dispose(c);
        }

        /// <summary>
        /// Builds and lays out every control. All four checked lists start hidden and only appear
        /// through OnComboClick. Each combo's KeyPress, TextChanged and Click go to the handlers
        /// above. Only the left list and the week-day list get the select-all handler. List item
        /// order fixes the bit mapping: 13 items in the left list, 32 in the right one (31 days
        /// plus the last entry), 5 in the week list and 8 in the week-day list.
        /// </summary>
        private void InitializeComponent()
        {
            dateLabel = new Label();
            designer.DatePicker = new DateTimePicker();
            timePicker = new DateTimePicker();
            designer.StatusLabel = new Label();
            primaryRadio = new RadioButton();
            secondaryRadio = new RadioButton();
            designer.LeftCheckList = new CheckedListBox();
            designer.RightCheckList = new CheckedListBox();
            weekList = new CheckedListBox();
            weekdayList = new CheckedListBox();
            designer.FirstCombo = new ComboBox();
            designer.SecondCombo = new ComboBox();
            weekCombo = new ComboBox();
            designer.ThirdCombo = new ComboBox();
            SuspendLayout();

            dateLabel.AutoSize = true;
            dateLabel.Location = new Point(10, 10);
            dateLabel.Name = ExtensionHelpers.GetString(387218522, 1, 3);
            dateLabel.Size = new Size(32, 13);
            dateLabel.TabIndex = 0;
            dateLabel.Text = StringDecoder3.DecodeString(1, 1820857660, null);

            designer.DatePicker.Format = DateTimePickerFormat.Short;
            designer.DatePicker.Location = new Point(57, 6);
            designer.DatePicker.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(23, 1361769659, 3, 8);
            designer.DatePicker.Size = new Size(95, 20);
            designer.DatePicker.TabIndex = 1;

            timePicker.Format = DateTimePickerFormat.Time;
            timePicker.Location = new Point(158, 6);
            timePicker.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(27, 1361769966, 5, 6);
            timePicker.ShowUpDown = true;
            timePicker.Size = new Size(95, 20);
            timePicker.TabIndex = 2;

            designer.StatusLabel.AutoSize = true;
            designer.StatusLabel.Location = new Point(15, 48);
            designer.StatusLabel.Name = ConfigHolder.TypeLookup.GetString(7, typeof(AppSession.J), null, 2095204971);
            designer.StatusLabel.Size = new Size(45, 13);
            designer.StatusLabel.TabIndex = 3;
            designer.StatusLabel.Text = StringDecoder.DecodeString(1133277345, 3L, 6, 0L);

            primaryRadio.AutoSize = true;
            primaryRadio.Checked = true;
            primaryRadio.Location = new Point(18, 76);
            primaryRadio.Name = ConfigHolder.TypeLookup.GetString(6, typeof(StaticHolder), null, 2095205021);
            primaryRadio.Size = new Size(52, 17);
            primaryRadio.TabIndex = 5;
            primaryRadio.TabStop = true;
            primaryRadio.Text = ControlHelpers2.ResourceDecoder.DecodeString(5, 1336372935, 13L);
            primaryRadio.UseVisualStyleBackColor = true;
            primaryRadio.CheckedChanged += new EventHandler(OnRadioChanged);

            secondaryRadio.AutoSize = true;
            secondaryRadio.Location = new Point(18, 103);
            secondaryRadio.Name = StringCodec.ResolveString(4, 'S', 1527787314);
            secondaryRadio.Size = new Size(42, 17);
            secondaryRadio.TabIndex = 6;
            secondaryRadio.Text = ConfigHolder.TypeLookup.GetString(0, typeof(ResponseWrapper), null, 2095206397);
            secondaryRadio.UseVisualStyleBackColor = true;

            designer.LeftCheckList.BorderStyle = BorderStyle.FixedSingle;
            designer.LeftCheckList.CheckOnClick = true;
            designer.LeftCheckList.FormattingEnabled = true;
            designer.LeftCheckList.Items.AddRange(new object[]
            {
                StringDecoder3.DecodeString(0, 1820857654, null),
                StringCodec.ResolveString(5, 'þ', 1527785329),
                StringDecoder3.DecodeString(6, 1820857626, null),
                StringCodec.ResolveString(1, 'ø', 1527785231),
                StringDecoder3.DecodeString(4, 1820857619, null),
                StringCodec.ResolveString(8, 'ú', 1527785230),
                StringDecoder3.DecodeString(7, 1820857704, null),
                StringCodec.ResolveString(4, '\u007F', 1527785240),
                StringDecoder3.DecodeString(3, 1820857701, null),
                StringCodec.ResolveString(4, '4', 1527785233),
                StringDecoder3.DecodeString(0, 1820857727, null),
                StringCodec.ResolveString(8, 'Þ', 1527785249),
                StringDecoder3.DecodeString(1, 1820857712, null)
            });
            designer.LeftCheckList.Location = new Point(34, 210);
            designer.LeftCheckList.Name = CollectionCloner.GetString(0, 21, 425939390, null);
            designer.LeftCheckList.Size = new Size(200, 197);
            designer.LeftCheckList.TabIndex = 10;
            designer.LeftCheckList.Visible = false;
            designer.LeftCheckList.SelectedIndexChanged += new EventHandler(OnListSelectionChanged);

            designer.RightCheckList.BorderStyle = BorderStyle.FixedSingle;
            designer.RightCheckList.CheckOnClick = true;
            designer.RightCheckList.ColumnWidth = 55;
            designer.RightCheckList.FormattingEnabled = true;
            designer.RightCheckList.Items.AddRange(new object[]
            {
                ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(20, 1361769678, 7, 1),
                StringCodec.ResolveString(6, 'Ú', 1527787349),
                ConfigHolder.TypeLookup.GetString(0, typeof(ControlHelpers6), null, 2095205098),
                ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371242, 10L),
                CollectionCloner.GetString(2, 1, 425940660, null),
                ConfigHolder.TypeLookup.GetString(7, typeof(Velrinia.WebSpider.Preferences.PreferenceKey), null, 2095206336),
                CollectionCloner.GetString(0, 16, 425940658, null),
                ConfigHolder.TypeLookup.GetString(8, typeof(jy), null, 2095206347),
                CollectionCloner.GetString(0, 24, 425940686, null),
                ConfigHolder.TypeLookup.GetString(3, typeof(WarehouseHelpers), null, 2095206348),
                CollectionCloner.GetString(7, 9, 425940685, null),
                ConfigHolder.TypeLookup.GetString(2, typeof(IRecordEntry), null, 2095206344),
                CollectionCloner.GetString(5, 5, 425940674, null),
                ConfigHolder.TypeLookup.GetString(1, typeof(ControlHelpers8), null, 2095206356),
                CollectionCloner.GetString(8, 19, 425940680, null),
                ConfigHolder.TypeLookup.GetString(1, typeof(BaseForm), null, 2095206353),
                CollectionCloner.GetString(1, 25, 425940700, null),
                ConfigHolder.TypeLookup.GetString(0, typeof(Velrinia.WebSpider.MirroringPreference.FileNameConversionFormat), null, 2095206363),
                CollectionCloner.GetString(8, 11, 425940702, null),
                ConfigHolder.TypeLookup.GetString(7, typeof(MailSender), null, 2095206305),
                CollectionCloner.GetString(8, 10, 425940699, null),
                ConfigHolder.TypeLookup.GetString(5, typeof(WorkerBase), null, 2095206308),
                CollectionCloner.GetString(6, 28, 425940714, null),
                ConfigHolder.TypeLookup.GetString(4, typeof(DownloadPanel.DownloadMode), null, 2095206312),
                CollectionCloner.GetString(1, 27, 425940712, null),
                ConfigHolder.TypeLookup.GetString(7, typeof(NativeHandleInfo), null, 2095206320),
                CollectionCloner.GetString(6, 7, 425940708, null),
                ConfigHolder.TypeLookup.GetString(3, typeof(MainForm2.NavigationHandler), null, 2095206321),
                CollectionCloner.GetString(1, 30, 425940734, null),
                ConfigHolder.TypeLookup.GetString(1, typeof(CustomWebRequestFactory), null, 2095206332),
                CollectionCloner.GetString(1, 14, 425940729, null),
                ExecAction.DecryptString(10, null, 531696091, 6)
            });
            designer.RightCheckList.Location = new Point(95, 127);
            designer.RightCheckList.MultiColumn = true;
            designer.RightCheckList.Name = StringDecoder3.DecodeString(7, 1820859327, null);
            designer.RightCheckList.Size = new Size(410, 77);
            designer.RightCheckList.TabIndex = 11;
            designer.RightCheckList.Visible = false;

            weekList.BorderStyle = BorderStyle.FixedSingle;
            weekList.CheckOnClick = true;
            weekList.FormattingEnabled = true;
            weekList.Items.AddRange(new object[]
            {
                StringCodec.ResolveString(7, 'K', 1527785315),
                StringDecoder3.DecodeString(1, 1820857645, null),
                StringCodec.ResolveString(4, ']', 1527785336),
                StringDecoder3.DecodeString(0, 1820857637, null),
                ExecAction.DecryptString(14, null, 531696088, 5)
            });
            weekList.Location = new Point(240, 210);
            weekList.Name = ExtensionHelpers.GetString(387216743, 16, 1);
            weekList.Size = new Size(110, 77);
            weekList.TabIndex = 12;
            weekList.Visible = false;

            weekdayList.BorderStyle = BorderStyle.FixedSingle;
            weekdayList.CheckOnClick = true;
            weekdayList.FormattingEnabled = true;
            weekdayList.Items.AddRange(new object[]
            {
                ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 11, 12L, 296617547),
                ConfigHolder.TypeLookup.GetString(0, typeof(ReaderSource), null, 2095206378),
                ConfigHolder.TypeLookup.GetString(5, typeof(ToolbarForm), null, 2095206157),
                CollectionCloner.GetString(3, 2, 425940629, null),
                ConfigHolder.TypeLookup.GetString(6, typeof(IRecordFormat), null, 2095206169),
                CollectionCloner.GetString(3, 31, 425940655, null),
                ConfigHolder.TypeLookup.GetString(3, typeof(SessionContext), null, 2095206368),
                CollectionCloner.GetString(3, 1, 425940640, null)
            });
            weekdayList.Location = new Point(356, 210);
            weekdayList.Name = StringCodec.ResolveString(1, 'ñ', 1527787122);
            weekdayList.Size = new Size(164, 122);
            weekdayList.TabIndex = 13;
            weekdayList.Visible = false;
            weekdayList.SelectedIndexChanged += new EventHandler(OnListSelectionChanged);

            designer.FirstCombo.FormattingEnabled = true;
            designer.FirstCombo.Location = new Point(95, 45);
            designer.FirstCombo.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 7, 9L, 296619829);
            designer.FirstCombo.Size = new Size(200, 21);
            designer.FirstCombo.TabIndex = 4;
            designer.FirstCombo.KeyPress += new KeyPressEventHandler(OnComboKeyPress);
            designer.FirstCombo.TextChanged += new EventHandler(OnComboTextChanged);
            designer.FirstCombo.Click += new EventHandler(OnComboClick);

            designer.SecondCombo.FormattingEnabled = true;
            designer.SecondCombo.Location = new Point(95, 72);
            designer.SecondCombo.Name = ExecAction.DecryptString(9, null, 531696533, 8);
            designer.SecondCombo.Size = new Size(410, 21);
            designer.SecondCombo.TabIndex = 7;
            designer.SecondCombo.KeyPress += new KeyPressEventHandler(OnComboKeyPress);
            designer.SecondCombo.TextChanged += new EventHandler(OnComboTextChanged);
            designer.SecondCombo.Click += new EventHandler(OnComboClick);

            weekCombo.FormattingEnabled = true;
            weekCombo.Location = new Point(95, 99);
            weekCombo.Name = ExecAction.DecryptString(9, null, 531696102, 8);
            weekCombo.Size = new Size(110, 21);
            weekCombo.TabIndex = 8;
            weekCombo.KeyPress += new KeyPressEventHandler(OnComboKeyPress);
            weekCombo.TextChanged += new EventHandler(OnComboTextChanged);
            weekCombo.Click += new EventHandler(OnComboClick);

            designer.ThirdCombo.FormattingEnabled = true;
            designer.ThirdCombo.Location = new Point(210, 99);
            designer.ThirdCombo.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(6, 1361769789, 12, 2);
            designer.ThirdCombo.Size = new Size(165, 21);
            designer.ThirdCombo.TabIndex = 9;
            designer.ThirdCombo.KeyPress += new KeyPressEventHandler(OnComboKeyPress);
            designer.ThirdCombo.TextChanged += new EventHandler(OnComboTextChanged);
            designer.ThirdCombo.Click += new EventHandler(OnComboClick);

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(weekdayList);
            Controls.Add(weekList);
            Controls.Add(designer.RightCheckList);
            Controls.Add(designer.LeftCheckList);
            Controls.Add(designer.ThirdCombo);
            Controls.Add(weekCombo);
            Controls.Add(designer.SecondCombo);
            Controls.Add(designer.FirstCombo);
            Controls.Add(secondaryRadio);
            Controls.Add(primaryRadio);
            Controls.Add(designer.StatusLabel);
            Controls.Add(timePicker);
            Controls.Add(designer.DatePicker);
            Controls.Add(dateLabel);
            Name = ExecAction.DecryptString(3, null, 531694237, 7);
            Size = new Size(523, 420);
            Click += new EventHandler(OnPanelClick);
            ResumeLayout(false);
            PerformLayout();
        }

        internal static bool MatchesText<T0, T1>(T1 c, T0 d, int g, int i) where T0 : class where T1 : class
        {
            // The parity of (i XOR g) - 54 chooses the comparison. For i = 54 and g = 0 the result
            // 0 is even, so Equals is used. For i = 55 and g = 0 the result 1 is odd, so Contains
            // is used. Both arguments are cast to string and throw InvalidCastException if they
            // are anything else.
            if ((((i ^ g) - 54) & 1) == 0)
            {
                return ((string)(object)c).Equals((string)(object)d);
            }
            return ((string)(object)c).Contains((string)(object)d);
        }

        internal static void WriteObject<T0, T1, T2>(T2 c, T1 d, T0 g, char i, char k) where T1 : System.IO.Stream where T2 : System.Runtime.Serialization.IFormatter
        {
            // The stream d receives object g as written by formatter c. i and k have no effect.
            c.Serialize(d, g);
        }

        internal static void x<T0, T1, T2>(T2 c, T1 d, T0 g, char i, char k) where T1 : System.IO.Stream where T2 : System.Runtime.Serialization.IFormatter
        {
            // Passes all arguments unchanged to WriteObject.
            WriteObject(c, d, g, i, k);
        }

        internal static Type GetTypeOf<T0>(T0 c, int d, short g)
        {
            // d and g have no effect. A null reference-type argument throws
            // NullReferenceException.
            return c.GetType();
        }

        internal static IntPtr GetComInterface<T0, T1>(T0 c, T1 d, short g, char i) where T1 : Type
        {
            // Returns a COM interface pointer of type d for object c. The pointer carries a
            // reference count that the caller releases with Marshal.Release.
            return Marshal.GetComInterfaceForObject(c, d);
        }

        internal static DataGridLineStyle GetGridLineStyle<T0>(T0 c, short d, char g) where T0 : DataGridTableStyle
        {
            // Reads the style straight from the table style. d and g have no effect.
            return c.GridLineStyle;
        }
    }
}

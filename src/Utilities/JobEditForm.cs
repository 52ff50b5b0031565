/*
 * A fixed-size dialog shows one spider job's fields in text boxes. When the dialog is in edit mode
 * and the user presses OK, it writes the edited URL and description back onto that same job
 * object, plus type and last-modified for Job2 jobs. The constructor stores the job and mode and
 * builds the controls, several of which live in a shared ControlSet. It then sets the window title
 * from the job's queue state and fills and colors the boxes. New mode only closes with OK and
 * saves nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
	public class JobEditForm : Form
	{
		private GroupBox groupBox;
		private Label urlLabel;
		private Label levelLabel;
		private Label sizeTitleLabel;
		private Label descriptionLabel;
		private Label parentLabel;
		private TextBox urlTextBox;
		private TextBox levelTextBox;
		private Button okButton;
		private Button cancelButton;
		private Container components;

		/// <summary>
		/// SaveJob assigns fields on this reference in place, so the caller's job object holds the
		/// edits once the dialog closes.
		/// </summary>
		protected Velrinia.WebSpider.JobType CurrentJob;
		private Label noteLabel;

		private PreferencesPanel2.ControlSet view;
		/// <summary>
		/// Assigned 1 and 0 in the static constructor; any Mode other than EditMode behaves like
		/// new mode.
		/// </summary>
		public readonly static short EditMode;
		public readonly static short NewMode;
		protected short Mode;

        public JobEditForm(short uiType, Velrinia.WebSpider.JobType job, ProjectHost2 parent)
        {
            CurrentJob = job;
            Mode = uiType;
            // Must exist before InitializeComponent, which stores newly created controls in its
            // fields; otherwise that call throws NullReferenceException.
            view = new PreferencesPanel2.ControlSet();
            // A null parent leaves settings null: SaveJob then skips the notification, and
            // okButton_Click skips settings.SetMenuEnabled.
            view.settings = parent as ProjectHost2;
            InitializeComponent();
            // Three titles: queued with jobType 0, queued with any other jobType, and not queued.
            if (job.queue != null)
            {
                switch (job.queue.jobType)
                {
                    case 0:
                        ControlHelpers.SetControlText<string, Control>(this, StringCodec.ResolveString(6, 'R', 1527783701), 157, '\u00C4');
                        break;
                    default:
                        ControlHelpers.SetControlText<string, Control>(this, ExtensionHelpers.DecodeString(387212905, 8, 8), 973, '\u0394');
                        break;
                }
            }
            else
            {
                ControlHelpers.SetControlText<string, Control>(this, ExecAction.DecryptString(3, null, 531694405, 0), 670, '\u02C7');
            }
            ((Control)view.headerBox).Visible = false;
            view.sizeLabel.Visible = false;
            // Runs after InitializeComponent so the job's values replace the default texts set
            // there.
            LoadJob();
            ApplyBackColors();
            ControlStyler2.ApplyThemeToCollection(this.Controls);
        }

        protected void ApplyBackColors()
        {
            // Only edit mode recolors the URL box; the description box is always recolored.
            if (Mode == EditMode)
            {
                ControlStyler2.SetBackColor<Control>(urlTextBox, HoverToolBar.GetColor(843, 857), '\u0086', 145);
            }
            ControlStyler2.SetBackColor<Control>(view.depthBox, HoverToolBar.GetColor(712, 730), '\\', 75);
            view.headerBox.BackColor = (view.footerBox.BackColor = SystemColors.Window);
        }

        protected void LoadJob()
        {
            ControlHelpers.SetControlText<string, Control>(urlTextBox, CurrentJob.url, 766, '\u02A7');
            ControlHelpers.SetControlText<string, Control>(levelTextBox, CurrentJob.level.ToString(), 571, '\u0262');
            // A size of -1 shows a fixed text instead of a number; a size of 2048 shows "2048".
            if (CurrentJob.size != -1)
            {
                ControlHelpers.SetControlText<string, Control>(view.urlBox, CurrentJob.size.ToString(), 909, '\u03D4');
            }
            else
            {
                ControlHelpers.SetControlText<string, Control>(view.urlBox, StringDecoder3.DecodeString(3, 1820859781, null), 678, '\u02FF');
            }
            // Statuses 10 through 13 each get their own text; an unqueued job and every other
            // status use separate fallback texts.
            if (CurrentJob.queue == null)
            {
                ControlHelpers.SetControlText<string, Control>(view.nameBox, CollectionCloner.DecodeString(6, 15, 425934899, null), 629, '\u022C');
            }
            else if (CurrentJob.queue.jobStatus == 10)
            {
                ControlHelpers.SetControlText<string, Control>(view.nameBox, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(13, 1361765474, 8, 4), 648, '\u02D1');
            }
            else
            {
                if (CurrentJob.queue.jobStatus == 11)
                {
                    ControlHelpers.SetControlText<string, Control>(view.nameBox, ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 2, 15L, 296616354), 766, '\u02A7');
                }
                else
                {
                    if (CurrentJob.queue.jobStatus == 12)
                    {
                        ControlHelpers.SetControlText<string, Control>(view.nameBox, StringCodec.ResolveString(8, '\u0007', 1527783733), 731, '\u0282');
                    }
                    else
                    {
                        if (CurrentJob.queue.jobStatus == 13)
                        {
                            ControlHelpers.SetControlText<string, Control>(view.nameBox, ExtensionHelpers.DecodeString(387212812, 10, 7), 958, '\u03E7');
                        }
                        else
                        {
                            ControlHelpers.SetControlText<string, Control>(view.nameBox, StringDecoder3.DecodeString(2, 1820859780, null), 620, '\u0235');
                        }
                    }
                }
            }
            // The description lives in depthBox, which SaveJob reads back.
            ControlHelpers.SetControlText<string, Control>(view.depthBox, CurrentJob.description, 231, '\u00BE');
            if (CurrentJob.treeNode != null)
            {
                // Without a parent node, limitBox keeps its default text.
                if (TextCodec.GetParentNode<TreeNode>(CurrentJob.treeNode, 201, '\u0085') != null)
                {
                    view.limitBox.Text = CurrentJob.treeNode.Parent.Text;
                }
            }
            // Type and last-modified exist only on Job2, so other job types leave those boxes at
            // their defaults.
            if (CurrentJob is Velrinia.WebSpider.Job2)
            {
                Velrinia.WebSpider.Job2 obj = (Velrinia.WebSpider.Job2)CurrentJob;
                ((Control)view.headerBox).Text = obj.type;
                ((Control)view.footerBox).Text = obj.lastModified;
            }
        }

        protected void SaveJob()
        {
            if (view.settings != null)
            {
                // The host is called before CurrentJob.url is overwritten, so the job in args[0]
                // still carries the old URL beside the new text in args[1].
                object[] args = new object[2];
                args[0] = CurrentJob;
                args[1] = Equality.ControlTextReader.GetText<Control>(urlTextBox, 197, 234);
                view.settings.Invoke(view.settings.GetLogger(), args);
            }
            CurrentJob.url = Equality.ControlTextReader.GetText<Control>(urlTextBox, 79, 96);
            if (CurrentJob is Velrinia.WebSpider.Job2)
            {
                // The type is copied back only while headerBox counts as visible, and the
                // constructor hides it; lastModified is copied without that check.
                if (PageResults.IsControlVisible<Control>(view.headerBox, 340, '\u013E'))
                {
                    ((Velrinia.WebSpider.Job2)CurrentJob).type = Equality.ControlTextReader.GetText<Control>(((Control)view.headerBox), 986, 1013);
                }
                ((Velrinia.WebSpider.Job2)CurrentJob).lastModified = ((Control)view.footerBox).Text;
            }
            // Saved for every job type, unlike the two Job2-only fields.
            CurrentJob.description = ((Control)view.depthBox).Text;
        }

        protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose; the base form is disposed in
			// both cases.
			if (disposing && components != null)
			{
				ProjectView.DisposeContainer<Container>(components, 577, 578);
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            groupBox = new GroupBox();
            view.noteBox = new TextBox();
            view.footerBox = new TextBox();
            view.headerBox = new TextBox();
            noteLabel = new Label();
            view.sourceLabel = new Label();
            view.sizeLabel = new Label();
            view.limitBox = new TextBox();
            view.depthBox = new TextBox();
            view.nameBox = new TextBox();
            view.urlBox = new TextBox();
            levelTextBox = new TextBox();
            urlTextBox = new TextBox();
            parentLabel = new Label();
            descriptionLabel = new Label();
            view.titleLabel = new Label();
            sizeTitleLabel = new Label();
            levelLabel = new Label();
            urlLabel = new Label();
            okButton = new Button();
            cancelButton = new Button();
            groupBox.SuspendLayout();
            SuspendLayout();
            groupBox.Controls.AddRange(new Control[18]
			{
				view.noteBox,
				view.footerBox,
				view.headerBox,
				noteLabel,
				view.sourceLabel,
				view.sizeLabel,
				view.limitBox,
				view.depthBox,
				view.nameBox,
				view.urlBox,
				levelTextBox,
				urlTextBox,
				parentLabel,
				descriptionLabel,
				view.titleLabel,
				sizeTitleLabel,
				levelLabel,
				urlLabel
			});
            groupBox.FlatStyle = FlatStyle.System;
            groupBox.Location = new System.Drawing.Point(10, 10);
            groupBox.Name = StringDecoder3.DecodeString(2, 1820858838, null);
            groupBox.Size = new Size(454, 193);
            groupBox.TabIndex = 0;
            groupBox.TabStop = false;
            view.noteBox.BackColor = PropertyStore.PickColor(8, 15);
            view.noteBox.Location = new System.Drawing.Point(112, 132);
            view.noteBox.Name = ExecAction.DecryptString(13, null, 531696104, 6);
            view.noteBox.Size = new Size(328, 20);
            view.noteBox.TabIndex = 16;
            view.noteBox.Text = StringCodec.ResolveString(6, '\u00BE', 1527787339);
            view.footerBox.BackColor = PropertyStore.PickColor(207, 200);
            view.footerBox.Location = new System.Drawing.Point(272, 74);
            view.footerBox.Name = StringDecoder3.DecodeString(1, 1820858623, null);
            view.footerBox.Size = new Size(168, 20);
            view.footerBox.TabIndex = 14;
            view.footerBox.Text = StringCodec.ResolveString(8, '\u00F4', 1527787333);
            view.headerBox.BackColor = PropertyStore.PickColor(961, 966);
            view.headerBox.Location = new System.Drawing.Point(88, 74);
            view.headerBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 9, 8L, 296619603);
            view.headerBox.TabIndex = 13;
            view.headerBox.Text = StringCodec.ResolveString(6, '\u0019', 1527787339);
            ((Control)noteLabel).Location = new System.Drawing.Point(48, 132);
            ((Control)noteLabel).Name = ExtensionHelpers.DecodeString(387216742, 12, 0);
            ((Control)noteLabel).Size = new Size(56, 23);
            ((Control)noteLabel).TabIndex = 7;
            ((Control)noteLabel).Text = ConfigHolder.TypeLookup.DecodeString(3, typeof(ViewMenuController), null, 2095208479);
            ((Control)(object)view.sourceLabel).Location = new System.Drawing.Point(204, 76);
            ((Control)(object)view.sourceLabel).Name = StringCodec.ResolveString(0, '\u00AB', 1527787291);
            ((Control)(object)view.sourceLabel).Size = new Size(76, 23);
            ((Control)(object)view.sourceLabel).TabIndex = 5;
            ((Control)(object)view.sourceLabel).Text = CollectionCloner.DecodeString(6, 23, 425934925, null);
            ((Control)(object)view.sizeLabel).Location = new System.Drawing.Point(48, 76);
            ((Control)(object)view.sizeLabel).Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(21, 1361769965, 6, 5);
            ((Control)(object)view.sizeLabel).Size = new Size(32, 23);
            ((Control)(object)view.sizeLabel).TabIndex = 4;
            ((Control)(object)view.sizeLabel).Text = ExtensionHelpers.DecodeString(387216761, 31, 3);
            view.limitBox.BackColor = PropertyStore.PickColor(788, 787);
            view.limitBox.Location = new System.Drawing.Point(112, 161);
            view.limitBox.Name = ExtensionHelpers.DecodeString(387218630, 11, 5);
            view.limitBox.Size = new Size(328, 20);
            view.limitBox.TabIndex = 17;
            view.limitBox.Text = StringCodec.ResolveString(5, 'A', 1527787336);
            view.depthBox.BackColor = PropertyStore.PickColor(157, 154);
            view.depthBox.Location = new System.Drawing.Point(112, 103);
            view.depthBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(19, 1361769616, 11, 2);
            view.depthBox.Size = new Size(328, 20);
            view.depthBox.TabIndex = 15;
            view.depthBox.Text = StringCodec.ResolveString(1, '\\', 1527787340);
            view.nameBox.BackColor = PropertyStore.PickColor(14, 9);
            view.nameBox.Location = new System.Drawing.Point(368, 45);
            view.nameBox.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(11, 1361769620, 1, 2);
            view.nameBox.Size = new Size(72, 20);
            view.nameBox.TabIndex = 12;
            view.nameBox.Text = StringCodec.ResolveString(5, '\u00B0', 1527787336);
            view.urlBox.BackColor = PropertyStore.PickColor(34, 37);
            view.urlBox.Location = new System.Drawing.Point(192, 45);
            view.urlBox.Name = CollectionCloner.DecodeString(2, 14, 425939272, null);
            view.urlBox.Size = new Size(120, 20);
            view.urlBox.TabIndex = 11;
            view.urlBox.Text = StringCodec.ResolveString(0, '\u00E4', 1527787341);
            levelTextBox.BackColor = PropertyStore.PickColor(319, 312);
            levelTextBox.Location = new System.Drawing.Point(88, 45);
            levelTextBox.Name = StringCodec.ResolveString(8, '\u00B6', 1527787314);
            levelTextBox.Size = new Size(32, 20);
            levelTextBox.TabIndex = 10;
            levelTextBox.Text = StringCodec.ResolveString(4, 'h', 1527787337);
            urlTextBox.BackColor = PropertyStore.PickColor(838, 833);
            urlTextBox.Location = new System.Drawing.Point(88, 16);
            urlTextBox.Name = ExtensionHelpers.DecodeString(387219452, 19, 6);
            urlTextBox.Size = new Size(352, 20);
            urlTextBox.TabIndex = 9;
            urlTextBox.Text = StringCodec.ResolveString(8, '\0', 1527787333);
            ((Control)parentLabel).Location = new System.Drawing.Point(48, 160);
            ((Control)parentLabel).Name = CollectionCloner.DecodeString(1, 19, 425939271, null);
            ((Control)parentLabel).Size = new Size(48, 16);
            ((Control)parentLabel).TabIndex = 8;
            ((Control)parentLabel).Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(4, 10, 1L, 296616406);
            ((Control)descriptionLabel).Location = new System.Drawing.Point(48, 104);
            ((Control)descriptionLabel).Name = ExecAction.DecryptString(4, null, 531696227, 4);
            ((Control)descriptionLabel).Size = new Size(64, 20);
            ((Control)descriptionLabel).TabIndex = 6;
            ((Control)descriptionLabel).Text = ControlHelpers2.ResourceDecoder.DecodeString(6, 1336369394, 8L);
            ((Control)view.titleLabel).Location = new System.Drawing.Point(328, 48);
            ((Control)view.titleLabel).Name = ExecAction.DecryptString(5, null, 531697195, 5);
            ((Control)view.titleLabel).Size = new Size(40, 16);
            ((Control)view.titleLabel).TabIndex = 3;
            ((Control)view.titleLabel).Text = ExtensionHelpers.DecodeString(387217408, 9, 3);
            ((Control)sizeTitleLabel).Location = new System.Drawing.Point(136, 48);
            ((Control)sizeTitleLabel).Name = StringDecoder.DecodeString(1133279121, 15L, 8, 14L);
            ((Control)sizeTitleLabel).Size = new Size(64, 14);
            ((Control)sizeTitleLabel).TabIndex = 2;
            ((Control)sizeTitleLabel).Text = ConfigHolder.TypeLookup.DecodeString(6, typeof(DataDescriptor), null, 2095203266);
            ((Control)levelLabel).Location = new System.Drawing.Point(48, 48);
            ((Control)levelLabel).Name = ExecAction.DecryptString(14, null, 531696597, 8);
            ((Control)levelLabel).Size = new Size(40, 16);
            ((Control)levelLabel).TabIndex = 1;
            ((Control)levelLabel).Text = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336369384, 15L);
            ((Control)urlLabel).Location = new System.Drawing.Point(48, 20);
            ((Control)urlLabel).Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9, 1361769615, 9, 3);
            ((Control)urlLabel).Size = new Size(40, 12);
            ((Control)urlLabel).TabIndex = 0;
            ((Control)urlLabel).Text = StringCodec.ResolveString(6, '\u0080', 1527787442);
            okButton.FlatStyle = FlatStyle.System;
            okButton.Location = new System.Drawing.Point(160, 211);
            okButton.Name = CollectionCloner.DecodeString(6, 16, 425940519, null);
            okButton.TabIndex = 18;
            okButton.Text = ExecAction.DecryptString(9, null, 531696552, 2);
            okButton.Click += okButton_Click;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.FlatStyle = FlatStyle.System;
            cancelButton.Location = new System.Drawing.Point(255, 211);
            cancelButton.Name = StringDecoder3.DecodeString(8, 1820859320, null);
            cancelButton.TabIndex = 19;
            cancelButton.Text = ControlHelpers2.ResourceDecoder.DecodeString(3, 1336371383, 4L);
            cancelButton.Click += cancelButton_Click;
            AcceptButton = okButton;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            CancelButton = cancelButton;
            ClientSize = new Size(474, 242);
            Controls.AddRange(new Control[3]
			{
				cancelButton,
				okButton,
				groupBox
			});
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(4, 1361765487, 11, 3);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            groupBox.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void okButton_Click(object s, EventArgs e)
        {
            // In new mode the dialog returns OK with the job unchanged, so creating the job is
            // left to the caller.
            if (Mode == EditMode)
            {
                SaveJob();
                if (view.settings != null)
                {
                    // Runs after the save and only when a host was supplied.
                    view.settings.SetMenuEnabled(true);
                }
            }
            RoundedPanel.SetDialogResult<Form>(this, DialogResult.OK, 59, 13);
        }

        private void cancelButton_Click(object s, EventArgs e)
        {
            // cancelButton is also the form's CancelButton, so Esc reaches the same result, and
            // nothing is saved.
            RoundedPanel.SetDialogResult<Form>(this, DialogResult.Cancel, 607, 617);
        }
        static JobEditForm()
        {
            // Runs once before the mode constants are assigned and before the type is first used.
            Bootstrap.Initialize();
            NewMode = 0;
            EditMode = 1;
        }
    }
}

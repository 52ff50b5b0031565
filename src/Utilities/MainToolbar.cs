using System.Drawing;
using System.Windows.Forms;

namespace Utilities
{
    public partial class MainToolbar : HoverToolBar
    {
        private static readonly string ToolbarName;
        private ToolBarButton firstButton;
        private ToolBarButton thirdButton;
        private ToolBarButton leftSeparator;
        private ToolBarButton fifthButton;
        private ToolBarButton rightSeparator;
        private ToolBarButton SeparatorButton;
        private ToolBarButton DropDownButton;
        private ToolBarButton ToggleButton;
        private ToolBar SecondaryToolBar;
        private System.ComponentModel.Container Components;
        /// <summary>
        /// Holds the session in p and the last command button in R. Both the click handler and the
        /// state update read them.
        /// </summary>
        private StringConcatenator.P state = new StringConcatenator.P();

        public MainToolbar(AppSession session)
        {
            this.state.p = session;
            this.InitializeComponent();
            // Must follow InitializeComponent; before it runs, the button fields are null.
            this.ApplyImages();
        }

        private void ApplyImages()
        {
            base.Wrappable = false;
            base.ImageList = this.state.p.W;
            base.RefreshImages();
            // Indices 0 to 6 follow the order of the command buttons in the Buttons collection.
            // The two separators are skipped and get no image.
            this.firstButton.ImageIndex = 0;
            this.SeparatorButton.ImageIndex = 1;
            this.thirdButton.ImageIndex = 2;
            this.DropDownButton.ImageIndex = 3;
            this.fifthButton.ImageIndex = 4;
            this.ToggleButton.ImageIndex = 5;
            this.state.R.ImageIndex = 6;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.Components != null)
            {
                this.Components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SecondaryToolBar is set to this, so every setting below applies to this toolbar itself.
        /// SuspendLayout and ResumeLayout batch the changes so layout runs once.
        /// </summary>
        private void InitializeComponent()
        {
            this.SecondaryToolBar = this;
            this.firstButton = new ToolBarButton();
            this.SeparatorButton = new ToolBarButton();
            this.thirdButton = new ToolBarButton();
            this.DropDownButton = new ToolBarButton();
            this.leftSeparator = new ToolBarButton();
            this.fifthButton = new ToolBarButton();
            this.ToggleButton = new ToolBarButton();
            this.rightSeparator = new ToolBarButton();
            this.state.R = new ToolBarButton();
            this.SuspendLayout();
            this.SecondaryToolBar.Buttons.AddRange(new ToolBarButton[]
            {
                this.firstButton, this.SeparatorButton, this.thirdButton, this.DropDownButton, this.leftSeparator,
                this.fifthButton, this.ToggleButton, this.rightSeparator, this.state.R
            });
            this.SecondaryToolBar.ButtonSize = new Size(32, 32);
            ConfigItem.ConfigureToolBar<ToolBar>(this.SecondaryToolBar, true, 154, '\u0084');
            this.SecondaryToolBar.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(21, 1361770399, 0, 1);
            ConfigItem.ConfigureToolBar<ToolBar>(this.SecondaryToolBar, true, 19, '\u000C');
            this.SecondaryToolBar.Size = new Size(692, 45);
            this.SecondaryToolBar.TabIndex = 0;
            this.SecondaryToolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.I);
            this.firstButton.ToolTipText = StringDecoder.DecodeString(1133273629, 0L, 3, 3L);
            this.SeparatorButton.ToolTipText = CollectionCloner.V(1, 6, 425935286, null);
            this.thirdButton.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(28, 1361771381, 8, 1);
            this.DropDownButton.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 13, 14L, 296616111);
            this.leftSeparator.Style = ToolBarButtonStyle.Separator;
            this.fifthButton.ToolTipText = ExtensionHelpers.k(387212757, 28, 7);
            this.ToggleButton.ToolTipText = ConfigHolder.TypeLookup.h(5, typeof(ControlHelpers8.PageState), null, 2095209453);
            this.rightSeparator.Style = ToolBarButtonStyle.Separator;
            this.state.R.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12, 1361771356, 4, 4);
            this.Name = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336375694, 11L);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gives the entries from the session's PN call to the delete, run and enable/disable
        /// commands.
        /// </summary>
        private PageEntry[] GetPages()
        {
            PageEntry[] pages = this.state.p.PN();
            return pages;
        }

        private void ExecuteCommand()
        {
            this.state.p.Pr();
        }

        /// <summary>
        /// The buttons in order: new, edit, delete, run, disable, enable, refresh.
        /// </summary>
        private void I(object sender, ToolBarButtonClickEventArgs e)
        {
            // Buttons are matched by reference. A button matching none of the branches, such as a
            // separator, does nothing.
            if (e.Button == this.firstButton)
            {
                this.ExecuteCommand();
            }
            else if (e.Button == this.SeparatorButton)
            {
                // The cast throws if Pv returns something other than a PageEntry. A null selection
                // is passed on as null.
                this.state.p.EditTask((PageEntry)this.state.p.Pv());
            }
            else if (e.Button == this.thirdButton)
            {
                this.state.p.DeleteTasks(this.GetPages());
            }
            else if (e.Button == this.DropDownButton)
            {
                this.state.p.RunTasks(this.GetPages());
            }
            else if (e.Button == this.fifthButton)
            {
                this.state.p.SetTasksEnabled(this.GetPages(), false);
            }
            else if (e.Button == this.ToggleButton)
            {
                this.state.p.SetTasksEnabled(this.GetPages(), true);
            }
            else if (e.Button == this.state.R)
            {
                this.state.p.RefreshTasks();
            }
        }

        internal void UpdateButtonStates()
        {
            // Edit, delete and run need at least one item; when PY returns 0 they are disabled.
            bool hasItems = this.state.p.PY() > 0;
            this.SeparatorButton.Enabled = hasItems;
            this.thirdButton.Enabled = hasItems;
            this.DropDownButton.Enabled = hasItems;

            PageEntry selected = (PageEntry)this.state.p.Pv();
            if (selected != null)
            {
                // The two buttons are mutually exclusive. If the selected entry's t equals
                // PropertyBag.s, only the button that passes true is enabled; otherwise only the
                // one passing false is. With no selection, both are disabled.
                this.fifthButton.Enabled = !(selected.t == PropertyBag.s);
                this.ToggleButton.Enabled = selected.t == PropertyBag.s;
            }
            else
            {
                this.fifthButton.Enabled = false;
                this.ToggleButton.Enabled = false;
            }
        }

        static MainToolbar()
        {
            // Runs before ToolbarName is assigned, so Bootstrap.Q has finished before the decode
            // call.
            Bootstrap.Q();
            ToolbarName = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336375779, 6L);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Utilities {
internal sealed partial class MainForm2 : Form, ProjectHost2, HostBase, ISynchronizeInvoke, IDesignerContext, IWin32Window, IAppHost {

#region Form Code

	private System.Windows.Forms.TreeView NavigationTree;
	private System.Windows.Forms.ImageList TreeIcons;
	private System.Windows.Forms.Splitter splitter;
	private System.Windows.Forms.TabControl MainTabs;
	private System.Windows.Forms.TabPage NavigationTab;
	private System.Windows.Forms.ToolStripStatusLabel PaddingLabel;

	private void InitializeHostPanels() {
		this.Components.Preferences = new MainMenuBar(this);
		this.Menu = this.Components.Preferences;

		// Docked controls lay out in reverse order of addition, so adding the toolbar after the
		// tree, splitter, content panel and status bar places it outermost.
		Control.ControlCollection cc = this.Controls;
		this.Components.Connector = new ToolbarForm(this);
		cc.Add(this.Components.Connector);

		this.Components.Handler = new SpiderBrowser(this, null, NavigationTab);
		NavigationTab.Controls.Add(this.Components.Handler);

		this.Components.Logger = new ProjectView(this);
		this.Components.MainTab.Controls.Add(this.Components.Logger);

		BuildTreeMenu();
		BuildTabMenu();
		ResetStatus();
	}

	/// <summary>
	/// The container owns the image lists and tray icon, so the extra TrayIcon dispose assumes
	/// repeated disposal is harmless.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing) {
			if (this.Components.Components != null) {
				this.Components.Components.Dispose();
			}
			this.Components.TrayIcon.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		this.Components.Components = new System.ComponentModel.Container();
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
		this.Components.TrayIcon = new System.Windows.Forms.NotifyIcon(this.Components.Components);
		this.NavigationTree = new System.Windows.Forms.TreeView();
		this.TreeIcons = new System.Windows.Forms.ImageList(this.Components.Components);
		this.splitter = new System.Windows.Forms.Splitter();
		this.Components.ContentPanel = new System.Windows.Forms.Panel();
		this.MainTabs = new System.Windows.Forms.TabControl();
		this.NavigationTab = new System.Windows.Forms.TabPage();
		this.Components.MainTab = new System.Windows.Forms.TabPage();
		this.Components.LargeImages = new System.Windows.Forms.ImageList(this.Components.Components);
		this.Components.SmallImages = new System.Windows.Forms.ImageList(this.Components.Components);
		this.Components.StatusBar = new System.Windows.Forms.StatusStrip();
		this.Components.ConnectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
		this.PaddingLabel = new System.Windows.Forms.ToolStripStatusLabel();
		this.Components.TimeLabel = new System.Windows.Forms.ToolStripStatusLabel();
		this.Components.ContentPanel.SuspendLayout();
		this.MainTabs.SuspendLayout();
		this.Components.StatusBar.SuspendLayout();
		this.SuspendLayout();

		this.Components.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.DecodeString(1133277529, 15L, 4, 9L))));
		this.Components.TrayIcon.DoubleClick += new System.EventHandler(OnTrayRestoreClick);

		this.NavigationTree.BackColor = HoverToolBar.GetColor(152, 138);
		this.NavigationTree.Dock = System.Windows.Forms.DockStyle.Left;
		this.NavigationTree.ImageIndex = 0;
		this.NavigationTree.ImageList = this.TreeIcons;
		this.NavigationTree.Location = new System.Drawing.Point(0, 0);
		this.NavigationTree.Name = ExecAction.DecryptString(11, null, 531694416, 1);
		this.NavigationTree.SelectedImageIndex = 0;
		this.NavigationTree.Size = new System.Drawing.Size(208, 415);
		this.NavigationTree.TabIndex = 2;
		this.NavigationTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(ValidateNodeSelection);
		this.NavigationTree.Click += new System.EventHandler(OpenNodeTag);
		this.NavigationTree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(ValidateNodeSelection);
		this.NavigationTree.MouseDown += new System.Windows.Forms.MouseEventHandler(TrackMouseDown);

		this.TreeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(HashProvider.MenuLabelLookup(6, 1, 425940133, null))));
		this.TreeIcons.TransparentColor = ConstraintBuilder.DecodeHelpers.GetTransparentColor('˼', 'ˉ');
		this.TreeIcons.Images.SetKeyName(0, StringCodec.ResolveString(5, 'À', 1527787336));
		this.TreeIcons.Images.SetKeyName(1, StringCodec.ResolveString(5, 'K', 1527787336));
		this.TreeIcons.Images.SetKeyName(2, StringCodec.ResolveString(1, '¯', 1527787340));
		this.TreeIcons.Images.SetKeyName(3, StringCodec.ResolveString(0, '§', 1527787341));
		this.TreeIcons.Images.SetKeyName(4, StringCodec.ResolveString(8, ',', 1527787333));
		this.TreeIcons.Images.SetKeyName(5, StringCodec.ResolveString(7, '\u0080', 1527787338));
		this.TreeIcons.Images.SetKeyName(6, StringCodec.ResolveString(8, '\u0088', 1527787333));
		this.TreeIcons.Images.SetKeyName(7, StringCodec.ResolveString(0, 'ß', 1527787341));
		this.TreeIcons.Images.SetKeyName(8, StringCodec.ResolveString(1, 'ù', 1527787340));
		this.TreeIcons.Images.SetKeyName(9, StringCodec.ResolveString(0, '\u009A', 1527787341));

		this.splitter.Location = new System.Drawing.Point(208, 0);
		this.splitter.Name = StringCodec.ResolveString(1, '\u001F', 1527785564);
		this.splitter.Size = new System.Drawing.Size(7, 415);
		this.splitter.TabIndex = 3;
		this.splitter.TabStop = false;

		this.Components.ContentPanel.Controls.Add(this.MainTabs);
		this.Components.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.Components.ContentPanel.Location = new System.Drawing.Point(215, 0);
		this.Components.ContentPanel.Name = ControlHelpers2.ResourceDecoder.DecodeString(3, 1336372677, 0L);
		this.Components.ContentPanel.Size = new System.Drawing.Size(489, 415);
		this.Components.ContentPanel.TabIndex = 4;

		this.MainTabs.Controls.Add(this.NavigationTab);
		this.MainTabs.Controls.Add(this.Components.MainTab);
		this.MainTabs.Dock = System.Windows.Forms.DockStyle.Fill;
		this.MainTabs.ImageList = this.Components.LargeImages;
		this.MainTabs.Location = new System.Drawing.Point(0, 0);
		this.MainTabs.Name = StringDecoder.DecodeString(1133277510, 4L, 1, 15L);
		this.MainTabs.Padding = new System.Drawing.Point(0, 0);
		this.MainTabs.SelectedIndex = 0;
		this.MainTabs.ShowToolTips = true;
		this.MainTabs.Size = new System.Drawing.Size(489, 415);
		this.MainTabs.TabIndex = 0;
		this.MainTabs.MouseDown += new System.Windows.Forms.MouseEventHandler(ShowTabContextMenu);

		this.NavigationTab.ImageIndex = 0;
		this.NavigationTab.Location = new System.Drawing.Point(4, 23);
		this.NavigationTab.Name = StringDecoder3.DecodeString(7, 1820856636, null);
		this.NavigationTab.Size = new System.Drawing.Size(481, 388);
		this.NavigationTab.TabIndex = 0;
		this.NavigationTab.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(11, 1361768472, 12, 5);
		this.NavigationTab.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 13, 13L, 296618190);

		this.Components.MainTab.AutoScroll = true;
		this.Components.MainTab.ImageIndex = 1;
		this.Components.MainTab.Location = new System.Drawing.Point(4, 23);
		this.Components.MainTab.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 9, 8L, 296618224);
		this.Components.MainTab.Size = new System.Drawing.Size(481, 388);
		this.Components.MainTab.TabIndex = 1;
		this.Components.MainTab.Text = ControlHelpers2.ResourceDecoder.DecodeString(4, 1336372681, 10L);
		this.Components.MainTab.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 0, 0L, 296618232);

		this.Components.LargeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringCodec.ResolveString(4, '¹', 1527785564))));
		this.Components.LargeImages.TransparentColor = ConstraintBuilder.DecodeHelpers.GetTransparentColor('ŝ', 'Ũ');
		this.Components.LargeImages.Images.SetKeyName(0, StringCodec.ResolveString(4, '\0', 1527787337));
		this.Components.LargeImages.Images.SetKeyName(1, StringCodec.ResolveString(6, 'R', 1527787339));
		this.Components.LargeImages.Images.SetKeyName(2, StringCodec.ResolveString(4, '\u0019', 1527787337));

		this.Components.SmallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(IntKeyResolver.MenuHeaderSource(387215700, 7, 3))));
		this.Components.SmallImages.TransparentColor = ConstraintBuilder.DecodeHelpers.GetTransparentColor('́', '̴');
		this.Components.SmallImages.Images.SetKeyName(0, StringCodec.ResolveString(6, '*', 1527787339));
		this.Components.SmallImages.Images.SetKeyName(1, StringCodec.ResolveString(7, '\u008A', 1527787338));
		this.Components.SmallImages.Images.SetKeyName(2, StringCodec.ResolveString(3, '\u008D', 1527787342));
		this.Components.SmallImages.Images.SetKeyName(3, StringCodec.ResolveString(1, 'Û', 1527787340));
		this.Components.SmallImages.Images.SetKeyName(4, StringCodec.ResolveString(6, '8', 1527787339));
		this.Components.SmallImages.Images.SetKeyName(5, StringCodec.ResolveString(0, '\u008B', 1527787341));
		this.Components.SmallImages.Images.SetKeyName(6, StringCodec.ResolveString(3, 'ê', 1527787342));
		this.Components.SmallImages.Images.SetKeyName(7, StringCodec.ResolveString(6, '\u0013', 1527787339));
		this.Components.SmallImages.Images.SetKeyName(8, StringCodec.ResolveString(7, 'd', 1527787338));
		this.Components.SmallImages.Images.SetKeyName(9, StringCodec.ResolveString(3, 'ª', 1527787342));
		this.Components.SmallImages.Images.SetKeyName(10, StringCodec.ResolveString(3, 'N', 1527787342));
		this.Components.SmallImages.Images.SetKeyName(11, StringCodec.ResolveString(5, '&', 1527787336));
		this.Components.SmallImages.Images.SetKeyName(12, StringCodec.ResolveString(5, '¥', 1527787336));
		this.Components.SmallImages.Images.SetKeyName(13, StringCodec.ResolveString(4, '#', 1527787337));
		this.Components.SmallImages.Images.SetKeyName(14, StringCodec.ResolveString(4, '\u009E', 1527787337));
		this.Components.SmallImages.Images.SetKeyName(15, StringCodec.ResolveString(2, '\u008E', 1527787343));
		this.Components.SmallImages.Images.SetKeyName(16, IntKeyResolver.MenuHeaderSource(387215726, 17, 8));
		this.Components.SmallImages.Images.SetKeyName(17, StringCodec.ResolveString(2, '¦', 1527787343));
		this.Components.SmallImages.Images.SetKeyName(18, StringCodec.ResolveString(8, '\u001F', 1527787333));

		this.Components.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Components.ConnectionStatusLabel, this.PaddingLabel, this.Components.TimeLabel});
		this.Components.StatusBar.Location = new System.Drawing.Point(0, 415);
		this.Components.StatusBar.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 15, 6L, 296618258);
		this.Components.StatusBar.Size = new System.Drawing.Size(704, 22);
		this.Components.StatusBar.TabIndex = 5;

		this.Components.ConnectionStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
		this.Components.ConnectionStatusLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 15, 12L, 296618259);
		this.Components.ConnectionStatusLabel.Size = new System.Drawing.Size(585, 17);
		this.Components.ConnectionStatusLabel.Spring = true;
		this.Components.ConnectionStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		this.PaddingLabel.Name = StringDecoder3.DecodeString(0, 1820856624, null);
		this.PaddingLabel.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
		this.PaddingLabel.Size = new System.Drawing.Size(20, 17);

		this.Components.TimeLabel.IsLink = true;
		this.Components.TimeLabel.Name = HashProvider.MenuLabelLookup(0, 10, 425940144, null);
		this.Components.TimeLabel.Size = new System.Drawing.Size(53, 17);
		this.Components.TimeLabel.Text = HashProvider.MenuLabelLookup(5, 10, 425940190, null);
		this.Components.TimeLabel.Visible = false;
		this.Components.TimeLabel.Click += new System.EventHandler(OnLoadComplete);

		AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		ClientSize = new System.Drawing.Size(704, 437);
		this.Controls.Add(this.Components.ContentPanel);
		this.Controls.Add(this.splitter);
		this.Controls.Add(this.NavigationTree);
		this.Controls.Add(this.Components.StatusBar);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringCodec.ResolveString(6, 's', 1527786990))));
		this.Name = ExecAction.DecryptString(11, null, 531694421, 1);
		SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
		StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Resize += new System.EventHandler(OnMinimizeToTray);
		this.Components.ContentPanel.ResumeLayout(false);
		this.MainTabs.ResumeLayout(false);
		this.Components.StatusBar.ResumeLayout(false);
		this.Components.StatusBar.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}

#endregion Form Code
}
}

/*
 * Lists the jobs of a project's pending, completed and failed queues in three tabs and lets the
 * user act on the chosen jobs through a toolbar and a context menu. The constructor builds the
 * controls and gives the pending list view its context menu, while the completed and failed list
 * views are built on first use and share that menu. FillListView copies each job of a queue into a
 * row and keeps the job itself in the row's Tag, which every handler reads back before calling the
 * host. viewMode decides whether the tabs read the parsing or the download queues of
 * projectContext. Toolbar buttons and menu items are enabled from one flag array whose slots
 * follow the toolbar's button order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Velrinia.WebSpider;
using Velrinia.Application.WebSpiderFamily.UserInterface.Model;

namespace Utilities
{
	/// <summary>
	/// Displays the pending, completed and failed jobs of a project.
	/// </summary>
	public class JobMonitorForm : System.Windows.Forms.Form
	{
		#region Attribute
		public readonly string titleText;

		public readonly string statusText;

		public readonly string headerText;

		public static readonly string deleteConfirmText;

		public static readonly string deleteCaption;

		/// <summary>
		/// Set to 0 in the static constructor, which runs before any instance constructor compares
		/// viewMode with it.
		/// </summary>
		public static readonly int DownloadMode;

		/// <summary>
		/// Set to 1 in the static constructor; in this mode the tabs read the download queues
		/// instead of the parsing queues.
		/// </summary>
		public static readonly int ParsingMode;

		/// <summary> A tab index. ( The Pending joblist ) </summary>
		public readonly int PendingTabIndex;

		/// <summary> A tab index. ( The Completed joblist ) </summary>
		public readonly int CompletedTabIndex;

		/// <summary> A tab index. ( The Failed joblist ) </summary>
		public readonly int FailedTabIndex;

		/// <summary> The listview column holding the url. </summary>
		public readonly int UrlColumnIndex;

		/// <summary>
		/// Never assigned, so it stays 0; SetCurrentState acts on the selected items for this
		/// state, and OnDeleteClicked passes it.
		/// </summary>
		public readonly int ErrorState;

		/// <summary>
		/// Set to 1 in the constructor; SetCurrentState acts on every item of the current list for
		/// this state.
		/// </summary>
		public readonly int BusyState;

		/// <summary> The pending queue listview. </summary>
		private ListView pendingListView;

		private IContainer components;

		private Panel buttonPanel;

		/// <summary> The completed jobs listview. </summary>
		private ListView completedListView;

		/// <summary> The failed jobs listview. </summary>
		private ListView failedListView;

		/// <summary> A Velrinia.WebSpider.ProjectContext. </summary>
		protected ProjectContext projectContext;

		/// <summary>
		/// Compared with DownloadMode and ParsingMode to choose which family of queues each tab
		/// reads.
		/// </summary>
		protected int viewMode;

		/// <summary>
		/// Also cast to IPageHost and ElementSource by the handlers, so the object passed in must
		/// implement those as well.
		/// </summary>
		protected IWindowHost host;

		private TabControl tabControl;
		private TabPage pendingTabPage;
		private TabPage completedTabPage;
		private TabPage failedTabPage;
		private Panel tabPanel;
		private Button closeButton;
		private ImageList imageList;
		private ToolBar toolBar;

		private ColumnHeader depthColumnHeader;
		private ColumnHeader urlColumnHeader;
		private ColumnHeader sizeColumnHeader;
		private ColumnHeader typeColumnHeader;
		private ColumnHeader descriptionColumnHeader;

		private ToolBarButton requeueToolBarButton;
		private ToolBarButton separatorToolBarButton1;
		private ToolBarButton openToolBarButton;
		private ToolBarButton resetToolBarButton;
		private ToolBarButton separatorToolBarButton2;
		private ToolBarButton editToolBarButton;
		private ToolBarButton separatorToolBarButton3;
		private ToolBarButton startToolBarButton;
		private ToolBarButton stopToolBarButton;
		private ToolBarButton retryToolBarButton;
		private ToolBarButton deleteSelectedToolBarButton;
		private ToolBarButton separatorToolBarButton4;
		private ToolBarButton deleteToolBarButton;
		private ToolBarButton settingsToolBarButton;
		private ToolBarButton separatorToolBarButton5;
		private ToolBarButton exportAllToolBarButton;
		private ToolBarButton exportSelectedToolBarButton;
		private ToolBarButton separatorToolBarButton6;
		private ToolBarButton refreshToolBarButton;
		private ToolBarButton separatorToolBarButton7;
		private ToolBarButton viewToolBarButton;
		#endregion
		#region Constructor
		public JobMonitorForm( IWindowHost host, int viewMode, ProjectContext projectContext )
		{
			titleText = ExecAction.DecryptString( viewMode, null, 531694704, 8 );
			statusText = ConstraintBuilder.DecodeHelpers.DecodeEntry( 2, viewMode, 11L, 296617743 );
			headerText = string.Concat( StringDecoder3.DecodeString( 0, 1820855190, null ), MainForm2.BuildVersionTag(), StringDecoder3.DecodeString( 6, 1820855248, null ) );
			// PendingTabIndex is never assigned and keeps its default of 0, so the three indices
			// match the order in which InitializeComponent adds the pages to tabControl.
			CompletedTabIndex = 1;
			FailedTabIndex = 2;
			UrlColumnIndex = 1;
			BusyState = 1;

			this.host = host;
			this.viewMode = viewMode;
			this.projectContext = projectContext;

			// Creates every control, so it has to run before the context menu, the column change
			// and the toolbar settings below.
			InitializeComponent();

			// set the icon
			this.Icon = host.LoadIcon();

			// The completed and failed list views reuse this view's ContextMenu when they are
			// created, so the menu must exist before either of them.
			CreateContextMenu( this.pendingListView );
			// Drops the type column from the designer's pending view so that it has the same four
			// columns as the views made by CreateJobListView.
			AssembleListView( this.pendingListView );

			// Any mode other than DownloadMode takes the second title.
			if( viewMode == DownloadMode )
				this.Text = StringDecoder3.DecodeString( 0, 1820855048, null );
			else
				this.Text = StringDecoder.DecodeString( 1133279808, 2L, 8, 5L );

			// The designer hides the reset button; this form shows it again.
			resetToolBarButton.Visible = true;

			// Both views are built on demand by CreateCompletedListView and CreateFailedListView
			// when their tab is first shown.
			completedListView = null;
			failedListView = null;
			// The matching context menu item is hidden in CreateContextMenu as well.
			settingsToolBarButton.Visible = false;

			// Runs last so every control built above is in the collection; views added later to
			// the tab pages are not part of it at this point.
			ControlStyler2.ApplyThemeToCollection( this.Controls );
		}
		#endregion
		#region Tab layout methods
		public void LoadJobs()
		{
			// Fills the list before selecting the tab; if the selection changes, OnTabChanged
			// reloads the same list again.
			LoadPendingJobs();
			tabControl.SelectedTab = pendingTabPage;
		}

		public void LayoutCompletedTab()
		{
			// LoadCompletedJobs fills completedListView, and FillListView returns without doing
			// anything when the view is still null, so the view has to be created first.
			if( completedListView == null )
				CreateCompletedListView();

			LoadCompletedJobs();
			tabControl.SelectedTab = completedTabPage;
		}

		public void LayoutFailedTab()
		{
			// Same order as LayoutCompletedTab: create the view, then fill it, then select the
			// tab.
			if( failedListView == null )
				CreateFailedListView();

			LoadFailedJobs();
			tabControl.SelectedTab = failedTabPage;
		}
		#endregion
		#region Disposing file
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the image list that InitializeComponent creates with it.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Form initialization method
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager( typeof( JobMonitorForm ) );
			this.tabControl = new System.Windows.Forms.TabControl();
			this.pendingTabPage = new System.Windows.Forms.TabPage();
			this.pendingListView = new System.Windows.Forms.ListView();
			this.depthColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.urlColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.sizeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.typeColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.completedTabPage = new System.Windows.Forms.TabPage();
			this.failedTabPage = new System.Windows.Forms.TabPage();
			this.imageList = new System.Windows.Forms.ImageList( this.components );
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.requeueToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.separatorToolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.openToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.resetToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.separatorToolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.editToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.separatorToolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.startToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.stopToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.retryToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.deleteSelectedToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.separatorToolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.deleteToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.settingsToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.separatorToolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.exportAllToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.exportSelectedToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.separatorToolBarButton6 = new System.Windows.Forms.ToolBarButton();
			this.refreshToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.separatorToolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.viewToolBarButton = new System.Windows.Forms.ToolBarButton();
			this.closeButton = new System.Windows.Forms.Button();
			this.tabPanel = new System.Windows.Forms.Panel();
			this.tabControl.SuspendLayout();
			this.pendingTabPage.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add( this.pendingTabPage );
			this.tabControl.Controls.Add( this.completedTabPage );
			this.tabControl.Controls.Add( this.failedTabPage );
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.ImageList = this.imageList;
			this.tabControl.Location = new System.Drawing.Point( 0, 0 );
			this.tabControl.Name = StringCodec.ResolveString( 3, 'Æ', 1527787391 );
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size( 760, 479 );
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler( OnTabChanged );
			// 
			// pendingTabPage
			// 
			this.pendingTabPage.Controls.Add( this.pendingListView );
			this.pendingTabPage.ImageIndex = 0;
			this.pendingTabPage.Location = new System.Drawing.Point( 4, 23 );
			this.pendingTabPage.Name = ControlHelpers2.ResourceDecoder.DecodeString( 0, 1336371237, 6L );
			this.pendingTabPage.Size = new System.Drawing.Size( 752, 452 );
			this.pendingTabPage.TabIndex = 0;
			this.pendingTabPage.Text = IntKeyResolver.MenuHeaderSource( 387214367, 11, 2 );
			// 
			// pendingListView
			// 
			this.pendingListView.AllowColumnReorder = true;
			this.pendingListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pendingListView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[]
						{
							this.depthColumnHeader,
							this.urlColumnHeader,
							this.sizeColumnHeader,
							this.typeColumnHeader,
							this.descriptionColumnHeader
						} );
			this.pendingListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pendingListView.FullRowSelect = true;
			this.pendingListView.GridLines = true;
			this.pendingListView.Location = new System.Drawing.Point( 0, 0 );
			this.pendingListView.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 4, 1361769961, 14, 1 );
			this.pendingListView.Size = new System.Drawing.Size( 752, 452 );
			this.pendingListView.TabIndex = 0;
			this.pendingListView.UseCompatibleStateImageBehavior = false;
			this.pendingListView.View = System.Windows.Forms.View.Details;
			this.pendingListView.SelectedIndexChanged += new System.EventHandler( OnQueueChanged );
			// 
			// depthColumnHeader
			// 
			this.depthColumnHeader.Text = ControlHelpers2.ResourceDecoder.DecodeString( 4, 1336369384, 3L );
			this.depthColumnHeader.Width = 42;
			// 
			// urlColumnHeader
			// 
			this.urlColumnHeader.Text = StringCodec.ResolveString( 0, '\u009A', 1527787444 );
			this.urlColumnHeader.Width = 399;
			// 
			// sizeColumnHeader
			// 
			this.sizeColumnHeader.Text = IntKeyResolver.MenuHeaderSource( 387216765, 0, 7 );
			this.sizeColumnHeader.Width = 62;
			// 
			// typeColumnHeader
			// 
			this.typeColumnHeader.Text = CharMap.TypeNameLookup.Decode( 2, typeof( JobType ), null, 2095203270 );
			this.typeColumnHeader.Width = 62;
			// 
			// descriptionColumnHeader
			// 
			this.descriptionColumnHeader.Text = ControlHelpers2.ResourceDecoder.DecodeString( 2, 1336369398, 10L );
			this.descriptionColumnHeader.Width = 186;
			// 
			// completedTabPage
			// 
			this.completedTabPage.ImageIndex = 1;
			this.completedTabPage.Location = new System.Drawing.Point( 4, 23 );
			this.completedTabPage.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 2, 1361769604, 3, 8 );
			this.completedTabPage.Size = new System.Drawing.Size( 752, 452 );
			this.completedTabPage.TabIndex = 1;
			this.completedTabPage.Text = StringDecoder3.DecodeString( 8, 1820855062, null );
			// 
			// failedTabPage
			// 
			this.failedTabPage.ImageIndex = 2;
			this.failedTabPage.Location = new System.Drawing.Point( 4, 23 );
			this.failedTabPage.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 2, 1361770397, 13, 3 );
			this.failedTabPage.Size = new System.Drawing.Size( 752, 452 );
			this.failedTabPage.TabIndex = 2;
			this.failedTabPage.Text = StringDecoder3.DecodeString( 4, 1820855062, null );
			// 
			// imageList
			// 
			this.imageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( CharMap.TypeNameLookup.Decode( 5, typeof( SpiderBrowser.PageLoadedHandler ), null, 2095203283 ) ) ) );
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName( 0, StringCodec.ResolveString( 4, 'ª', 1527787337 ) );
			this.imageList.Images.SetKeyName( 1, StringCodec.ResolveString( 8, 'Á', 1527787333 ) );
			this.imageList.Images.SetKeyName( 2, StringCodec.ResolveString( 4, '?', 1527787337 ) );
			this.imageList.Images.SetKeyName( 3, StringCodec.ResolveString( 6, 'º', 1527787339 ) );
			this.imageList.Images.SetKeyName( 4, StringCodec.ResolveString( 0, '9', 1527787341 ) );
			this.imageList.Images.SetKeyName( 5, ConstraintBuilder.DecodeHelpers.DecodeEntry( 0, 3, 11L, 296617874 ) );
			this.imageList.Images.SetKeyName( 6, StringCodec.ResolveString( 8, 'ê', 1527787333 ) );
			this.imageList.Images.SetKeyName( 7, StringCodec.ResolveString( 6, 'P', 1527787339 ) );
			this.imageList.Images.SetKeyName( 8, StringCodec.ResolveString( 6, '{', 1527787339 ) );
			this.imageList.Images.SetKeyName( 9, StringCodec.ResolveString( 6, '²', 1527787339 ) );
			this.imageList.Images.SetKeyName( 10, StringCodec.ResolveString( 5, 'Ï', 1527787336 ) );
			this.imageList.Images.SetKeyName( 11, StringCodec.ResolveString( 2, '6', 1527787343 ) );
			this.imageList.Images.SetKeyName( 12, StringCodec.ResolveString( 2, ' ', 1527787343 ) );
			this.imageList.Images.SetKeyName( 13, StringCodec.ResolveString( 7, '¶', 1527787338 ) );
			this.imageList.Images.SetKeyName( 14, StringCodec.ResolveString( 2, 'g', 1527787343 ) );
			this.imageList.Images.SetKeyName( 15, StringCodec.ResolveString( 8, '\u008F', 1527787333 ) );
			this.imageList.Images.SetKeyName( 16, StringCodec.ResolveString( 4, 'e', 1527787337 ) );
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add( this.toolBar );
			this.buttonPanel.Controls.Add( this.closeButton );
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Location = new System.Drawing.Point( 0, 479 );
			this.buttonPanel.Name = StringCodec.ResolveString( 7, 'H', 1527787321 );
			this.buttonPanel.Size = new System.Drawing.Size( 760, 38 );
			this.buttonPanel.TabIndex = 1;
			// 
			// toolBar
			// 
			this.toolBar.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.Buttons.AddRange( new System.Windows.Forms.ToolBarButton[]
						{
							this.requeueToolBarButton,
							this.separatorToolBarButton1,
							this.openToolBarButton,
							this.resetToolBarButton,
							this.separatorToolBarButton2,
							this.editToolBarButton,
							this.separatorToolBarButton3,
							this.startToolBarButton,
							this.stopToolBarButton,
							this.retryToolBarButton,
							this.deleteSelectedToolBarButton,
							this.separatorToolBarButton4,
							this.deleteToolBarButton,
							this.settingsToolBarButton,
							this.separatorToolBarButton5,
							this.exportAllToolBarButton,
							this.exportSelectedToolBarButton,
							this.separatorToolBarButton6,
							this.refreshToolBarButton,
							this.separatorToolBarButton7,
							this.viewToolBarButton
						} );
			this.toolBar.Divider = false;
			this.toolBar.Dock = System.Windows.Forms.DockStyle.None;
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageList;
			this.toolBar.Location = new System.Drawing.Point( 208, 6 );
			this.toolBar.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry( 2, 1, 9L, 296617887 );
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size( 363, 26 );
			this.toolBar.TabIndex = 4;
			this.toolBar.Wrappable = false;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler( OnToolBarButtonClick );
			// 
			// requeueToolBarButton
			// 
			this.requeueToolBarButton.ImageIndex = 3;
			this.requeueToolBarButton.Name = ControlHelpers2.ResourceDecoder.DecodeString( 2, 1336369400, 9L );
			this.requeueToolBarButton.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntry( 0, 0, 8L, 296617862 );
			// 
			// separatorToolBarButton1
			// 
			this.separatorToolBarButton1.Name = ControlHelpers2.ResourceDecoder.DecodeString( 6, 1336369366, 6L );
			this.separatorToolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// openToolBarButton
			// 
			this.openToolBarButton.ImageIndex = 4;
			this.openToolBarButton.Name = IntKeyResolver.MenuHeaderSource( 387214377, 31, 2 );
			this.openToolBarButton.ToolTipText = CharMap.TypeNameLookup.Decode( 5, typeof( IItemInfo ), null, 2095203232 );
			// 
			// resetToolBarButton
			// 
			this.resetToolBarButton.ImageIndex = 5;
			this.resetToolBarButton.Name = ControlHelpers2.ResourceDecoder.DecodeString( 1, 1336369452, 15L );
			this.resetToolBarButton.ToolTipText = StringDecoder3.DecodeString( 8, 1820855139, null );
			this.resetToolBarButton.Visible = false;
			// 
			// separatorToolBarButton2
			// 
			this.separatorToolBarButton2.Name = HashProvider.MenuLabelLookup( 8, 28, 425941070, null );
			this.separatorToolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// editToolBarButton
			// 
			this.editToolBarButton.ImageIndex = 6;
			this.editToolBarButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 21, 1361769037, 8, 7 );
			this.editToolBarButton.ToolTipText = ExecAction.DecryptString( 1, null, 531694820, 1 );
			// 
			// separatorToolBarButton3
			// 
			this.separatorToolBarButton3.Name = ControlHelpers2.ResourceDecoder.DecodeString( 7, 1336369410, 0L );
			this.separatorToolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// startToolBarButton
			// 
			this.startToolBarButton.ImageIndex = 7;
			this.startToolBarButton.Name = HashProvider.MenuLabelLookup( 6, 26, 425941076, null );
			this.startToolBarButton.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 21, 1361769023, 2, 1 );
			// 
			// stopToolBarButton
			// 
			this.stopToolBarButton.ImageIndex = 8;
			this.stopToolBarButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 4, 1361768976, 7, 5 );
			this.stopToolBarButton.ToolTipText = ExecAction.DecryptString( 9, null, 531694801, 8 );
			// 
			// retryToolBarButton
			// 
			this.retryToolBarButton.ImageIndex = 9;
			this.retryToolBarButton.Name = ExecAction.DecryptString( 7, null, 531694768, 8 );
			this.retryToolBarButton.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 16, 1361769457, 12, 0 );
			// 
			// deleteSelectedToolBarButton
			// 
			this.deleteSelectedToolBarButton.ImageIndex = 10;
			this.deleteSelectedToolBarButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 15, 1361769441, 14, 6 );
			this.deleteSelectedToolBarButton.ToolTipText = ExecAction.DecryptString( 14, null, 531694736, 7 );
			// 
			// separatorToolBarButton4
			// 
			this.separatorToolBarButton4.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 17, 1361769414, 4, 0 );
			this.separatorToolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// deleteToolBarButton
			// 
			this.deleteToolBarButton.ImageIndex = 11;
			this.deleteToolBarButton.Name = ExecAction.DecryptString( 9, null, 531694725, 8 );
			this.deleteToolBarButton.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 15, 1361769404, 14, 5 );
			// 
			// settingsToolBarButton
			// 
			this.settingsToolBarButton.ImageIndex = 12;
			this.settingsToolBarButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 24, 1361769365, 14, 5 );
			this.settingsToolBarButton.ToolTipText = ExecAction.DecryptString( 5, null, 531695459, 4 );
			// 
			// separatorToolBarButton5
			// 
			this.separatorToolBarButton5.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 12, 1361769354, 3, 5 );
			this.separatorToolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// exportAllToolBarButton
			// 
			this.exportAllToolBarButton.ImageIndex = 13;
			this.exportAllToolBarButton.Name = StringDecoder3.DecodeString( 2, 1820855155, null );
			this.exportAllToolBarButton.ToolTipText = StringDecoder.DecodeString( 1133279802, 3L, 0, 11L );
			// 
			// exportSelectedToolBarButton
			// 
			this.exportSelectedToolBarButton.ImageIndex = 14;
			this.exportSelectedToolBarButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 5, 1361769316, 12, 7 );
			this.exportSelectedToolBarButton.ToolTipText = ConstraintBuilder.DecodeHelpers.DecodeEntry( 5, 1, 8L, 296617910 );
			// 
			// separatorToolBarButton6
			// 
			this.separatorToolBarButton6.Name = StringCodec.ResolveString( 7, 'g', 1527785091 );
			this.separatorToolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// refreshToolBarButton
			// 
			this.refreshToolBarButton.ImageIndex = 15;
			this.refreshToolBarButton.Name = IntKeyResolver.MenuHeaderSource( 387214399, 29, 0 );
			this.refreshToolBarButton.ToolTipText = StringDecoder.DecodeString( 1133279762, 5L, 0, 4L );
			// 
			// separatorToolBarButton7
			// 
			this.separatorToolBarButton7.Name = HashProvider.MenuLabelLookup( 8, 30, 425941108, null );
			this.separatorToolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// viewToolBarButton
			// 
			this.viewToolBarButton.ImageIndex = 16;
			this.viewToolBarButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 18, 1361769306, 4, 1 );
			this.viewToolBarButton.ToolTipText = ExecAction.DecryptString( 9, null, 531695445, 0 );
			// 
			// closeButton
			// 
			this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.Location = new System.Drawing.Point( 680, 8 );
			this.closeButton.Name = IntKeyResolver.MenuHeaderSource( 387219450, 6, 0 );
			this.closeButton.Size = new System.Drawing.Size( 75, 23 );
			this.closeButton.TabIndex = 3;
			this.closeButton.Text = StringCodec.ResolveString( 7, '9', 1527785857 );
			this.closeButton.Click += new System.EventHandler( OnCloseClicked );
			// 
			// tabPanel
			// 
			this.tabPanel.Controls.Add( this.tabControl );
			this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabPanel.Location = new System.Drawing.Point( 0, 0 );
			this.tabPanel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry( 5, 7, 1L, 296619603 );
			this.tabPanel.Size = new System.Drawing.Size( 760, 479 );
			this.tabPanel.TabIndex = 2;
			// 
			// JobMonitorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 760, 517 );
			this.Controls.Add( this.tabPanel );
			this.Controls.Add( this.buttonPanel );
			this.MinimumSize = new System.Drawing.Size( 511, 0 );
			this.Name = StringCodec.ResolveString( 4, '\u001A', 1527785111 );
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.tabControl.ResumeLayout( false );
			this.pendingTabPage.ResumeLayout( false );
			this.buttonPanel.ResumeLayout( false );
			this.buttonPanel.PerformLayout();
			this.tabPanel.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
		#region ListView control methods
		/// <summary>
		/// Removes the fourth column and gives its width to the last column.
		/// </summary>
		private void AssembleListView( ListView listView )
		{
			// Index 3 is the type column. Its width of 62 goes to the description column, so 186
			// becomes 248. UrlColumnIndex 1 is unaffected because it comes before the removed
			// column.
			int columnIndex = 3;
			int width = listView.Columns[columnIndex].Width;
			listView.Columns.RemoveAt( columnIndex );
			// After the removal the last column is the description column in both the designer
			// view and the views built by CreateJobListView.
			listView.Columns[listView.Columns.Count - 1].Width += width;
		}

		/// <summary>
		/// Creates a list view to display jobs.
		/// </summary>
		protected ListView CreateJobListView()
		{
			// Columns are added in the designer view's order, level, url, size, type, description,
			// so UrlColumnIndex 1 points at the url in every list view.
			ListView aListViewControl = new ListView();
			ColumnHeader urlHeader = new ColumnHeader();
			ColumnHeader levelHeader = new ColumnHeader();
			ColumnHeader sizeHeader = new ColumnHeader();
			ColumnHeader typeHeader = new ColumnHeader();
			ColumnHeader descriptionHeader = new ColumnHeader();

			aListViewControl.Columns.AddRange( new ColumnHeader[]
						{
							levelHeader,
							urlHeader,
							sizeHeader,
							typeHeader,
							descriptionHeader
						} );

			aListViewControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			aListViewControl.AllowColumnReorder = true;
			aListViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			aListViewControl.FullRowSelect = true;
			aListViewControl.GridLines = true;
			aListViewControl.Name = StringCodec.ResolveString( 4, 'm', 1527785130 );
			// The size is replaced by the tab page's client area once the view is added, because
			// the view is docked to fill.
			aListViewControl.Size = new System.Drawing.Size( 424, 308 );
			aListViewControl.TabIndex = 0;
			aListViewControl.View = System.Windows.Forms.View.Details;

			urlHeader.Text = StringCodec.ResolveString( 3, '¯', 1527787447 );
			urlHeader.Width = 399;
			levelHeader.Text = ControlHelpers2.ResourceDecoder.DecodeString( 1, 1336369389, 0L );
			levelHeader.Width = 42;
			descriptionHeader.Text = ControlHelpers2.ResourceDecoder.DecodeString( 8, 1336369404, 12L );
			descriptionHeader.Width = 186;
			typeHeader.Text = CharMap.TypeNameLookup.Decode( 6, typeof( ResponseWrapper ), null, 2095203266 );
			typeHeader.Width = 62;
			sizeHeader.Text = IntKeyResolver.MenuHeaderSource( 387216762, 25, 0 );
			sizeHeader.Width = 62;

			// Removes the type column here too, leaving four columns to match the four values that
			// FillListView writes per row.
			AssembleListView( aListViewControl );

			return aListViewControl;
		}

		/// <summary>
		/// Fills the list view with the jobs of the queue.
		/// </summary>
		protected void FillListView( JobQueue jobQueue, ListView listView )
		{
			// error handling
			if( jobQueue == null || listView == null )
				return;

			// Keeps the selection visible when the list view loses focus, so the enabled buttons
			// still match a visible selection.
			if( listView.HideSelection )
				listView.HideSelection = false;

			// Suspends redrawing while the rows are cleared and rebuilt; EndUpdate at the end
			// draws the list once.
			listView.BeginUpdate();
			listView.Items.Clear();

			// Locks the queue object for the whole walk, so code that locks the same queue cannot
			// change it between Reset and the last MoveNext.
			lock( jobQueue )
			{
				// The queue is enumerated through its own IEnumerator, and Reset starts the walk
				// from the first job every time the list is filled.
				IEnumerator enumerator = (IEnumerator)jobQueue;
				enumerator.Reset();

				while( enumerator.MoveNext() )
				{
					JobType tempJob = (JobType)enumerator.Current;

					// The four values fill the remaining columns by position, because
					// AssembleListView has already removed the fourth column. A size of -1 leaves
					// its cell blank rather than showing "-1".
					string[] rows = new string[4]
							{	tempJob.level.ToString(),
								tempJob.url,
								(tempJob.size == -1) ? null : tempJob.size.ToString() ,
								tempJob.description};

					ListViewItem listViewItem = new ListViewItem( rows );
					// The job object stays on the row; every handler and GetMenuItemEnabledStates
					// cast Tag back to JobType.
					listViewItem.Tag = tempJob;

					listView.Items.Add( listViewItem );
				}
			}

			// Recomputes the button states from the new rows and the current selection before
			// drawing resumes.
			UpdateToolBarButtons();
			listView.EndUpdate();
		}

		protected void LoadPendingJobs()
		{
			if( projectContext == null )
				return;

			// The parsing queue is the default; only ParsingMode switches to the download queue.
			// GetCurrentQueue makes the same choice for DownloadMode and ParsingMode.
			JobQueue jobQueue = projectContext.pendingParsingJobQueue;

			if( viewMode == ParsingMode )
				jobQueue = projectContext.pendingDownloadJobQueue;

			FillListView( jobQueue, this.pendingListView );
		}

		protected void LoadCompletedJobs()
		{
			if( projectContext == null )
				return;

			// Same mode mapping as LoadPendingJobs, for the completed jobs.
			JobQueue jobQueue = projectContext.completedParsingJobs;

			if( viewMode == ParsingMode )
				jobQueue = projectContext.completedDownloadJobs;

			FillListView( jobQueue, completedListView );
		}

		protected void LoadFailedJobs()
		{
			if( projectContext == null )
				return;

			// Same mode mapping as LoadPendingJobs, for the failed jobs.
			JobQueue jobQueue = projectContext.failedParsingJobs;

			if( viewMode == ParsingMode )
				jobQueue = projectContext.failedDownloadJobs;

			FillListView( jobQueue, failedListView );
		}

		private void CreateCompletedListView()
		{
			// Returns early if the view already exists, so calling it a second time adds no second
			// view to the tab page.
			if( completedListView != null )
				return;

			completedListView = this.CreateJobListView();
			// Lets selection changes update the toolbar, the same as on the pending view.
			completedListView.SelectedIndexChanged += new System.EventHandler( OnQueueChanged );
			// Shares the pending view's menu, so one popup handler serves all three lists and acts
			// on whichever tab is selected.
			completedListView.ContextMenu = this.pendingListView.ContextMenu;
			completedTabPage.Controls.Add( completedListView );
		}

		private void CreateFailedListView()
		{
			if( failedListView != null )
				return;

			failedListView = this.CreateJobListView();
			failedListView.SelectedIndexChanged += new System.EventHandler( OnQueueChanged );
			failedListView.ContextMenu = this.pendingListView.ContextMenu;
			failedTabPage.Controls.Add( failedListView );
		}
		#endregion
		#region TabControl
		/// <summary>
		/// Creates the list view of a tab the first time it is chosen, then reloads that tab and
		/// updates the toolbar.
		/// </summary>
		private void OnTabChanged( object sender, EventArgs e )
		{
			int index = tabControl.SelectedIndex;

			if( index != PendingTabIndex )
			{
				if( index == this.CompletedTabIndex )
				{
					if( completedListView == null )
						CreateCompletedListView();
				}
				else if( index == FailedTabIndex )
				{
					if( failedListView == null )
						CreateFailedListView();
				}
			}

			// Runs for every tab change, so the list shown is rebuilt from its queue each time the
			// user switches tabs.
			RefreshCurrentTab();
			// Called directly to update the buttons for the newly shown list; both arguments are
			// unused.
			OnQueueChanged( null, null );
		}

		/// <summary>
		/// Reloads the jobs of the selected tab.
		/// </summary>
		public void RefreshCurrentTab()
		{
			// An index outside the three known tabs loads nothing.
			int index = tabControl.SelectedIndex;

			if( index == PendingTabIndex )
				LoadPendingJobs();
			else if( index == this.CompletedTabIndex )
				LoadCompletedJobs();
			else if( index == FailedTabIndex )
				LoadFailedJobs();
		}

		/// <summary>
		/// Any index other than the pending and completed ones returns failedListView, which stays
		/// null until CreateFailedListView has run.
		/// </summary>
		private ListView GetCurrentListView()
		{
			if( tabControl.SelectedIndex == PendingTabIndex )
				return this.pendingListView;

			if( tabControl.SelectedIndex == this.CompletedTabIndex )
				return completedListView;

			return failedListView;
		}

		/// <summary>
		/// In DownloadMode each tab maps to a parsing queue, and in every other mode to a download
		/// queue; projectContext is dereferenced without a null check here.
		/// </summary>
		private JobQueue GetCurrentQueue()
		{
			if( tabControl.SelectedIndex == PendingTabIndex )
			{
				if( viewMode == DownloadMode )
					return projectContext.pendingParsingJobQueue;
				return projectContext.pendingDownloadJobQueue;
			}

			if( tabControl.SelectedIndex == this.CompletedTabIndex )
			{
				if( viewMode == DownloadMode )
					return projectContext.completedParsingJobs;
				return projectContext.completedDownloadJobs;
			}

			if( viewMode == DownloadMode )
				return projectContext.failedParsingJobs;
			return projectContext.failedDownloadJobs;
		}
		#endregion
		#region ContextMenu method
		/// <summary>
		/// Assembles the context menu of the list view.
		/// </summary>
		protected void CreateContextMenu( ListView lv )
		{
			// Each item gets its handler here; the separator items built below have no handler.
			MenuItem requeueMenuItem = new MenuItem( ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 27, 1361768459, 11, 0 ), new System.EventHandler( OnRequeueClicked ) );
			MenuItem openMenuItem = new MenuItem( ConstraintBuilder.DecodeHelpers.DecodeEntry( 6, 9, 2L, 296618250 ), new System.EventHandler( OnOpenClicked ) );
			MenuItem editMenuItem = new MenuItem( CharMap.TypeNameLookup.Decode( 3, typeof( ViewOptions ), null, 2095205950 ), new System.EventHandler( OnEditClicked ) );
			MenuItem startMenuItem = new MenuItem( ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes( 20, 1361769653, 1, 2 ), new System.EventHandler( OnStartSelectedClicked ) );
			MenuItem stopMenuItem = new MenuItem( IntKeyResolver.MenuHeaderSource( 387215736, 20, 8 ), new System.EventHandler( OnStopSelectedClicked ) );
			MenuItem retryMenuItem = new MenuItem( ExecAction.DecryptString( 10, null, 531695714, 5 ), new System.EventHandler( OnRetrySelectedClicked ) );
			MenuItem deleteSelectedMenuItem = new MenuItem( StringDecoder3.DecodeString( 3, 1820855133, null ), new System.EventHandler( OnDeleteSelectedClicked ) );
			MenuItem viewMenuItem = new MenuItem( ExecAction.DecryptString( 14, null, 531694400, 5 ), new System.EventHandler( OnViewSelectedClicked ) );
			MenuItem settingsMenuItem = new MenuItem( HashProvider.MenuLabelLookup( 5, 13, 425941133, null ), new System.EventHandler( OnSettingsClicked ) );
			MenuItem deleteMenuItem = new MenuItem( StringDecoder.DecodeString( 1133277489, 4L, 2, 8L ), new System.EventHandler( OnDeleteClicked ) );
			MenuItem refreshMenuItem = new MenuItem( StringDecoder.DecodeString( 1133277697, 9L, 4, 10L ), new System.EventHandler( OnRefreshClicked ) );
			MenuItem exportAllMenuItem = new MenuItem( HashProvider.MenuLabelLookup( 1, 30, 425940221, null ), new System.EventHandler( OnExportAllClicked ) );
			MenuItem exportSelectedMenuItem = new MenuItem( IntKeyResolver.MenuHeaderSource( 387214528, 12, 0 ), new System.EventHandler( OnExportSelectedClicked ) );

			// The order here must match the toolbar's order, less its reset button at index 3,
			// because OnContextMenuPopup enables items by index from GetMenuItemEnabledStates.
			lv.ContextMenu = new ContextMenu( new MenuItem[20]
						{
								requeueMenuItem,
								new MenuItem( HashProvider.MenuLabelLookup( 8, 12, 425940118, null ) ),
								openMenuItem,
								new MenuItem( HashProvider.MenuLabelLookup( 8, 24, 425940118, null ) ),
								editMenuItem,
								new MenuItem( HashProvider.MenuLabelLookup( 8, 11, 425940118, null ) ),
								startMenuItem,
								stopMenuItem,
								retryMenuItem,
								deleteSelectedMenuItem,
								new MenuItem( HashProvider.MenuLabelLookup( 1, 16, 425940127, null ) ),
								deleteMenuItem,
								settingsMenuItem,
								new MenuItem( HashProvider.MenuLabelLookup( 0, 9, 425940126, null ) ),
								exportAllMenuItem,
								exportSelectedMenuItem,
								new MenuItem( HashProvider.MenuLabelLookup( 6, 29, 425940120, null ) ),
								refreshMenuItem,
								new MenuItem( HashProvider.MenuLabelLookup( 7, 28, 425940121, null ) ),
								viewMenuItem
						} );

			// Hidden to match settingsToolBarButton, which the constructor hides.
			settingsMenuItem.Visible = false;

			// context menu only applies to listview
			lv.ContextMenu.Popup += new System.EventHandler( OnContextMenuPopup );
		}

		/// <summary>
		/// Enables or disables the menu items before the menu is shown.
		/// </summary>
		protected void OnContextMenuPopup( object o, EventArgs e )
		{
			// The menu has no reset entry, so items from index 3 on read the flag one slot further.
			Menu.MenuItemCollection aMenuItemCollection = ( (ContextMenu)o ).MenuItems;

			// Example: menu item 4 (edit) reads active[5], the edit button's slot, while item 2
			// (open) reads active[2].
			bool[] active = GetMenuItemEnabledStates();

			// operate the items one by one.
			for( int i = 0; i < aMenuItemCollection.Count; i++ )
				aMenuItemCollection[i].Enabled = active[i < 3 ? i : i + 1];
		}

		/// <summary>
		/// Handle the enabled states of the specific menu items and toolbar buttons.
		/// </summary>
		protected bool[] GetMenuItemEnabledStates()
		{
			// Every slot starts enabled, and the rules below only switch slots off.
			bool[] active = new bool[21];

			for( int i = 0; i < active.Length; i++ )
				active[i] = true;

			ListView lv = GetCurrentListView();

			// Each slot follows the toolbar's button order, separators included, so the 21 slots
			// match the 21 toolbar buttons. The context menu has 20 items, with no reset entry, and
			// reads its flags by the same position from index 3 on shifted by one.
			bool busy = GetCurrentQueue().jobStatus == 10;

			// is there a selected item at all?
			if( lv.SelectedItems.Count <= 0 )
			{
				// With no selection the actions that need a selected job are disabled: slots 0, 2,
				// 5, 7, 8, 12, 15 and 20.
				active[0] = false;
				active[2] = false;
				active[5] = false;
				active[7] = false;
				active[8] = false;
				active[12] = false;
				active[15] = false;
				active[20] = false;
			}
			else
			{
				// Slot 15 stays disabled while the current queue's jobStatus is 10.
				if( busy )
					active[15] = false;

				// Only the first selected job is checked, even when several rows are selected.
				JobType singleJob = (JobType)lv.SelectedItems[0].Tag;

				if( singleJob.treeNode == null )
				{
					active[8] = false;
					active[10] = false;
				}

				// When busy, this CanRun test is skipped and slots 7 and 8 stay as set before.
				if( !busy && !singleJob.CanRun() )
				{
					active[7] = false;
					active[8] = false;
				}

				// Slot 8 is also disabled for any job whose queue has a jobType other than 0.
				if( singleJob.queue.jobType != 0 )
					active[8] = false;
			}

			// Returning here avoids calling Peek on the queue when the list shown has no rows.
			if( lv.Items.Count == 0 )
			{
				active[9] = false;
				active[10] = false;
				active[13] = false;
				active[16] = false;
				active[3] = false;
				return active;
			}

			if( busy )
				active[16] = false;

			// The flags for slots 9 and 10 are taken from the queue's first job, not from the
			// selection.
			JobType firstJob = GetCurrentQueue().Peek();

			if( firstJob.treeNode == null || busy || !firstJob.CanRun() )
			{
				active[9] = false;
				active[10] = false;
			}

			// Unlike the checks above, this one allows firstJob.queue to be null.
			if( firstJob.queue != null && firstJob.queue.jobType != 0 )
				active[10] = false;

			return active;
		}

		public int GetActiveItemCount()
		{
			// Counts the selection of the list on the current tab, not of all three lists.
			return GetCurrentListView().SelectedItems.Count;
		}
		#endregion
		#region MenuItem handlers
		protected void OnOpenClicked( object sender, System.EventArgs e )
		{
			host.ConfirmExit( this );
		}

		/// <summary> Copies the urls of the selected jobs to the clipboard. </summary>
		public bool CopySelectedUrls()
		{
			// Returns false and leaves the clipboard as it was when nothing is selected.
			if( GetCurrentListView().SelectedItems.Count <= 0 )
				return false;

			StringBuilder theStringBuilder = new StringBuilder();

			ListView.SelectedListViewItemCollection selectedItems = GetCurrentListView().SelectedItems;

			int i;
			// Stops one short of the end so the separator goes only between urls: with three
			// selected rows, rows 0 and 1 are appended each followed by the separator, and row 2
			// is appended after the loop with none.
			for( i = 0; i < selectedItems.Count - 1; i++ )
			{
				theStringBuilder.Append( selectedItems[i].SubItems[UrlColumnIndex].Text );
				theStringBuilder.Append( StringDecoder.DecodeString( 1133278926, 7L, 3, 0L ) );
			}

			theStringBuilder.Append( selectedItems[i].SubItems[UrlColumnIndex].Text );

			// Passing true asks the clipboard to keep the text after this application exits.
			Clipboard.SetDataObject( theStringBuilder.ToString(), true );

			theStringBuilder = null;

			return true;
		}

		protected void OnRequeueClicked( object sender, System.EventArgs e )
		{
			// Only the first selected job is passed to SubmitJob.
			ListView.SelectedListViewItemCollection selectedItems = GetCurrentListView().SelectedItems;

			if( selectedItems.Count <= 0 )
				return;

			( (IPageHost)host ).SubmitJob( (JobType)selectedItems[0].Tag );
		}

		protected void OnEditClicked( object sender, System.EventArgs e )
		{
			if( GetCurrentListView().SelectedItems.Count <= 0 )
				return;

			JobType aJob = (JobType)GetCurrentListView().SelectedItems[0].Tag;

			// The job object itself goes to the dialog, so changes the dialog makes land in the
			// job held by the row's Tag.
			JobEditForm editForm = new JobEditForm( JobEditForm.EditMode, aJob, host );

			editForm.ShowDialog( this );
			// Any result except Cancel counts as accepted; it is read before Dispose.
			bool accepted = editForm.DialogResult != DialogResult.Cancel;
			editForm.Dispose();

			// Only the url cell is updated from the job; the other cells keep their old text until
			// the tab is reloaded.
			if( accepted )
				GetCurrentListView().SelectedItems[0].SubItems[UrlColumnIndex].Text = aJob.url;
		}

		protected void OnStartSelectedClicked( object sender, System.EventArgs e )
		{
			if( GetCurrentListView().SelectedItems.Count <= 0 )
				return;

			// Each selected job goes to HandleJob with false; OnStopSelectedClicked does the same
			// with true.
			foreach( ListViewItem item in GetCurrentListView().SelectedItems )
				( (IPageHost)host ).HandleJob( (JobType)item.Tag, false );

			// Reloads the list from its queue so the rows reflect what HandleJob did.
			RefreshCurrentTab();
		}

		protected void OnStopSelectedClicked( object sender, System.EventArgs e )
		{
			if( GetCurrentListView().SelectedItems.Count <= 0 )
				return;

			foreach( ListViewItem item in GetCurrentListView().SelectedItems )
				( (IPageHost)host ).HandleJob( (JobType)item.Tag, true );

			RefreshCurrentTab();
		}

		protected void OnRetrySelectedClicked( object sender, System.EventArgs e )
		{
			// Works on every row of the list, not only on the selected ones.
			if( GetCurrentListView().Items.Count <= 0 )
				return;

			foreach( ListViewItem item in GetCurrentListView().Items )
				( (IPageHost)host ).HandleJob( (JobType)item.Tag, false );

			RefreshCurrentTab();
		}

		protected void OnDeleteSelectedClicked( object sender, System.EventArgs e )
		{
			if( GetCurrentListView().Items.Count <= 0 )
				return;

			// Also walks every row of the list and passes true to HandleJob.
			foreach( ListViewItem item in GetCurrentListView().Items )
				( (IPageHost)host ).HandleJob( (JobType)item.Tag, true );

			RefreshCurrentTab();
		}

		protected void OnViewSelectedClicked( object sender, System.EventArgs e )
		{
			if( GetCurrentListView().SelectedItems.Count <= 0 )
				return;

			// Opens the same dialog as OnEditClicked but in JobEditForm.NewMode, and updates no
			// cell afterwards.
			JobEditForm viewForm = new JobEditForm( JobEditForm.NewMode, (JobType)GetCurrentListView().SelectedItems[0].Tag, host );

			viewForm.ShowDialog( this );
			viewForm.Dispose();
		}

		protected void OnDeleteClicked( object sender, System.EventArgs e )
		{
			// Anything except a Yes answer leaves the jobs untouched.
			if( DialogResult.Yes != MessageDialog.ShowMessage( this, null, this.Text, deleteConfirmText, null, StringDecoder.DecodeString( 1133277495, 6L, 4, 8L ) ) )
				return;

			// ErrorState makes SetCurrentState act on the selected rows of the current list.
			SetCurrentState( ErrorState );
		}

		protected void OnSettingsClicked( object sender, System.EventArgs e )
		{
			host.CanClose( this );
		}

		protected void OnExportAllClicked( object sender, System.EventArgs e )
		{
			// Passes the selected rows to ExportJobs, while OnExportSelectedClicked passes all
			// rows.
			ExportJobs( GetCurrentListView().SelectedItems );
		}

		protected void OnExportSelectedClicked( object sender, System.EventArgs e )
		{
			ExportJobs( GetCurrentListView().Items );
		}
		#endregion
		#region Methods reallocating a job from a queue to another
		/// <summary> Moves the jobs of the given items to the pending queue. </summary>
		protected void ExportJobs( System.Collections.ICollection iList )
		{
			JobQueue jobQueue;

			// In DownloadMode the target is the pending parsing queue, otherwise the pending
			// download queue, the same queue that the pending tab shows.
			if( viewMode == DownloadMode )
				jobQueue = projectContext.pendingParsingJobQueue;
			else
				jobQueue = projectContext.pendingDownloadJobQueue;

			foreach( ListViewItem lvi in iList )
			{
				JobType jobType = (JobType)lvi.Tag;

				// Jobs of type Job2 are first passed to RequeueJob; every job, Job2 or not, then
				// goes to TryEnqueue.
				if( jobType is Job2 )
					( (IPageHost)host ).RequeueJob( jobType );

				RetryJob.TryEnqueue( (JobType)lvi.Tag, null, jobQueue, ( (IPageHost)host ).GetProjectContext() );
			}

			// Reloads the current tab so the list reflects the changed queues.
			RefreshCurrentTab();
		}

		protected void OnRefreshClicked( object sender, System.EventArgs e )
		{
			RefreshCurrentTab();
		}

		/// <summary> Saves the urls of the current job list to a text file. </summary>
		internal bool SaveUrlsToFile()
		{
			// Returns false without showing a dialog when there is no project or no queue for the
			// current tab.
			if( projectContext == null )
				return false;

			JobQueue jobQueue = GetCurrentQueue();

			if( jobQueue == null )
				return false;

			FileDialog dialog = ShellHelper.CreateSaveDialog( CharMap.TypeNameLookup.Decode( 1, typeof( IItemBase ), null, 2095203259 ), null, ShellHelper.ConfigValue );

			if( DialogResult.OK != dialog.ShowDialog( this ) )
				return false;

			// The false argument overwrites an existing file rather than appending to it.
			using( StreamWriter stream = new StreamWriter( dialog.FileName, false ) )
			{
				// Locked for the same reason as in FillListView; the file gets one url per line in
				// queue order.
				lock( jobQueue )
				{
					IEnumerator enumerator = (IEnumerator)jobQueue;
					enumerator.Reset();

					while( enumerator.MoveNext() )
						stream.WriteLine( ( (JobType)enumerator.Current ).url );
				}
			}

			return true;
		}

		private void OnToolBarButtonClick( object sender, ToolBarButtonClickEventArgs e )
		{
			// Buttons are matched by reference; a separator matches no branch and does nothing.
			if( e.Button == this.requeueToolBarButton )
				OnRequeueClicked( null, null );
			else if( e.Button == this.openToolBarButton )
				OnOpenClicked( null, null );
			else if( e.Button == this.resetToolBarButton )
				host.ConfirmReset( this );
			else if( e.Button == this.editToolBarButton )
				OnEditClicked( null, null );
			else if( e.Button == this.startToolBarButton )
				OnStartSelectedClicked( null, null );
			else if( e.Button == this.stopToolBarButton )
				OnStopSelectedClicked( null, null );
			else if( e.Button == this.retryToolBarButton )
				OnRetrySelectedClicked( null, null );
			else if( e.Button == this.deleteSelectedToolBarButton )
				OnDeleteSelectedClicked( null, null );
			else if( e.Button == this.deleteToolBarButton )
				OnDeleteClicked( null, null );
			else if( e.Button == this.settingsToolBarButton )
				OnSettingsClicked( null, null );
			else if( e.Button == this.exportAllToolBarButton )
				OnExportAllClicked( null, null );
			else if( e.Button == this.exportSelectedToolBarButton )
				OnExportSelectedClicked( null, null );
			else if( e.Button == this.refreshToolBarButton )
				OnRefreshClicked( null, null );
			else if( e.Button == this.viewToolBarButton )
				OnViewSelectedClicked( null, null );
		}

		private void UpdateToolBarButtons()
		{
			ToolBar.ToolBarButtonCollection buttons = toolBar.Buttons;

			// Read by position with no shift, because the toolbar has exactly the 21 buttons that
			// the 21 slots describe.
			bool[] active = GetMenuItemEnabledStates();

			for( int i = 0; i < buttons.Count; i++ )
				buttons[i].Enabled = active[i];
		}

		protected void OnQueueChanged( object sender, System.EventArgs e )
		{
			UpdateToolBarButtons();
		}

		private void OnCloseClicked( object sender, System.EventArgs e )
		{
			// Reports the project's isModified flag to the host before closing.
			host.SetMenuEnabled( projectContext.isModified );
			this.DialogResult = DialogResult.OK;

			// A modal form closes when DialogResult is set, so it returns here; a modeless one is
			// hidden and disposed below.
			if( this.Modal )
				return;

			this.Visible = false;
			Dispose( true );
		}

		public void SetCurrentState( int state )
		{
			// Locks the form so two calls cannot work on the lists at once.
			lock( this )
			{
				ListView listView = GetCurrentListView();
				ICollection items = null;

				if( state == ErrorState )
					items = listView.SelectedItems;
				else if( state == BusyState )
					items = listView.Items;

				// Any state other than ErrorState and BusyState does nothing, and also skips the
				// reload at the end.
				if( items == null )
					return;

				JobQueue jobQueue = GetCurrentQueue();
				bool stateChanged = false;

				// If the project is in a terminal state, currentState is set to 1 and applied
				// before the jobs run, then set to 2 and applied afterwards.
				if( ( (IPageHost)host ).GetProjectContext().IsInTerminalState() )
				{
					( (IPageHost)host ).GetProjectContext().currentState = 1;
					( (ElementSource)host ).ApplyState( ( (IPageHost)host ).GetProjectContext(), ( (IPageHost)host ).GetHostBinding(), ( (IPageHost)host ).GetContentBinding() );
					stateChanged = true;
				}

				foreach( ListViewItem item in items )
				{
					if( item.Tag == null )
						continue;

					JobType job = (JobType)item.Tag;

					// Skips any row whose job belongs to a different queue than the one the
					// current tab maps to.
					if( job == null || jobQueue != job.queue )
						continue;

					ReflectionHelpers.JobCallback callback = host.GetNavigator();
					// The navigator callback is run through host.Invoke once per job, with the job
					// as its only argument.
					host.Invoke( callback, new object[] { (JobType)item.Tag } );
				}

				if( stateChanged )
				{
					( (IPageHost)host ).GetProjectContext().currentState = 2;
					( (ElementSource)host ).ApplyState( ( (IPageHost)host ).GetProjectContext(), ( (IPageHost)host ).GetHostBinding(), ( (IPageHost)host ).GetContentBinding() );
				}

				// Reloads inside the lock so the list shows the queue after every job has been
				// handled.
				RefreshCurrentTab();
			}
		}
		#endregion
		#region Static constructor
		static JobMonitorForm()
		{
			// These two texts and both mode values are set once, before any form is created.
			deleteConfirmText = ConstraintBuilder.DecodeHelpers.DecodeEntry( 2, 10, 8L, 296617890 );
			deleteCaption = ConstraintBuilder.DecodeHelpers.DecodeEntry( 7, 5, 3L, 296617980 );
			DownloadMode = 0;
			ParsingMode = 1;
		}
		#endregion
	}
}

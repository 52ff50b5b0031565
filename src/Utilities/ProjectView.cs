/*
 * A WinForms user control that displays the progress of one crawl project. It has a header with
 * the project URL and two folder buttons, a split area with a detail grid above a per-connection
 * download grid, and a summary block of three statistics panels. The constructor builds the
 * layout, binds empty DataTables to the grids, restyles everything and then creates the
 * ProjectMonitor presenter, which drives the view through the public setter methods.
 * OnProjectChanged, also reached through ApplyState, switches projects: it sizes the row tables to
 * the project's preferences, hands the project to the presenter and starts or stops its timers
 * according to the project's state. Resizing keeps the grid column widths in step and spreads the
 * statistics panels across the extra width.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
	public class ProjectView : UserControl, ContentPanel, IDesignerContext
	{
		/// <summary>
		/// X positions of the three statistics panels as laid out by the designer, taken once in
		/// the constructor. The middle panel's X is kept in parts.Step. LayoutPanels always offsets
		/// from these originals, so repeated resizes never accumulate drift.
		/// </summary>
		private int leftPanelX;

		private int rightPanelX;

		private Panel mainPanel;

		private Label urlLabel;

		private Label progressCaptionLabel;

		private HeaderGroupBox downloadGroup;

		protected DataTable ProjectData;

		private Label remainingCaptionLabel;

		private Label remainingTimeLabel;

		private DataGrid downloadGrid;

		internal ProjectMonitor Presenter;

		private DataGridTableStyle downloadTableStyle;

		private DataGridTextBoxColumn fourthColumn;

		private DataGridTextBoxColumn fifthColumn;

		protected DataTable ConnectionData;

		private TextBox statusTextBox;

		protected ProjectContext CurrentProject;

		private Panel headerPanel;

		private RoundedPanel summaryPanel;

		private Panel topPanel;

		private Panel downloadGridPanel;

		private Label elapsedTimeLabel;

		private Label thirdRowLabel;

		private Label secondRowLabel;

		private Label firstRowLabel;

		private Label bytesReceivedLabel;

		private Label bytesDoneLabel;

		private Label receivedCaptionLabel;

		private Panel leftStatsPanel;

		private Panel middleStatsPanel;

		private Panel rightStatsPanel;

		protected ProjectHost2 ProjectHost;

		private Button siteDirectoryButton;

		private Button saveDirectoryButton;

		public readonly int StatusNormal = 1;

		public readonly int StatusActive = 2;

		/// <summary>
		/// Width of the statistics group above which LayoutPanels starts spreading the three panels
		/// apart.
		/// </summary>
		public readonly int MaxGridWidth = 636;

		/// <summary>
		/// Shared holder for many designer-created controls and the state that several methods use:
		/// the detail grid and its DataTable, the middle panel's original X (Step) and the two
		/// hover images (Icon, Banner).
		/// </summary>
		private ControlStyler2.ProgressForm parts = new ControlStyler2.ProgressForm();

		/// <summary>
		/// Runs once, before the first instance is created.
		/// </summary>
		static ProjectView()
		{
			Bootstrap.Initialize();
		}

		/// <summary>
		/// The order of these calls matters. Panel positions can only be read after
		/// InitializeComponent. BindProjectData adds TableStyles[0] to parts.Grid, which
		/// ApplyGridTheme then recolours. ApplyGridTheme must run before CreateDetailGrid so that
		/// the cloned table style copies the themed colours. ApplyPanelShapes depends on
		/// CreateDetailGrid having already detached the status panel. The presenter comes last
		/// because it receives this fully built view.
		/// </summary>
		public ProjectView(ProjectHost2 host)
		{
			ProjectHost = host;
			InitializeComponent();
			leftPanelX = leftStatsPanel.Location.X;
			parts.Step = middleStatsPanel.Location.X;
			rightPanelX = rightStatsPanel.Location.X;
			BindDownloadGrid();
			this.BindProjectData();
			this.FillPlaceholderRows();
			ApplyGridTheme();
			this.CreateDetailGrid();
			this.ApplyPanelShapes();
			WireButtons();
			this.Presenter = new ProjectMonitor(this, host);
			this.Dock = DockStyle.Fill;
			ControlStyler2.ApplyThemeToCollection(this.Controls);
		}

		/// <summary>
		/// If Utilities2.IsMaskValid accepts the host's count of completed parsing jobs, the
		/// application context is reloaded, its proxy settings are applied, and the host's context
		/// is then set to null. Otherwise ReaderState.RefreshControl is called on this control. Any
		/// exception is swallowed.
		/// </summary>
		private void RestoreSettings()
		{
			try
			{
				if (Utilities2.IsMaskValid(((HostBase)ProjectHost).GetProjectContext().completedParsingJobs.GetCount()))
				{
					ProjectHost.GetApplicationContext().Reload();
					ProjectHost.ApplyProxySettings(ProjectHost.GetApplicationContext());
					ProjectHost.SetApplicationContext(null);
				}
				else
				{
					ReaderState.RefreshControl(this, 186, 158);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// ProjectHost here is a delegate type. This wraps RestoreSettings so a caller can invoke
		/// it later.
		/// </summary>
		internal ProjectHost CreateDelegate()
		{
			return new ProjectHost(this.RestoreSettings);
		}

		/// <summary>
		/// Setting the hover back colour to the header's background keeps the flat buttons from
		/// flashing a highlight. The bitmap copies taken here become the MouseEnter images, and
		/// MouseLeave restores the images from LocalizedStrings.
		/// </summary>
		private void WireButtons()
		{
			saveDirectoryButton.FlatAppearance.MouseOverBackColor = headerPanel.BackColor;
			siteDirectoryButton.FlatAppearance.MouseOverBackColor = saveDirectoryButton.FlatAppearance.MouseOverBackColor;
			ToolTip toolTip = new ToolTip();
			toolTip.SetToolTip(saveDirectoryButton, ExtensionHelpers.DecodeText(387214222, 23, 5));
			toolTip.SetToolTip(siteDirectoryButton, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(4, 1361771154, 1, 7));
			parts.Icon = HoverToolBar.CloneAsBitmap(saveDirectoryButton.Image) as Image;
			parts.Banner = HoverToolBar.CloneAsBitmap(siteDirectoryButton.Image) as Image;
			saveDirectoryButton.Click += new EventHandler(OnSaveDirectoryClick);
			saveDirectoryButton.MouseEnter += new EventHandler(OnSaveDirectoryMouseEnter);
			saveDirectoryButton.MouseLeave += new EventHandler(OnSaveDirectoryMouseLeave);
			siteDirectoryButton.Click += new EventHandler(OnSiteDirectoryClick);
			siteDirectoryButton.MouseEnter += new EventHandler(OnSiteDirectoryMouseEnter);
			siteDirectoryButton.MouseLeave += new EventHandler(OnSiteDirectoryMouseLeave);
		}

		internal void HideButtons()
		{
			siteDirectoryButton.Visible = false;
			saveDirectoryButton.Visible = false;
		}

		/// <summary>
		/// The save button appears only when the project's PROJECT_MODE property is set to
		/// something other than EXPLORE_WEBSITE_STRUCTURES. The site button additionally needs
		/// GetSaveDirectory to return a string that passes TimeoutOptions.FileExists. A null
		/// project, a missing mode or explore mode hides both buttons.
		/// </summary>
		internal void UpdateProjectView(ProjectContext project)
		{
			if (project != null)
			{
				object mode = project.GetAdditionalProperty(ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);
				if (mode != null && (ProjectContext.PROJECT_MODE_ENUM)mode != ProjectContext.PROJECT_MODE_ENUM.EXPLORE_WEBSITE_STRUCTURES)
				{
					saveDirectoryButton.Visible = true;
					object saveDirectory = SiteCrawler.GetSaveDirectory(project);
					if (saveDirectory is string && TimeoutOptions.FileExists((string)saveDirectory, 25, 'q'))
					{
						siteDirectoryButton.Visible = true;
					}
					return;
				}
			}
			HideButtons();
		}

		/// <summary>
		/// CreateDetailGrid has already removed OkButton from topPanel, so its Parent is null and
		/// CancelButton is chosen here. That panel gets rounded top corners with radius 15, and
		/// summaryPanel gets matching bottom corners and the same colour.
		/// </summary>
		private void ApplyPanelShapes()
		{
			RoundedPanel roundedPanel = parts.OkButton.Parent != null ? parts.OkButton : parts.CancelButton;
			roundedPanel.CurveStyle = CornerStyle.Top;
			roundedPanel.CornerRadius = 15;
			roundedPanel.Padding = new Padding(0, 10, 0, 0);
			roundedPanel.PrimaryColor = CultureScope.GetBorderColor(681, 'ˣ');
			summaryPanel.CurveStyle = CornerStyle.Bottom;
			summaryPanel.CornerRadius = roundedPanel.CornerRadius;
			summaryPanel.PrimaryColor = roundedPanel.PrimaryColor;
		}

		internal DataTable GetProjectTable()
		{
			return parts.DataTable;
		}

		/// <summary>
		/// Detaching OkButton shrinks topPanel from 136 to 48, leaving only the header. A new group
		/// styled like downloadGroup holds a second grid bound to a fresh six-column table in
		/// parts.DataTable. A horizontal SplitContainer puts that group on top and downloadGroup
		/// below; adding downloadGroup to Panel2 re-parents it out of CancelButton, which then
		/// hosts the splitter.
		/// </summary>
		private void CreateDetailGrid()
		{
			topPanel.Controls.Remove(parts.OkButton);
			topPanel.Height = topPanel.Height - parts.OkButton.Height;
			HeaderGroupBox detailGroup = new HeaderGroupBox();
			detailGroup.Font = downloadGroup.Font;
			detailGroup.ForeColor = downloadGroup.ForeColor;
			detailGroup.Padding = downloadGroup.Padding;
			detailGroup.Margin = downloadGroup.Margin;
			detailGroup.Dock = DockStyle.Fill;
			detailGroup.Text = StringDecoder3.DecodeString(1, 1820853231, null);
			parts.DetailGrid = new DataGrid();
			parts.DetailGrid.Font = downloadGrid.Font;
			parts.DetailGrid.Location = downloadGrid.Location;
			this.BindDataGrid(ref parts.DetailGrid, ref parts.DataTable);
			parts.DetailGrid.Dock = DockStyle.Fill;
			Panel gridPanel = new Panel();
			gridPanel.Dock = DockStyle.Fill;
			gridPanel.DockPadding.All = downloadGridPanel.DockPadding.All;
			gridPanel.Controls.Add(parts.DetailGrid);
			detailGroup.Controls.Add(gridPanel);
			SplitContainer splitContainer = new SplitContainer();
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Orientation = Orientation.Horizontal;
			splitContainer.Panel1.Controls.Add(detailGroup);
			splitContainer.Panel2.Controls.Add(downloadGroup);
			parts.CancelButton.Controls.Add(splitContainer);
			parts.DetailGrid.FlatMode = true;
			parts.DetailGrid.BackgroundColor = parts.OkButton.PrimaryColor;
			parts.DetailGrid.BorderStyle = BorderStyle.None;
			parts.DetailGrid.CaptionVisible = false;
			// Added last because CloneTableStyle points the new style at parts.DetailGrid, which
			// must already exist.
			parts.DetailGrid.TableStyles.Add(this.CloneTableStyle());
		}

		/// <summary>
		/// Copies the download grid's style property by property into new column objects, so the
		/// detail grid keeps widths of its own that SyncDetailColumnWidths updates. Mapping names
		/// are copied unchanged; this works because both tables get their columns from
		/// CreateDownloadColumns. Only the first header text differs.
		/// </summary>
		private DataGridTableStyle CloneTableStyle()
		{
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			tableStyle.AllowSorting = downloadTableStyle.AllowSorting;
			tableStyle.AlternatingBackColor = downloadTableStyle.AlternatingBackColor;
			tableStyle.BackColor = downloadTableStyle.BackColor;
			tableStyle.DataGrid = parts.DetailGrid;
			tableStyle.ForeColor = downloadTableStyle.ForeColor;
			tableStyle.GridLineStyle = downloadTableStyle.GridLineStyle;
			tableStyle.GridLineColor = downloadTableStyle.GridLineColor;
			tableStyle.HeaderBackColor = downloadTableStyle.HeaderBackColor;
			tableStyle.HeaderForeColor = downloadTableStyle.HeaderForeColor;
			tableStyle.MappingName = downloadTableStyle.MappingName;
			tableStyle.ReadOnly = downloadTableStyle.ReadOnly;
			tableStyle.RowHeadersVisible = downloadTableStyle.RowHeadersVisible;
			tableStyle.ColumnHeadersVisible = downloadTableStyle.ColumnHeadersVisible;
			DataGridTextBoxColumn[] columns = new DataGridTextBoxColumn[downloadTableStyle.GridColumnStyles.Count];
			for (int i = 0; i < downloadTableStyle.GridColumnStyles.Count; i++)
			{
				columns[i] = new DataGridTextBoxColumn();
				DataGridTextBoxColumn source = (DataGridTextBoxColumn)downloadTableStyle.GridColumnStyles[i];
				DataGridTextBoxColumn target = columns[i];
				target.Alignment = source.Alignment;
				target.Format = source.Format;
				target.FormatInfo = source.FormatInfo;
				target.HeaderText = source.HeaderText;
				target.MappingName = source.MappingName;
				target.NullText = source.NullText;
				target.Width = source.Width;
			}
			columns[0].HeaderText = StringCodec.ResolveString(4, '\r', 1527784041);
			tableStyle.GridColumnStyles.AddRange(columns);
			return tableStyle;
		}

		/// <summary>
		/// Copies widths index by index. This relies on the detail grid's first table style having
		/// the same columns in the same order as downloadTableStyle, which CloneTableStyle
		/// guarantees.
		/// </summary>
		private void SyncDetailColumnWidths()
		{
			for (int i = 0; i < downloadTableStyle.GridColumnStyles.Count; i++)
			{
				DataGridTextBoxColumn source = (DataGridTextBoxColumn)downloadTableStyle.GridColumnStyles[i];
				DataGridTextBoxColumn target = (DataGridTextBoxColumn)parts.DetailGrid.TableStyles[0].GridColumnStyles[i];
				target.Width = source.Width;
			}
		}

		/// <summary>
		/// The target is 0 rows when the project downloads files at known addresses, otherwise the
		/// preferred display count. For example, with 3 rows and a target of 5, two blank rows are
		/// appended. With a target of 1, the difference is -2 and the loop removes index 2 and then
		/// index 1, always from the end. AcceptChanges leaves every row unchanged, so the grid
		/// shows no edit state.
		/// </summary>
		private void ResizeProjectRows()
		{
			int rowCount = CurrentProject.IsDownloadFilesAtKnownAddresses() ? 0 : CurrentProject.preferences.parsingPreference.GetRowsToDisplay();
			int difference = rowCount - parts.DataTable.Rows.Count;
			if (difference == 0)
			{
				return;
			}
			if (difference > 0)
			{
				for (int i = 0; i < difference; i++)
				{
					parts.DataTable.Rows.Add(parts.DataTable.NewRow());
				}
			}
			else
			{
				DataRowCollection rows = parts.DataTable.Rows;
				int index = rows.Count - 1;
				for (int i = difference; i < 0; i++)
				{
					rows.RemoveAt(index);
					index--;
				}
			}
			parts.DataTable.AcceptChanges();
		}

		/// <summary>
		/// Overrides the designer's colours. The parts.Grid.TableStyles[0] lines fail unless
		/// CreateGridStyles has already added that style.
		/// </summary>
		public void ApplyGridTheme()
		{
			mainPanel.BackColor = Color.FromArgb(49, 101, 156);
			parts.OkButton.PrimaryColor = Color.FromArgb(255, 255, 255);
			statusTextBox.BackColor = parts.OkButton.PrimaryColor;
			parts.CancelButton.PrimaryColor = parts.OkButton.PrimaryColor;
			summaryPanel.PrimaryColor = parts.OkButton.PrimaryColor;
			parts.Host.ForeColor = Color.FromArgb(0, 48, 99);
			downloadGroup.ForeColor = parts.Host.ForeColor;
			parts.Owner.ForeColor = parts.Host.ForeColor;
			downloadGrid.FlatMode = true;
			downloadGrid.BackgroundColor = parts.OkButton.PrimaryColor;
			downloadTableStyle.GridLineStyle = DataGridLineStyle.Solid;
			downloadTableStyle.GridLineColor = Color.FromArgb(236, 233, 216);
			// Reads the BackgroundColor assigned just above, so these two lines must stay in this
			// order.
			downloadTableStyle.BackColor = downloadGrid.BackgroundColor;
			downloadTableStyle.AlternatingBackColor = Color.FromArgb(247, 247, 247);
			downloadTableStyle.HeaderBackColor = Color.FromArgb(206, 219, 239);
			parts.Grid.FlatMode = downloadGrid.FlatMode;
			parts.Grid.BackgroundColor = downloadGrid.BackgroundColor;
			parts.Grid.TableStyles[0].BackColor = downloadGrid.BackgroundColor;
			parts.Grid.TableStyles[0].AlternatingBackColor = downloadTableStyle.AlternatingBackColor;
			parts.Grid.TableStyles[0].HeaderBackColor = downloadTableStyle.HeaderBackColor;
			parts.Grid.TableStyles[0].GridLineStyle = downloadTableStyle.GridLineStyle;
			parts.Grid.TableStyles[0].GridLineColor = downloadTableStyle.GridLineColor;
		}

		/// <summary>
		/// DisposeContainer only calls Dispose on parts.Components; its numeric arguments are
		/// ignored.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && parts.Components != null)
			{
				DisposeContainer(parts.Components, 304, 307);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style layout. mainPanel is split into topPanel (header 48 plus status panel
		/// 88), CancelButton filling the middle and summaryPanel (136) docked at the bottom. The
		/// statistics panels start at X 10, 207 and 422, which the constructor captures. Every
		/// SuspendLayout and BeginInit is paired with a ResumeLayout or EndInit at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainPanel = new Panel();
			this.topPanel = new Panel();
			this.headerPanel = new Panel();
			this.urlLabel = new Label();
			this.parts.TitleLabel = new Label();
			this.parts.CancelButton = new RoundedPanel();
			this.downloadGroup = new HeaderGroupBox();
			this.downloadGridPanel = new Panel();
			this.downloadGrid = new DataGrid();
			this.downloadTableStyle = new DataGridTableStyle();
			this.parts.NameColumn = new DataGridTextBoxColumn();
			this.parts.SizeColumn = new DataGridTextBoxColumn();
			this.parts.DateColumn = new DataGridTextBoxColumn();
			this.fourthColumn = new DataGridTextBoxColumn();
			this.fifthColumn = new DataGridTextBoxColumn();
			this.parts.TypeColumn = new DataGridTextBoxColumn();
			this.siteDirectoryButton = new Button();
			this.saveDirectoryButton = new Button();
			this.parts.OkButton = new RoundedPanel();
			this.parts.Host = new HeaderGroupBox();
			this.statusTextBox = new TextBox();
			this.remainingTimeLabel = new Label();
			this.remainingCaptionLabel = new Label();
			this.parts.ProgressBar = new ProgressBar();
			this.progressCaptionLabel = new Label();
			this.parts.PathLabel = new Label();
			this.parts.TimeLabel = new Label();
			this.parts.NameLabel = new Label();
			this.parts.SizeLabel = new Label();
			this.parts.StatusLabel = new Label();
			this.summaryPanel = new RoundedPanel();
			this.parts.Owner = new HeaderGroupBox();
			this.rightStatsPanel = new Panel();
			this.bytesReceivedLabel = new Label();
			this.parts.HintLabel = new Label();
			this.bytesDoneLabel = new Label();
			this.receivedCaptionLabel = new Label();
			this.parts.FooterLabel = new Label();
			this.parts.VersionLabel = new Label();
			this.middleStatsPanel = new Panel();
			this.parts.Grid = new DataGrid();
			this.parts.ErrorLabel = new Label();
			this.thirdRowLabel = new Label();
			this.secondRowLabel = new Label();
			this.firstRowLabel = new Label();
			this.leftStatsPanel = new Panel();
			this.parts.HeaderLabel = new Label();
			this.parts.MessageLabel = new Label();
			this.parts.DetailLabel = new Label();
			this.parts.CountLabel = new Label();
			this.elapsedTimeLabel = new Label();
			this.parts.InfoLabel = new Label();
			this.mainPanel.SuspendLayout();
			this.topPanel.SuspendLayout();
			this.headerPanel.SuspendLayout();
			this.parts.CancelButton.SuspendLayout();
			this.downloadGroup.SuspendLayout();
			this.downloadGridPanel.SuspendLayout();
			((ISupportInitialize)this.downloadGrid).BeginInit();
			this.parts.OkButton.SuspendLayout();
			this.parts.Host.SuspendLayout();
			this.summaryPanel.SuspendLayout();
			this.parts.Owner.SuspendLayout();
			this.rightStatsPanel.SuspendLayout();
			this.middleStatsPanel.SuspendLayout();
			((ISupportInitialize)this.parts.Grid).BeginInit();
			this.leftStatsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.AutoScroll = true;
			this.mainPanel.AutoScrollMinSize = new Size(640, 250);
			this.mainPanel.BackColor = Color.FromArgb(255, 204, 0);
			this.mainPanel.Controls.Add(this.parts.CancelButton);
			this.mainPanel.Controls.Add(this.topPanel);
			this.mainPanel.Controls.Add(this.summaryPanel);
			this.mainPanel.Dock = DockStyle.Fill;
			this.mainPanel.Font = new Font(StringDecoder.DecodeString(1133274366, 2L, 2, 11L), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.mainPanel.Location = new Point(0, 0);
			this.mainPanel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361769661, 8, 3);
			this.mainPanel.Padding = new Padding(5);
			this.mainPanel.Size = new Size(650, 536);
			this.mainPanel.TabIndex = 0;
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.headerPanel);
			this.topPanel.Controls.Add(this.parts.OkButton);
			this.topPanel.Dock = DockStyle.Top;
			this.topPanel.Location = new Point(5, 5);
			this.topPanel.Name = ConfigHolder.TypeLookup.DecodeText(0, typeof(PropertyStore), null, 2095203779);
			this.topPanel.Size = new Size(640, 136);
			this.topPanel.TabIndex = 9;
			// 
			// headerPanel
			// 
			this.headerPanel.Controls.Add(this.siteDirectoryButton);
			this.headerPanel.Controls.Add(this.saveDirectoryButton);
			this.headerPanel.Controls.Add(this.urlLabel);
			this.headerPanel.Controls.Add(this.parts.TitleLabel);
			this.headerPanel.Dock = DockStyle.Top;
			this.headerPanel.Font = new Font(StringDecoder.DecodeString(1133274360, 4L, 4, 11L), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.headerPanel.ForeColor = CultureScope.GetBorderColor(263, 'ō');
			this.headerPanel.Location = new Point(0, 0);
			this.headerPanel.Name = StringDecoder.DecodeString(1133274336, 10L, 4, 10L);
			this.headerPanel.Size = new Size(640, 48);
			this.headerPanel.TabIndex = 5;
			// 
			// urlLabel
			// 
			this.urlLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.urlLabel.Location = new Point(65, 13);
			this.urlLabel.Name = StringDecoder.DecodeString(1133278537, 9L, 2, 15L);
			this.urlLabel.Size = new Size(470, 18);
			this.urlLabel.TabIndex = 2;
			// 
			// TitleLabel
			// 
			this.parts.TitleLabel.Location = new Point(16, 13);
			this.parts.TitleLabel.Name = ExecAction.DecryptString(3, null, 531695781, 6);
			this.parts.TitleLabel.Size = new Size(40, 18);
			this.parts.TitleLabel.TabIndex = 1;
			this.parts.TitleLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(11, 1361771091, 8, 1);
			// 
			// CancelButton
			// 
			this.parts.CancelButton.PrimaryColor = Color.FromArgb(255, 255, 204);
			this.parts.CancelButton.Controls.Add(this.downloadGroup);
			this.parts.CancelButton.Dock = DockStyle.Fill;
			this.parts.CancelButton.Font = new Font(StringDecoder.DecodeString(1133274365, 8L, 1, 4L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.parts.CancelButton.Location = new Point(5, 141);
			this.parts.CancelButton.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 8, 3L, 296616880);
			this.parts.CancelButton.Size = new Size(640, 254);
			this.parts.CancelButton.TabIndex = 7;
			// 
			// downloadGroup
			// 
			this.downloadGroup.Controls.Add(this.downloadGridPanel);
			this.downloadGroup.Dock = DockStyle.Fill;
			this.downloadGroup.FlatStyle = FlatStyle.Flat;
			this.downloadGroup.Font = new Font(StringDecoder.DecodeString(1133274356, 13L, 8, 7L), 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.downloadGroup.ForeColor = Color.FromArgb(255, 153, 0);
			this.downloadGroup.Location = new Point(0, 0);
			this.downloadGroup.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12, 1361769650, 13, 1);
			this.downloadGroup.Size = new Size(640, 254);
			this.downloadGroup.TabIndex = 3;
			this.downloadGroup.TabStop = false;
			this.downloadGroup.Text = ExtensionHelpers.DecodeText(387214261, 30, 7);
			// 
			// downloadGridPanel
			// 
			this.downloadGridPanel.Controls.Add(this.downloadGrid);
			this.downloadGridPanel.Dock = DockStyle.Fill;
			this.downloadGridPanel.Font = new Font(StringDecoder.DecodeString(1133274365, 8L, 1, 4L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.downloadGridPanel.ForeColor = HoverToolBar.GetColor(529, 514);
			this.downloadGridPanel.Location = new Point(3, 17);
			this.downloadGridPanel.Name = ExecAction.DecryptString(12, null, 531700278, 0);
			this.downloadGridPanel.Padding = new Padding(5);
			this.downloadGridPanel.Size = new Size(634, 234);
			this.downloadGridPanel.TabIndex = 1;
			// 
			// downloadGrid
			// 
			this.downloadGrid.AllowNavigation = false;
			this.downloadGrid.AllowSorting = false;
			this.downloadGrid.AlternatingBackColor = CultureScope.GetBorderColor(506, 'ư');
			this.downloadGrid.BackColor = Color.FromArgb(254, 250, 239);
			this.downloadGrid.BackgroundColor = Color.FromArgb(254, 250, 239);
			this.downloadGrid.BorderStyle = BorderStyle.None;
			this.downloadGrid.CaptionVisible = false;
			this.downloadGrid.CausesValidation = false;
			this.downloadGrid.DataMember = StringCodec.ResolveString(6, 'û', 1527787339);
			this.downloadGrid.Dock = DockStyle.Fill;
			this.downloadGrid.ForeColor = HoverToolBar.GetColor(19, 0);
			this.downloadGrid.HeaderFont = new Font(StringDecoder.DecodeString(1133274362, 11L, 6, 5L), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.downloadGrid.HeaderForeColor = TimeoutSettings.GetDefaultColor(903, 899);
			this.downloadGrid.Location = new Point(5, 5);
			this.downloadGrid.Name = CollectionCloner.DecodeText(3, 30, 425939576, null);
			this.downloadGrid.ParentRowsBackColor = Color.FromArgb(254, 250, 239);
			this.downloadGrid.ReadOnly = true;
			this.downloadGrid.RowHeadersVisible = false;
			this.downloadGrid.Size = new Size(624, 224);
			this.downloadGrid.TabIndex = 0;
			this.downloadGrid.TableStyles.AddRange(new DataGridTableStyle[] { this.downloadTableStyle });
			this.downloadGrid.TabStop = false;
			// 
			// downloadTableStyle
			// 
			this.downloadTableStyle.AllowSorting = false;
			this.downloadTableStyle.AlternatingBackColor = Color.FromArgb(254, 250, 239);
			this.downloadTableStyle.BackColor = Color.FromArgb(254, 250, 239);
			this.downloadTableStyle.DataGrid = this.downloadGrid;
			this.downloadTableStyle.ForeColor = HoverToolBar.GetColor(938, 953);
			this.downloadTableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[]
			{
				this.parts.NameColumn,
				this.parts.SizeColumn,
				this.parts.DateColumn,
				this.fourthColumn,
				this.fifthColumn,
				this.parts.TypeColumn
			});
			this.downloadTableStyle.GridLineStyle = DataGridLineStyle.None;
			this.downloadTableStyle.HeaderBackColor = Color.FromArgb(254, 250, 239);
			this.downloadTableStyle.HeaderForeColor = TimeoutSettings.GetDefaultColor(618, 622);
			this.downloadTableStyle.ReadOnly = true;
			this.downloadTableStyle.RowHeadersVisible = false;
			// 
			// NameColumn
			// 
			this.parts.NameColumn.Format = StringCodec.ResolveString(3, '7', 1527787342);
			this.parts.NameColumn.FormatInfo = null;
			this.parts.NameColumn.HeaderText = ExtensionHelpers.DecodeText(387213892, 10, 1);
			this.parts.NameColumn.MappingName = ExtensionHelpers.DecodeText(387213901, 12, 8);
			this.parts.NameColumn.NullText = StringCodec.ResolveString(6, '±', 1527787339);
			this.parts.NameColumn.Width = 305;
			// 
			// SizeColumn
			// 
			this.parts.SizeColumn.Alignment = HorizontalAlignment.Right;
			this.parts.SizeColumn.Format = StringCodec.ResolveString(8, '*', 1527787333);
			this.parts.SizeColumn.FormatInfo = null;
			this.parts.SizeColumn.HeaderText = ControlHelpers2.ResourceDecoder.DecodeString(1, 1336369389, 6L);
			this.parts.SizeColumn.MappingName = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336369388, 13L);
			this.parts.SizeColumn.NullText = StringCodec.ResolveString(3, '¯', 1527787342);
			this.parts.SizeColumn.Width = 40;
			// 
			// DateColumn
			// 
			this.parts.DateColumn.Alignment = HorizontalAlignment.Right;
			this.parts.DateColumn.Format = StringCodec.ResolveString(7, '\u0093', 1527787338);
			this.parts.DateColumn.FormatInfo = null;
			this.parts.DateColumn.HeaderText = ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 13, 13L, 296616891);
			this.parts.DateColumn.MappingName = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 6, 7L, 296616889);
			this.parts.DateColumn.NullText = StringCodec.ResolveString(4, '\'', 1527787337);
			this.parts.DateColumn.Width = 75;
			// 
			// fourthColumn
			// 
			this.fourthColumn.Alignment = HorizontalAlignment.Right;
			this.fourthColumn.Format = StringCodec.ResolveString(3, '¡', 1527787342);
			this.fourthColumn.FormatInfo = null;
			this.fourthColumn.HeaderText = ConfigHolder.TypeLookup.DecodeText(4, typeof(NodeList), null, 2095203786);
			this.fourthColumn.MappingName = ConfigHolder.TypeLookup.DecodeText(7, typeof(NetworkUtilities.ErrorLevel), null, 2095203785);
			this.fourthColumn.NullText = StringCodec.ResolveString(7, '\u0090', 1527787338);
			this.fourthColumn.Width = 75;
			// 
			// fifthColumn
			// 
			this.fifthColumn.Alignment = HorizontalAlignment.Right;
			this.fifthColumn.Format = StringCodec.ResolveString(6, 'È', 1527787339);
			this.fifthColumn.FormatInfo = null;
			this.fifthColumn.HeaderText = ExecAction.DecryptString(2, null, 531700284, 5);
			this.fifthColumn.MappingName = ExecAction.DecryptString(0, null, 531700280, 1);
			this.fifthColumn.NullText = StringCodec.ResolveString(1, '\u001C', 1527787340);
			this.fifthColumn.Width = 58;
			// 
			// TypeColumn
			// 
			this.parts.TypeColumn.Format = StringCodec.ResolveString(8, '\u0006', 1527787333);
			this.parts.TypeColumn.FormatInfo = null;
			this.parts.TypeColumn.NullText = StringCodec.ResolveString(3, '×', 1527787342);
			this.parts.TypeColumn.Width = 15;
			// 
			// siteDirectoryButton
			// 
			this.siteDirectoryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.siteDirectoryButton.FlatAppearance.BorderSize = 0;
			this.siteDirectoryButton.FlatStyle = FlatStyle.Flat;
			this.siteDirectoryButton.Image = LocalizedStrings.GetImage2();
			this.siteDirectoryButton.Location = new Point(559, 9);
			this.siteDirectoryButton.Name = ExtensionHelpers.DecodeText(387213904, 29, 0);
			this.siteDirectoryButton.Size = new Size(25, 25);
			this.siteDirectoryButton.TabIndex = 4;
			this.siteDirectoryButton.UseVisualStyleBackColor = true;
			this.siteDirectoryButton.Visible = false;
			// 
			// saveDirectoryButton
			// 
			this.saveDirectoryButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.saveDirectoryButton.FlatAppearance.BorderSize = 0;
			this.saveDirectoryButton.FlatStyle = FlatStyle.Flat;
			this.saveDirectoryButton.Image = LocalizedStrings.GetImage1();
			this.saveDirectoryButton.Location = new Point(598, 9);
			this.saveDirectoryButton.Name = StringDecoder.DecodeString(1133274346, 4L, 3, 14L);
			this.saveDirectoryButton.Size = new Size(25, 25);
			this.saveDirectoryButton.TabIndex = 3;
			this.saveDirectoryButton.UseVisualStyleBackColor = true;
			this.saveDirectoryButton.Visible = false;
			// 
			// OkButton
			// 
			this.parts.OkButton.PrimaryColor = Color.FromArgb(255, 255, 204);
			this.parts.OkButton.Controls.Add(this.parts.Host);
			this.parts.OkButton.Dock = DockStyle.Bottom;
			this.parts.OkButton.Location = new Point(0, 48);
			this.parts.OkButton.Name = StringDecoder3.DecodeString(1, 1820853244, null);
			this.parts.OkButton.Size = new Size(640, 88);
			this.parts.OkButton.TabIndex = 6;
			// 
			// Host
			// 
			this.parts.Host.Controls.Add(this.statusTextBox);
			this.parts.Host.Controls.Add(this.remainingTimeLabel);
			this.parts.Host.Controls.Add(this.remainingCaptionLabel);
			this.parts.Host.Controls.Add(this.parts.ProgressBar);
			this.parts.Host.Controls.Add(this.progressCaptionLabel);
			this.parts.Host.Controls.Add(this.parts.PathLabel);
			this.parts.Host.Controls.Add(this.parts.TimeLabel);
			this.parts.Host.Controls.Add(this.parts.NameLabel);
			this.parts.Host.Controls.Add(this.parts.SizeLabel);
			this.parts.Host.Controls.Add(this.parts.StatusLabel);
			this.parts.Host.Dock = DockStyle.Fill;
			this.parts.Host.FlatStyle = FlatStyle.Flat;
			this.parts.Host.Font = new Font(StringDecoder.DecodeString(1133274366, 8L, 2, 2L), 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.parts.Host.ForeColor = Color.FromArgb(255, 153, 0);
			this.parts.Host.Location = new Point(0, 0);
			this.parts.Host.Name = ExecAction.DecryptString(12, null, 531696605, 0);
			this.parts.Host.Size = new Size(640, 88);
			this.parts.Host.TabIndex = 0;
			this.parts.Host.TabStop = false;
			this.parts.Host.Text = ConstraintBuilder.DecodeHelpers.DecodeEntry(6, 13, 12L, 296616891);
			// 
			// statusTextBox
			// 
			this.statusTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.statusTextBox.BackColor = Color.FromArgb(255, 255, 204);
			this.statusTextBox.BorderStyle = BorderStyle.None;
			this.statusTextBox.Font = new Font(StringDecoder.DecodeString(1133274364, 1L, 0, 2L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.statusTextBox.ForeColor = HoverToolBar.GetColor(887, 868);
			this.statusTextBox.HideSelection = false;
			this.statusTextBox.Location = new Point(56, 24);
			this.statusTextBox.Name = CollectionCloner.DecodeText(5, 11, 425942986, null);
			this.statusTextBox.ReadOnly = true;
			this.statusTextBox.Size = new Size(566, 13);
			this.statusTextBox.TabIndex = 10;
			this.statusTextBox.TabStop = false;
			// 
			// remainingTimeLabel
			// 
			this.remainingTimeLabel.Font = new Font(StringDecoder.DecodeString(1133274366, 9L, 2, 7L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.remainingTimeLabel.ForeColor = HoverToolBar.GetColor(354, 369);
			this.remainingTimeLabel.Location = new Point(144, 56);
			this.remainingTimeLabel.Name = ExecAction.DecryptString(8, null, 531696550, 0);
			this.remainingTimeLabel.Size = new Size(88, 16);
			this.remainingTimeLabel.TabIndex = 9;
			// 
			// remainingCaptionLabel
			// 
			this.remainingCaptionLabel.Font = new Font(StringDecoder.DecodeString(1133274364, 10L, 0, 6L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.remainingCaptionLabel.ForeColor = TimeoutSettings.GetDefaultColor(605, 601);
			this.remainingCaptionLabel.Location = new Point(104, 56);
			this.remainingCaptionLabel.Name = StringCodec.ResolveString(1, '´', 1527787122);
			this.remainingCaptionLabel.Size = new Size(32, 16);
			this.remainingCaptionLabel.TabIndex = 8;
			this.remainingCaptionLabel.Text = ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371199, 6L);
			// 
			// ProgressBar
			// 
			this.parts.ProgressBar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.parts.ProgressBar.Location = new Point(504, 57);
			this.parts.ProgressBar.Name = CollectionCloner.DecodeText(3, 3, 425939273, null);
			this.parts.ProgressBar.Size = new Size(126, 16);
			this.parts.ProgressBar.TabIndex = 7;
			// 
			// progressCaptionLabel
			// 
			this.progressCaptionLabel.Font = new Font(StringDecoder.DecodeString(1133274361, 1L, 5, 6L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.progressCaptionLabel.ForeColor = TimeoutSettings.GetDefaultColor(1002, 1006);
			this.progressCaptionLabel.Location = new Point(440, 56);
			this.progressCaptionLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(8, 1361769616, 8, 2);
			this.progressCaptionLabel.Size = new Size(56, 16);
			this.progressCaptionLabel.TabIndex = 6;
			this.progressCaptionLabel.Text = ExtensionHelpers.DecodeText(387213933, 21, 6);
			// 
			// PathLabel
			// 
			this.parts.PathLabel.Font = new Font(StringDecoder.DecodeString(1133274366, 6L, 2, 11L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.parts.PathLabel.ForeColor = HoverToolBar.GetColor(79, 92);
			this.parts.PathLabel.Location = new Point(56, 56);
			this.parts.PathLabel.Name = ExecAction.DecryptString(15, null, 531696533, 8);
			this.parts.PathLabel.Size = new Size(40, 16);
			this.parts.PathLabel.TabIndex = 5;
			// 
			// TimeLabel
			// 
			this.parts.TimeLabel.Font = new Font(StringDecoder.DecodeString(1133274366, 6L, 2, 15L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.parts.TimeLabel.ForeColor = TimeoutSettings.GetDefaultColor(142, 138);
			this.parts.TimeLabel.Location = new Point(16, 56);
			this.parts.TimeLabel.Name = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336371331, 15L);
			this.parts.TimeLabel.Size = new Size(40, 16);
			this.parts.TimeLabel.TabIndex = 4;
			this.parts.TimeLabel.Text = StringDecoder.DecodeString(1133274349, 10L, 3, 2L);
			// 
			// NameLabel
			// 
			this.parts.NameLabel.Font = new Font(StringDecoder.DecodeString(1133274366, 9L, 2, 13L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.parts.NameLabel.ForeColor = HoverToolBar.GetColor(419, 432);
			this.parts.NameLabel.Location = new Point(288, 56);
			this.parts.NameLabel.Name = ExecAction.DecryptString(4, null, 531696105, 7);
			this.parts.NameLabel.Size = new Size(96, 16);
			this.parts.NameLabel.TabIndex = 3;
			// 
			// SizeLabel
			// 
			this.parts.SizeLabel.Font = new Font(StringDecoder.DecodeString(1133274366, 11L, 2, 2L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.parts.SizeLabel.ForeColor = TimeoutSettings.GetDefaultColor(10, 14);
			this.parts.SizeLabel.Location = new Point(240, 56);
			this.parts.SizeLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(13, 1361770393, 10, 7);
			this.parts.SizeLabel.Size = new Size(40, 16);
			this.parts.SizeLabel.TabIndex = 2;
			this.parts.SizeLabel.Text = ExtensionHelpers.DecodeText(387213924, 19, 3);
			// 
			// StatusLabel
			// 
			this.parts.StatusLabel.Font = new Font(StringDecoder.DecodeString(1133274365, 11L, 1, 9L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.parts.StatusLabel.ForeColor = TimeoutSettings.GetDefaultColor(910, 906);
			this.parts.StatusLabel.Location = new Point(16, 24);
			this.parts.StatusLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(28, 1361769784, 0, 7);
			this.parts.StatusLabel.Size = new Size(32, 23);
			this.parts.StatusLabel.TabIndex = 0;
			this.parts.StatusLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(17, 1361771092, 4, 6);
			// 
			// summaryPanel
			// 
			this.summaryPanel.PrimaryColor = Color.FromArgb(255, 255, 204);
			this.summaryPanel.Controls.Add(this.parts.Owner);
			this.summaryPanel.Dock = DockStyle.Bottom;
			this.summaryPanel.Location = new Point(5, 395);
			this.summaryPanel.Name = StringDecoder.DecodeString(1133274327, 6L, 0, 9L);
			this.summaryPanel.Size = new Size(640, 136);
			this.summaryPanel.TabIndex = 8;
			// 
			// Owner
			// 
			this.parts.Owner.Controls.Add(this.rightStatsPanel);
			this.parts.Owner.Controls.Add(this.middleStatsPanel);
			this.parts.Owner.Controls.Add(this.leftStatsPanel);
			this.parts.Owner.Dock = DockStyle.Fill;
			this.parts.Owner.FlatStyle = FlatStyle.Flat;
			this.parts.Owner.Font = new Font(StringDecoder.DecodeString(1133274364, 6L, 0, 0L), 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.parts.Owner.ForeColor = Color.FromArgb(255, 153, 0);
			this.parts.Owner.Location = new Point(0, 0);
			this.parts.Owner.Name = CollectionCloner.DecodeText(1, 21, 425939414, null);
			this.parts.Owner.Size = new Size(640, 136);
			this.parts.Owner.TabIndex = 4;
			this.parts.Owner.TabStop = false;
			this.parts.Owner.Text = StringDecoder.DecodeString(1133274330, 0L, 6, 11L);
			// 
			// rightStatsPanel
			// 
			this.rightStatsPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.rightStatsPanel.Controls.Add(this.bytesReceivedLabel);
			this.rightStatsPanel.Controls.Add(this.parts.HintLabel);
			this.rightStatsPanel.Controls.Add(this.bytesDoneLabel);
			this.rightStatsPanel.Controls.Add(this.receivedCaptionLabel);
			this.rightStatsPanel.Controls.Add(this.parts.FooterLabel);
			this.rightStatsPanel.Controls.Add(this.parts.VersionLabel);
			this.rightStatsPanel.Font = new Font(StringDecoder.DecodeString(1133274356, 6L, 8, 7L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.rightStatsPanel.ForeColor = HoverToolBar.GetColor(415, 396);
			this.rightStatsPanel.Location = new Point(422, 17);
			this.rightStatsPanel.Name = StringCodec.ResolveString(5, 'k', 1527784037);
			this.rightStatsPanel.Size = new Size(208, 117);
			this.rightStatsPanel.TabIndex = 20;
			// 
			// bytesReceivedLabel
			// 
			this.bytesReceivedLabel.ForeColor = HoverToolBar.GetColor(474, 457);
			this.bytesReceivedLabel.Location = new Point(95, 86);
			this.bytesReceivedLabel.Name = StringDecoder3.DecodeString(0, 1820853242, null);
			this.bytesReceivedLabel.Size = new Size(110, 23);
			this.bytesReceivedLabel.TabIndex = 29;
			this.bytesReceivedLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(30, 1361771097, 8, 2);
			// 
			// HintLabel
			// 
			this.parts.HintLabel.ForeColor = HoverToolBar.GetColor(85, 70);
			this.parts.HintLabel.Location = new Point(95, 54);
			this.parts.HintLabel.Name = ExecAction.DecryptString(0, null, 531700258, 4);
			this.parts.HintLabel.Size = new Size(110, 23);
			this.parts.HintLabel.TabIndex = 28;
			this.parts.HintLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18, 1361771099, 5, 0);
			// 
			// bytesDoneLabel
			// 
			this.bytesDoneLabel.ForeColor = HoverToolBar.GetColor(963, 976);
			this.bytesDoneLabel.Location = new Point(95, 22);
			this.bytesDoneLabel.Name = ExtensionHelpers.DecodeText(387213950, 22, 0);
			this.bytesDoneLabel.Size = new Size(110, 23);
			this.bytesDoneLabel.TabIndex = 27;
			this.bytesDoneLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(7, 1361771096, 1, 3);
			// 
			// receivedCaptionLabel
			// 
			this.receivedCaptionLabel.ForeColor = SystemColors.ControlText;
			this.receivedCaptionLabel.Location = new Point(8, 86);
			this.receivedCaptionLabel.Name = CollectionCloner.DecodeText(3, 31, 425942987, null);
			this.receivedCaptionLabel.RightToLeft = RightToLeft.Yes;
			this.receivedCaptionLabel.Size = new Size(80, 16);
			this.receivedCaptionLabel.TabIndex = 26;
			this.receivedCaptionLabel.Text = ExtensionHelpers.DecodeText(387213940, 29, 5);
			// 
			// FooterLabel
			// 
			this.parts.FooterLabel.ForeColor = SystemColors.ControlText;
			this.parts.FooterLabel.Location = new Point(8, 54);
			this.parts.FooterLabel.Name = StringDecoder.DecodeString(1133274295, 7L, 5, 4L);
			this.parts.FooterLabel.RightToLeft = RightToLeft.Yes;
			this.parts.FooterLabel.Size = new Size(80, 16);
			this.parts.FooterLabel.TabIndex = 25;
			this.parts.FooterLabel.Text = StringDecoder.DecodeString(1133274294, 13L, 1, 11L);
			// 
			// VersionLabel
			// 
			this.parts.VersionLabel.ForeColor = SystemColors.ControlText;
			this.parts.VersionLabel.Location = new Point(8, 22);
			this.parts.VersionLabel.Name = ExtensionHelpers.DecodeText(387213835, 4, 8);
			this.parts.VersionLabel.RightToLeft = RightToLeft.Yes;
			this.parts.VersionLabel.Size = new Size(80, 16);
			this.parts.VersionLabel.TabIndex = 24;
			this.parts.VersionLabel.Text = ExtensionHelpers.DecodeText(387213824, 20, 6);
			// 
			// middleStatsPanel
			// 
			this.middleStatsPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.middleStatsPanel.Controls.Add(this.parts.Grid);
			this.middleStatsPanel.Controls.Add(this.parts.ErrorLabel);
			this.middleStatsPanel.Controls.Add(this.thirdRowLabel);
			this.middleStatsPanel.Controls.Add(this.secondRowLabel);
			this.middleStatsPanel.Controls.Add(this.firstRowLabel);
			this.middleStatsPanel.Font = new Font(StringDecoder.DecodeString(1133274362, 10L, 6, 12L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.middleStatsPanel.ForeColor = SystemColors.ControlText;
			this.middleStatsPanel.Location = new Point(207, 17);
			this.middleStatsPanel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 0, 6L, 296616879);
			this.middleStatsPanel.Size = new Size(210, 117);
			this.middleStatsPanel.TabIndex = 19;
			// 
			// Grid
			// 
			this.parts.Grid.AllowNavigation = false;
			this.parts.Grid.AllowSorting = false;
			this.parts.Grid.AlternatingBackColor = Color.FromArgb(254, 250, 239);
			this.parts.Grid.BackColor = Color.FromArgb(254, 250, 239);
			this.parts.Grid.BackgroundColor = Color.FromArgb(254, 250, 239);
			this.parts.Grid.BorderStyle = BorderStyle.None;
			this.parts.Grid.CaptionForeColor = SystemColors.ActiveCaptionText;
			this.parts.Grid.CaptionVisible = false;
			this.parts.Grid.DataMember = StringCodec.ResolveString(7, 'Ê', 1527787338);
			this.parts.Grid.HeaderForeColor = SystemColors.ControlText;
			this.parts.Grid.Location = new Point(60, 13);
			this.parts.Grid.Name = StringDecoder.DecodeString(1133274275, 0L, 6, 13L);
			this.parts.Grid.ParentRowsBackColor = Color.FromArgb(254, 250, 239);
			this.parts.Grid.ReadOnly = true;
			this.parts.Grid.RowHeadersVisible = false;
			this.parts.Grid.Size = new Size(150, 87);
			this.parts.Grid.TabIndex = 16;
			this.parts.Grid.TabStop = false;
			// 
			// ErrorLabel
			// 
			this.parts.ErrorLabel.Location = new Point(-2, 84);
			this.parts.ErrorLabel.Name = ExtensionHelpers.DecodeText(387213852, 11, 0);
			this.parts.ErrorLabel.RightToLeft = RightToLeft.Yes;
			this.parts.ErrorLabel.Size = new Size(64, 23);
			this.parts.ErrorLabel.TabIndex = 15;
			this.parts.ErrorLabel.Text = ExtensionHelpers.DecodeText(387213855, 23, 8);
			// 
			// thirdRowLabel
			// 
			this.thirdRowLabel.Location = new Point(-2, 68);
			this.thirdRowLabel.Name = ExecAction.DecryptString(5, null, 531700266, 3);
			this.thirdRowLabel.RightToLeft = RightToLeft.Yes;
			this.thirdRowLabel.Size = new Size(64, 23);
			this.thirdRowLabel.TabIndex = 14;
			this.thirdRowLabel.Text = StringDecoder3.DecodeString(7, 1820855061, null);
			// 
			// secondRowLabel
			// 
			this.secondRowLabel.Location = new Point(-2, 52);
			this.secondRowLabel.Name = ConstraintBuilder.DecodeHelpers.DecodeEntry(3, 10, 11L, 296616917);
			this.secondRowLabel.RightToLeft = RightToLeft.Yes;
			this.secondRowLabel.Size = new Size(64, 23);
			this.secondRowLabel.TabIndex = 13;
			this.secondRowLabel.Text = StringDecoder3.DecodeString(6, 1820855064, null);
			// 
			// firstRowLabel
			// 
			this.firstRowLabel.Location = new Point(-2, 36);
			this.firstRowLabel.Name = StringDecoder3.DecodeString(3, 1820853236, null);
			this.firstRowLabel.RightToLeft = RightToLeft.Yes;
			this.firstRowLabel.Size = new Size(64, 23);
			this.firstRowLabel.TabIndex = 12;
			this.firstRowLabel.Text = ExtensionHelpers.DecodeText(387214361, 27, 4);
			// 
			// leftStatsPanel
			// 
			this.leftStatsPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.leftStatsPanel.Controls.Add(this.parts.HeaderLabel);
			this.leftStatsPanel.Controls.Add(this.parts.MessageLabel);
			this.leftStatsPanel.Controls.Add(this.parts.DetailLabel);
			this.leftStatsPanel.Controls.Add(this.parts.CountLabel);
			this.leftStatsPanel.Controls.Add(this.elapsedTimeLabel);
			this.leftStatsPanel.Controls.Add(this.parts.InfoLabel);
			this.leftStatsPanel.Font = new Font(StringDecoder.DecodeString(1133274365, 2L, 1, 13L), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.leftStatsPanel.ForeColor = Color.Blue;
			this.leftStatsPanel.Location = new Point(10, 17);
			this.leftStatsPanel.Name = ExtensionHelpers.DecodeText(387213868, 6, 3);
			this.leftStatsPanel.Size = new Size(192, 117);
			this.leftStatsPanel.TabIndex = 18;
			// 
			// HeaderLabel
			// 
			this.parts.HeaderLabel.Location = new Point(87, 86);
			this.parts.HeaderLabel.Name = ExecAction.DecryptString(5, null, 531700265, 5);
			this.parts.HeaderLabel.Size = new Size(98, 23);
			this.parts.HeaderLabel.TabIndex = 16;
			this.parts.HeaderLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12, 1361771102, 14, 2);
			// 
			// MessageLabel
			// 
			this.parts.MessageLabel.ForeColor = SystemColors.ControlText;
			this.parts.MessageLabel.Location = new Point(8, 86);
			this.parts.MessageLabel.Name = ExecAction.DecryptString(4, null, 531700241, 6);
			this.parts.MessageLabel.RightToLeft = RightToLeft.Yes;
			this.parts.MessageLabel.Size = new Size(72, 16);
			this.parts.MessageLabel.TabIndex = 15;
			this.parts.MessageLabel.Text = ExecAction.DecryptString(5, null, 531700254, 4);
			// 
			// DetailLabel
			// 
			this.parts.DetailLabel.Location = new Point(87, 54);
			this.parts.DetailLabel.Name = ExecAction.DecryptString(3, null, 531700227, 7);
			this.parts.DetailLabel.Size = new Size(98, 23);
			this.parts.DetailLabel.TabIndex = 14;
			this.parts.DetailLabel.Text = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(7, 1361771096, 9, 4);
			// 
			// CountLabel
			// 
			this.parts.CountLabel.ForeColor = SystemColors.ControlText;
			this.parts.CountLabel.Location = new Point(8, 54);
			this.parts.CountLabel.Name = ExecAction.DecryptString(9, null, 531700239, 0);
			this.parts.CountLabel.RightToLeft = RightToLeft.Yes;
			this.parts.CountLabel.Size = new Size(72, 23);
			this.parts.CountLabel.TabIndex = 13;
			this.parts.CountLabel.Text = ExecAction.DecryptString(4, null, 531700466, 0);
			// 
			// elapsedTimeLabel
			// 
			this.elapsedTimeLabel.Font = new Font(StringDecoder.DecodeString(1133274367, 7L, 3, 6L), 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.elapsedTimeLabel.ForeColor = Color.FromArgb(49, 156, 0);
			this.elapsedTimeLabel.Location = new Point(87, 22);
			this.elapsedTimeLabel.Name = CollectionCloner.DecodeText(1, 22, 425942980, null);
			this.elapsedTimeLabel.Size = new Size(98, 24);
			this.elapsedTimeLabel.TabIndex = 12;
			this.elapsedTimeLabel.Text = StringCodec.ResolveString(0, 'ð', 1527784063);
			// 
			// InfoLabel
			// 
			this.parts.InfoLabel.ForeColor = SystemColors.ControlText;
			this.parts.InfoLabel.Location = new Point(8, 22);
			this.parts.InfoLabel.Name = StringDecoder3.DecodeString(8, 1820853188, null);
			this.parts.InfoLabel.RightToLeft = RightToLeft.Yes;
			this.parts.InfoLabel.Size = new Size(72, 16);
			this.parts.InfoLabel.TabIndex = 11;
			this.parts.InfoLabel.Text = StringDecoder3.DecodeString(2, 1820853195, null);
			// 
			// ProjectView
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.mainPanel);
			this.Name = ControlHelpers2.ResourceDecoder.DecodeString(2, 1336371139, 5L);
			this.Size = new Size(650, 536);
			this.SizeChanged += new EventHandler(this.OnSizeChanged);
			this.mainPanel.ResumeLayout(false);
			this.topPanel.ResumeLayout(false);
			this.headerPanel.ResumeLayout(false);
			this.parts.CancelButton.ResumeLayout(false);
			this.downloadGroup.ResumeLayout(false);
			this.downloadGridPanel.ResumeLayout(false);
			((ISupportInitialize)this.downloadGrid).EndInit();
			this.parts.OkButton.ResumeLayout(false);
			this.parts.Host.ResumeLayout(false);
			this.parts.Host.PerformLayout();
			this.summaryPanel.ResumeLayout(false);
			this.parts.Owner.ResumeLayout(false);
			this.rightStatsPanel.ResumeLayout(false);
			this.middleStatsPanel.ResumeLayout(false);
			((ISupportInitialize)this.parts.Grid).EndInit();
			this.leftStatsPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public ProjectContext GetProject()
		{
			return CurrentProject;
		}

		/// <summary>
		/// Empties the detail grid's table (parts.DataTable). The two-column ProjectData table is
		/// refilled separately, by FillPlaceholderRows.
		/// </summary>
		public void ClearProjectRows()
		{
			parts.DataTable.Rows.Clear();
		}

		public void ClearDownloadRows()
		{
			GetDownloadTable().Rows.Clear();
		}

		/// <summary>
		/// Puts the statistics grid back to four blank rows and gives the size and time labels
		/// fixed texts.
		/// </summary>
		public void UpdateLabelTexts()
		{
			this.FillPlaceholderRows();
			parts.HeaderLabel.Text = StringCodec.ResolveString(8, '?', 1527787333);
			parts.DetailLabel.Text = StringCodec.ResolveString(0, '[', 1527787341);
			elapsedTimeLabel.Text = StringCodec.ResolveString(4, 't', 1527787337);
			bytesDoneLabel.Text = StringCodec.ResolveString(4, 'µ', 1527787337);
			parts.HintLabel.Text = StringCodec.ResolveString(8, '\u0012', 1527787333);
			bytesReceivedLabel.Text = StringCodec.ResolveString(0, '\u0017', 1527787341);
		}

		/// <summary>
		/// Brings the view to its no-project look: placeholder URL, both row tables emptied and the
		/// statistics reset.
		/// </summary>
		public void ResetView()
		{
			ShowProjectUrl(null);
			ClearProjectRows();
			this.ClearDownloadRows();
			this.UpdateLabelTexts();
		}

		public void ApplyState(ProjectContext project, ParsingCoordinator parsing, DownloadManager downloads)
		{
			OnProjectChanged(project, parsing, downloads);
		}

		/// <summary>
		/// UpdateProjectView runs first, so the folder buttons follow the new project even on the
		/// null path.
		/// </summary>
		public void OnProjectChanged(ProjectContext project, ParsingCoordinator parsing, DownloadManager downloads)
		{
			this.UpdateProjectView(project);
			if (project == null)
			{
				StopPresenter();
				ResetView();
				// The presenter still receives the null project after its timers are stopped.
				this.Presenter.LoadProject(project, parsing, downloads);
				return;
			}
			// Must be assigned before ClearCompletedDownloads and ResizeProjectRows, because both
			// read CurrentProject's preferences.
			CurrentProject = project;
			ShowProjectUrl(project);
			ClearCompletedDownloads();
			ResizeProjectRows();
			this.Presenter.LoadProject(project, parsing, downloads);
			this.Presenter.SetAutoSaveEnabled(ProjectHost.GetApplicationContext().generalOptions.autoSaveProject);
			this.Presenter.SetAutoSaveInterval(ProjectHost.GetApplicationContext().generalOptions.autoSaveProjectMinutes);
			// The state number picks the presenter action. -1 refreshes statistics; 0, 4 and 5
			// call UpdateTimerStates; 1, 2 and 3 stop the timers. Any other value leaves the
			// timers as they are.
			switch (project.currentState)
			{
				case -1:
					this.Presenter.RefreshStatisticsIfAvailable();
					return;
				case 0:
				case 4:
				case 5:
					ClosePresenter();
					return;
				case 1:
				case 2:
				case 3:
					StopPresenter();
					return;
				default:
					return;
			}
		}

		public void SetPresenter(ProjectMonitor presenter)
		{
			this.Presenter = presenter;
		}

		/// <summary>
		/// The null check covers a presenter cleared through SetPresenter.
		/// </summary>
		public void ClosePresenter()
		{
			if (this.Presenter != null)
			{
				this.Presenter.UpdateTimerStates();
			}
		}

		public void StopPresenter()
		{
			ProjectMonitor presenter = this.Presenter;
			if (presenter != null)
			{
				this.Presenter.StopTimers();
			}
		}

		/// <summary>
		/// Builds six string columns anew on each call. A DataColumn can belong to only one
		/// DataTable, and both the download table and the detail table are built from this list.
		/// </summary>
		private DataColumn[] CreateDownloadColumns()
		{
			return new DataColumn[]
			{
				new DataColumn(ExtensionHelpers.DecodeText(387213890, 14, 7), typeof(string)),
				new DataColumn(ControlHelpers2.ResourceDecoder.DecodeString(5, 1336369385, 7L), typeof(string)),
				new DataColumn(ConstraintBuilder.DecodeHelpers.DecodeEntry(1, 7, 13L, 296616891), typeof(string)),
				new DataColumn(ConfigHolder.TypeLookup.DecodeText(3, typeof(SymmetricCrypto), null, 2095203789), typeof(string)),
				new DataColumn(ExecAction.DecryptString(14, null, 531700281, 0), typeof(string)),
				new DataColumn(ExtensionHelpers.DecodeText(387219339, 30, 3), typeof(string))
			};
		}

		/// <summary>
		/// The ref parameters let the caller's field receive the new table, for example
		/// ConnectionData or parts.DataTable. Binding with a null data member binds the grid to the
		/// table itself.
		/// </summary>
		public void BindDataGrid(ref DataGrid dataGrid, ref DataTable dataTable)
		{
			dataTable = new DataTable();
			dataTable.Columns.AddRange(this.CreateDownloadColumns());
			dataGrid.SetDataBinding(dataTable, null);
			dataGrid.ReadOnly = true;
		}

		protected void BindDownloadGrid()
		{
			this.BindDataGrid(ref downloadGrid, ref ConnectionData);
		}

		public ProjectMonitor GetPresenter()
		{
			return this.Presenter;
		}

		/// <summary>
		/// Resizes the connection table to connectionNumber rows using the same grow-or-trim
		/// pattern as ResizeProjectRows. For example, 4 connections and 6 rows gives a difference
		/// of -2, so the last two rows are removed.
		/// </summary>
		protected void ClearCompletedDownloads()
		{
			int difference = CurrentProject.preferences.downloadPreference.connectionNumber - ConnectionData.Rows.Count;
			if (difference == 0)
			{
				return;
			}
			if (difference > 0)
			{
				for (int i = 0; i < difference; i++)
				{
					GetDownloadTable().Rows.Add(ConnectionData.NewRow());
				}
			}
			else
			{
				DataRowCollection rows = GetDownloadTable().Rows;
				int index = rows.Count - 1;
				for (int i = difference; i < 0; i++)
				{
					rows.RemoveAt(index);
					index--;
				}
			}
			GetDownloadTable().AcceptChanges();
		}

		/// <summary>
		/// Unlike ClearCompletedDownloads, this rebuilds the table from empty. It does nothing when
		/// no project is set.
		/// </summary>
		protected void AddDownloadRows()
		{
			if (CurrentProject == null)
			{
				return;
			}
			ConnectionData.Rows.Clear();
			int connectionNumber = CurrentProject.preferences.downloadPreference.connectionNumber;
			for (int i = 0; i < connectionNumber; i++)
			{
				ConnectionData.Rows.Add(ConnectionData.NewRow());
			}
		}

		public DataTable GetDownloadTable()
		{
			return ConnectionData;
		}

		public DataTable GetProjectData()
		{
			return this.ProjectData;
		}

		/// <summary>
		/// The style is added to parts.Grid before it is configured. It becomes TableStyles[0],
		/// which ApplyGridTheme recolours.
		/// </summary>
		protected void CreateGridStyles()
		{
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			DataGridTextBoxColumn firstColumn = new DataGridTextBoxColumn();
			DataGridTextBoxColumn secondColumn = new DataGridTextBoxColumn();
			parts.Grid.TableStyles.Add(tableStyle);
			parts.Grid.TabStop = false;
			tableStyle.AllowSorting = false;
			tableStyle.AlternatingBackColor = Color.FromArgb(254, 250, 239);
			tableStyle.BackColor = Color.FromArgb(254, 250, 239);
			tableStyle.DataGrid = parts.Grid;
			tableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] { firstColumn, secondColumn });
			tableStyle.GridLineStyle = DataGridLineStyle.None;
			tableStyle.HeaderBackColor = Color.FromArgb(254, 250, 239);
			tableStyle.HeaderForeColor = TimeoutSettings.GetDefaultColor(399, 395);
			tableStyle.MappingName = StringCodec.ResolveString(7, 'Z', 1527787338);
			tableStyle.ReadOnly = true;
			tableStyle.RowHeadersVisible = false;
			tableStyle.ForeColor = HoverToolBar.GetColor(527, 540);
			firstColumn.HeaderText = StringCodec.ResolveString(5, 'F', 1527784053);
			firstColumn.MappingName = StringCodec.ResolveString(4, 'û', 1527784052);
			firstColumn.NullText = StringCodec.ResolveString(4, 'ï', 1527787337);
			firstColumn.ReadOnly = true;
			firstColumn.Width = 75;
			firstColumn.Alignment = HorizontalAlignment.Right;
			secondColumn.HeaderText = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12, 1361772043, 8, 0);
			secondColumn.MappingName = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(6, 1361772042, 11, 1);
			secondColumn.NullText = StringCodec.ResolveString(1, '\u009A', 1527787340);
			secondColumn.ReadOnly = true;
			secondColumn.Width = 75;
			secondColumn.Alignment = HorizontalAlignment.Right;
		}

		/// <summary>
		/// The grid is bound to the table itself. The two columns are typed int.
		/// </summary>
		protected void BindProjectData()
		{
			this.ProjectData = new DataTable();
			CreateGridStyles();
			DataColumn firstColumn = new DataColumn(StringCodec.ResolveString(7, '!', 1527784055), typeof(int));
			DataColumn secondColumn = new DataColumn(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12, 1361772042, 6, 1), typeof(int));
			this.ProjectData.Columns.AddRange(new DataColumn[] { firstColumn, secondColumn });
			DataView projectDataView = new DataView(this.ProjectData);
			projectDataView.AllowEdit = false;
			parts.Grid.SetDataBinding(this.ProjectData, null);
			parts.Grid.ReadOnly = true;
		}

		/// <summary>
		/// Always leaves exactly four empty rows, so the statistics grid shows each cell's
		/// NullText.
		/// </summary>
		protected void FillPlaceholderRows()
		{
			this.ProjectData.Rows.Clear();
			for (int i = 0; i < 4; i++)
			{
				this.ProjectData.Rows.Add(this.ProjectData.NewRow());
			}
		}

		/// <summary>
		/// Shows the URL of the project's current job, or a fixed text when there is no project or
		/// no current job.
		/// </summary>
		public void ShowProjectUrl(ProjectContext project)
		{
			if (project != null && project.GetCurrentJob() != null)
			{
				urlLabel.Text = project.GetCurrentJob().url;
				return;
			}
			urlLabel.Text = StringCodec.ResolveString(4, '¼', 1527787337);
		}

		public void SetStatusText(string text)
		{
			statusTextBox.Text = text;
		}

		public void SetCountText(int count)
		{
			parts.PathLabel.Text = count.ToString();
		}

		public void SetSizeText(long size)
		{
			parts.NameLabel.Text = size.ToString();
		}

		/// <summary>
		/// -1 stands for an unknown time and shows a fixed text. Any other value is shown as a raw
		/// number.
		/// </summary>
		public void SetRemainingTime(long remaining)
		{
			if (remaining == -1L)
			{
				remainingTimeLabel.Text = StringDecoder3.DecodeString(0, 1820859782, null);
				return;
			}
			remainingTimeLabel.Text = remaining.ToString();
		}

		/// <summary>
		/// Sets the bar's Maximum, not its Value.
		/// </summary>
		public void SetProgressValue(int maximum)
		{
			parts.ProgressBar.Maximum = maximum;
		}

		/// <summary>
		/// Negative values become 0. Values above Maximum are not clamped, and ProgressBar.Value
		/// rejects them, so callers must set a large enough Maximum first through SetProgressValue.
		/// </summary>
		public void SetProgressBarValue(int value)
		{
			if (value <= 0)
			{
				parts.ProgressBar.Value = 0;
				return;
			}
			parts.ProgressBar.Value = value;
		}

		public void SetElapsedTime(TimeSpan elapsed)
		{
			elapsedTimeLabel.Text = elapsed.ToString();
		}

		/// <summary>
		/// Converts bytes to kilobytes rounded to one decimal, then appends a unit text. For
		/// example, 3000 bytes gives 2.9296…, which is shown as 2.9. The four setters below use the
		/// same conversion.
		/// </summary>
		public void SetSizeInKb(int numberOfBytes)
		{
			parts.DetailLabel.Text = Math.Round(numberOfBytes / 1024d, 1) + ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 6, 6L, 296616926);
		}

		public void SetTotalSize(long numberOfBytes)
		{
			parts.HeaderLabel.Text = Math.Round(numberOfBytes / 1024d, 1) + ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 0, 5L, 296616915);
		}

		public void SetBytesDone(long numberOfBytes)
		{
			bytesDoneLabel.Text = Math.Round(numberOfBytes / 1024d, 1) + StringDecoder3.DecodeString(5, 1820854288, null);
		}

		public void SetBytesTotal(long numberOfBytes)
		{
			parts.HintLabel.Text = Math.Round(numberOfBytes / 1024d, 1) + StringDecoder3.DecodeString(3, 1820854294, null);
		}

		public void SetBytesReceived(long numberOfBytes)
		{
			bytesReceivedLabel.Text = Math.Round(numberOfBytes / 1024d, 1) + StringDecoder3.DecodeString(6, 1820854291, null);
		}

		public Panel GetMainPanel()
		{
			return mainPanel;
		}

		/// <summary>
		/// The name column takes whatever width the other four sized columns leave; the last
		/// column's width is not subtracted. With the designer's 624-pixel grid: 624-40-75-75-58 =
		/// 376. A result of 108 or less leaves the name column unchanged.
		/// </summary>
		protected void UpdateColumnWidths()
		{
			int width = downloadGrid.Width - parts.SizeColumn.Width - fourthColumn.Width - parts.DateColumn.Width - fifthColumn.Width;
			if (width > 108)
			{
				parts.NameColumn.Width = width;
			}
		}

		/// <summary>
		/// Once the statistics group is wider than MaxGridWidth, half of the excess moves the
		/// middle panel and all of it moves the right panel. For example, a width of 736 gives an
		/// offset of 50, so the middle panel goes from 207 to 257 and the right panel from 422 to
		/// 522. The left panel stays put, and Y is always 16.
		/// </summary>
		protected void LayoutPanels()
		{
			int leftX = leftPanelX;
			int middleX = parts.Step;
			int rightX = this.rightPanelX;
			if (parts.Owner.Width > MaxGridWidth)
			{
				int offset = (parts.Owner.Width - MaxGridWidth) / 2;
				middleX += offset;
				rightX += 2 * offset;
			}
			leftStatsPanel.Location = new Point(leftX, 16);
			middleStatsPanel.Location = new Point(middleX, 16);
			rightStatsPanel.Location = new Point(rightX, 16);
		}

		/// <summary>
		/// SyncDetailColumnWidths must follow UpdateColumnWidths so that the detail grid picks up
		/// the new name column width.
		/// </summary>
		private void OnSizeChanged(object sender, EventArgs e)
		{
			UpdateColumnWidths();
			this.SyncDetailColumnWidths();
			LayoutPanels();
		}

		/// <summary>
		/// Uses the host's current project rather than CurrentProject. Failures to open the folder
		/// are swallowed.
		/// </summary>
		private void OnSaveDirectoryClick(object sender, EventArgs e)
		{
			ProjectContext project = ((HostBase)ProjectHost).GetProjectContext();
			if (project != null)
			{
				try
				{
					RelationLink.OpenPath(project.preferences.savePreference.saveDirectory, 345, 355);
				}
				catch
				{
				}
			}
		}

		private void OnSaveDirectoryMouseEnter(object sender, EventArgs e)
		{
			saveDirectoryButton.Image = parts.Icon;
		}

		private void OnSaveDirectoryMouseLeave(object sender, EventArgs e)
		{
			saveDirectoryButton.Image = LocalizedStrings.GetImage1();
		}

		/// <summary>
		/// Same as the save button, but opens the folder returned by SiteCrawler.GetSaveDirectory.
		/// </summary>
		private void OnSiteDirectoryClick(object sender, EventArgs e)
		{
			ProjectContext project = ((HostBase)ProjectHost).GetProjectContext();
			if (project != null)
			{
				try
				{
					RelationLink.OpenPath(SiteCrawler.GetSaveDirectory(project), 440, 386);
				}
				catch
				{
				}
			}
		}

		private void OnSiteDirectoryMouseEnter(object sender, EventArgs e)
		{
			siteDirectoryButton.Image = parts.Banner;
		}

		private void OnSiteDirectoryMouseLeave(object sender, EventArgs e)
		{
			siteDirectoryButton.Image = LocalizedStrings.GetImage2();
		}

		internal static void DisposeContainer<T0>(T0 container, int key, short check) where T0 : Container
		{
			container.Dispose();
		}

		/// <summary>
		/// Thin wrapper around one property set; the key and check arguments are not used. The
		/// three wrappers below follow the same pattern.
		/// </summary>
		internal static void SetAcceptsReturn<T0>(T0 textBox, bool acceptsReturn, short key, char check) where T0 : TextBox
		{
			textBox.AcceptsReturn = acceptsReturn;
		}

		internal static GridColumnStylesCollection GetColumnStyles<T0>(T0 tableStyle, char key, char check) where T0 : DataGridTableStyle
		{
			return tableStyle.GridColumnStyles;
		}

		internal static bool TryFocus<T0>(T0 control, int key, char check) where T0 : Control
		{
			return control.Focus();
		}

		internal static void SetColumnWidth<T0>(T0 column, int width, short key, short check) where T0 : DataGridColumnStyle
		{
			column.Width = width;
		}
	}
}

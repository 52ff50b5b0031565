/*
 * Builds a toolbar of file, project, help and exit buttons and keeps it in step with the host
 * window's menus. The constructor stores the host, creates and orders the buttons, assigns image
 * indexes from the host's icon list, then sets enabled states from the host's menu items. Each of
 * those steps calls into the host, so it must be set first. Clicks are routed back to views taken
 * from the host's project state, and both drop-down menus feed the same log view handler. Static
 * helpers for stream reads, HTTP keep-alive and console output, and a credential record for a job
 * queue, sit alongside.
 */
namespace Utilities
{
	using System;
	using System.IO;
	using System.Net;
	using System.Windows.Forms;
	using Velrinia.WebSpider;

	public class ToolbarForm : HoverToolBar
	{
		public ToolBarButton NewButton;
		public ToolBarButton OpenButton;
		public ToolBarButton SaveButton;
		public ToolBarButton SaveAsButton;
		public ToolBarButton PrintButton;
		private ToolBarButton firstSeparator;
		public ToolBarButton PreviewButton;
		public ToolBarButton ExportButton;
		public ToolBarButton ZoomButton;
		public ToolBarButton CutButton;
		public ToolBarButton CopyButton;
		public ToolBarButton PasteButton;
		public ToolBarButton DeleteButton;
		public ToolBarButton UndoButton;
		public ToolBarButton RedoButton;
		public ToolBarButton FindButton;
		private ToolBarButton secondSeparator;
		public ToolBarButton HelpButton;
		public ToolBarButton AboutButton;
		private ToolBarButton thirdSeparator;
		public ToolBarButton ExitButton;
		public ToolBarButton StatusButton;

		/// <summary>
		/// Another name for ExitButton; reading it returns the same button object.
		/// </summary>
		public ToolBarButton P
		{
			get { return ExitButton; }
		}

		// Fields for MenuItems
		public MenuItem RecentFilesItem;
		public MenuItem OptionsItem;
		public MenuItem ExitItem;
		public MenuItem ZoomInItem;
		public MenuItem ZoomOutItem;
		public MenuItem ResetZoomItem;

		/// <summary>
		/// Set first in the constructor; button images, enabled states, click routing and the
		/// drop-down menu handler all come from it.
		/// </summary>
		protected IWindowHost host;
		/// <summary>
		/// Holds the separator placed between DeleteButton and UndoButton.
		/// </summary>
		private CookieCrawler.ToolBarHolder separatorHolder = new CookieCrawler.ToolBarHolder();

		public ToolbarForm(IWindowHost d)
		{
			// Must come before InitializeComponent, which asks the host's project state for the
			// log view handler used by the drop-down items.
			host = d;
			InitializeComponent();
			AssignImageIndexes();
			// The three arguments are null; the states come from the host's menu items instead.
			UpdateButtonStates(null, null, null);
			ControlStyler2.ApplyThemeToCollection(HeaderGroupBox.GetControlCollection<Control>(this, 'Ē', 'Ň'));
		}

		protected void AssignImageIndexes()
		{
			ColumnSettings.SetImageList<ToolBar, ImageList>(this, host.GetIconList(), 565, 542);
			RefreshImages();
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(NewButton, 0, 51, '\u0003');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(OpenButton, 1, 488, 'ǘ');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(SaveButton, 2, 266, 'ĺ');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(SaveAsButton, 3, 43, '\u001B');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(PrintButton, 4, 282, 'Ī');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(PreviewButton, 5, 1011, 'σ');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(ExportButton, 6, 420, 'Ɣ');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(ZoomButton, 7, 125, 'M');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(CutButton, 8, 859, 'ͫ');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(CopyButton, 9, 406, 'Ʀ');
			// Paste and Delete take 10 and 11 as literals, so the counter jumps by two to reach 12
			// for Undo.
			int imageIndex = 10;
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(PasteButton, 10, 867, '͓');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(DeleteButton, 11, 404, 'Ƥ');
			imageIndex += 2;
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(UndoButton, imageIndex++, 277, 'ĥ');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(RedoButton, imageIndex++, 538, 'Ȫ');
			TextResources.ApplyToolBarButtonImage<ToolBarButton>(FindButton, imageIndex++, 883, '̓');
			HelpButton.ImageIndex = imageIndex++;
			AboutButton.ImageIndex = imageIndex++;
			ExitButton.ImageIndex = imageIndex++;
			// After Exit takes 17 the counter stands at 18, so the status button stays only when
			// the list holds exactly 19 images, one per non-separator button, and it then takes
			// index 18. With any other count it is removed from the toolbar and the field becomes
			// null.
			if (ImageList.Images.Count != imageIndex + 1)
			{
				Buttons.Remove(StatusButton);
				StatusButton = null;
				return;
			}
			StatusButton.ImageIndex = imageIndex++;
		}

		public void UpdateButtonStates(ProjectContext project, ParsingCoordinator parser, DownloadManager downloads)
		{
			MainMenuBar menu = host.GetProjectState();
			// Save, Save As and Print each mirror one menu item, whatever the project menu's
			// state.
			SessionSettings2.SetButtonEnabled<ToolBarButton>(SaveButton, SampleTypeC.GetEnabled<MenuItem>(menu.CloseMenu, 381, 325), 'Ž', 350);
			SessionSettings2.SetButtonEnabled<ToolBarButton>(SaveAsButton, SampleTypeC.GetEnabled<MenuItem>(menu.ExportMenu, 738, 730), 'Ń', 352);
			SessionSettings2.SetButtonEnabled<ToolBarButton>(PrintButton, SampleTypeC.GetEnabled<MenuItem>(menu.PrintMenu, 192, 248), 'Ξ', 957);
			// When the project menu is enabled, seven buttons mirror their menu items and Undo,
			// Redo and Find are switched on; otherwise all ten are switched off. New, Open, Help,
			// About and Exit are never changed here.
			if (SampleTypeC.GetEnabled<MenuItem>(menu.ProjectMenu, 520, 560))
			{
				SessionSettings2.SetButtonEnabled<ToolBarButton>(PreviewButton, SampleTypeC.GetEnabled<MenuItem>(menu.StartMenu, 137, 177), 'í', 206);
				SessionSettings2.SetButtonEnabled<ToolBarButton>(ExportButton, SampleTypeC.GetEnabled<MenuItem>(menu.PauseMenu, 268, 308), 'ˣ', 704);
				SessionSettings2.SetButtonEnabled<ToolBarButton>(ZoomButton, SampleTypeC.GetEnabled<MenuItem>(menu.StopMenu, 451, 507), 'ù', 218);
				SessionSettings2.SetButtonEnabled<ToolBarButton>(CutButton, SampleTypeC.GetEnabled<MenuItem>(menu.ResumeMenu, 232, 208), 'ƅ', 422);
				SessionSettings2.SetButtonEnabled<ToolBarButton>(CopyButton, SampleTypeC.GetEnabled<MenuItem>(menu.SettingsMenu, 686, 662), 'ʵ', 662);
				SessionSettings2.SetButtonEnabled<ToolBarButton>(PasteButton, SampleTypeC.GetEnabled<MenuItem>(menu.ToolsMenu, 583, 639), 'Ż', 344);
				SessionSettings2.SetButtonEnabled<ToolBarButton>(DeleteButton, SampleTypeC.GetEnabled<MenuItem>(menu.OptionsMenu, 308, 268), 'Ϭ', 975);
				SessionSettings2.SetButtonEnabled<ToolBarButton>(UndoButton, true, 'ʬ', 655);
				SessionSettings2.SetButtonEnabled<ToolBarButton>(RedoButton, true, 'Ä', 231);
				FindButton.Enabled = true;
			}
			else
			{
				PreviewButton.Enabled = false;
				ExportButton.Enabled = false;
				ZoomButton.Enabled = false;
				CutButton.Enabled = false;
				CopyButton.Enabled = false;
				PasteButton.Enabled = false;
				DeleteButton.Enabled = false;
				UndoButton.Enabled = false;
				RedoButton.Enabled = false;
				FindButton.Enabled = false;
			}
			MainMenuBar.MoveItems(host, Buttons, CutButton, CopyButton, PasteButton, DeleteButton);
			MainMenuBar.RemoveItem(host, Buttons, UndoButton, RedoButton);
		}

		/// <summary>
		/// Views are fetched from the host on each click rather than kept. A button that matches
		/// none of the branches, such as a separator, does nothing.
		/// </summary>
		protected void OnButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			object clicked = ProxyEntity.GetButton<ToolBarButtonClickEventArgs>(e, 321, 357);
			ToolBarButton button = clicked as ToolBarButton;
			// The five file buttons share one handler, which receives the button itself as sender
			// to tell them apart; the project buttons go to the project menu's handler the same way.
			if (button == NewButton || button == OpenButton || button == SaveButton || button == SaveAsButton || button == PrintButton)
			{
				host.GetProjectState().GetOptionsView().HandleClick(button, null);
			}
			else if (button == PreviewButton || button == ExportButton || button == ZoomButton || button == CutButton || button == CopyButton || button == PasteButton || button == DeleteButton || button == UndoButton || button == RedoButton || button == FindButton || button == HelpButton)
			{
				// Help goes with the project buttons, to the same log view handler that the Undo
				// and Redo drop-down items use.
				host.GetProjectState().GetLogView().HandleClick(button, null);
			}
			else if (button == AboutButton)
			{
				host.GetProjectState().GetProjectView().HandleClick(button, null);
			}
			else if (button == StatusButton)
			{
				host.GetProjectState().GetConsoleView().HandleClick(button, null);
			}
			else if (button == ExitButton)
			{
				host.GetProjectState().GetStatusView().HandleClick(button, null);
			}
		}

		/// <summary>
		/// Creates every button, then adds all 23 in display order. Four separators split them into
		/// New to Print, Preview to Delete, Undo/Redo/Find, Help/About and Exit/Status, which
		/// leaves 19 real buttons whose image indexes 0 to 18 follow that order. Undo and Redo
		/// become drop-down buttons with three menu items each, all wired to one handler taken from
		/// the host's log view, so host must already be set. The Exit and Status tooltips include
		/// the application's ProductName.
		/// </summary>
		private void InitializeComponent()
		{
			NewButton = new ToolBarButton();
			OpenButton = new ToolBarButton();
			SaveButton = new ToolBarButton();
			SaveAsButton = new ToolBarButton();
			PrintButton = new ToolBarButton();
			firstSeparator = new ToolBarButton();
			PreviewButton = new ToolBarButton();
			ExportButton = new ToolBarButton();
			ZoomButton = new ToolBarButton();
			CutButton = new ToolBarButton();
			CopyButton = new ToolBarButton();
			PasteButton = new ToolBarButton();
			DeleteButton = new ToolBarButton();
			separatorHolder.button = new ToolBarButton();
			UndoButton = new ToolBarButton();
			RedoButton = new ToolBarButton();
			FindButton = new ToolBarButton();
			secondSeparator = new ToolBarButton();
			HelpButton = new ToolBarButton();
			AboutButton = new ToolBarButton();
			thirdSeparator = new ToolBarButton();
			ExitButton = new ToolBarButton();
			StatusButton = new ToolBarButton();
			SettingsForm.SuspendControlLayout<Control>(this, 'ɺ', 'ȩ');
			HardwareFingerprint.SetToolBarAppearance<ToolBar>(this, ToolBarAppearance.Flat, 388, 444);
			ToolBar.ToolBarButtonCollection buttons = ControlHelpers2.GetToolBarButtons<ToolBar>(this, 122, 105);
			buttons.AddRange(new ToolBarButton[23]
			{
				NewButton,
				OpenButton,
				SaveButton,
				SaveAsButton,
				PrintButton,
				firstSeparator,
				PreviewButton,
				ExportButton,
				ZoomButton,
				CutButton,
				CopyButton,
				PasteButton,
				DeleteButton,
				separatorHolder.button,
				UndoButton,
				RedoButton,
				FindButton,
				secondSeparator,
				HelpButton,
				AboutButton,
				thirdSeparator,
				ExitButton,
				StatusButton
			});
			CultureScope.SetControlName<string, Control>(this, StringDecoder3.DecodeString(6, 1820854382, null), 55, 'r');
			PreferencePanel.SetShowToolTips<ToolBar>(this, true, 'Π', 1010);
			WizardDialog.SetTabIndex<Control>(this, 0, 323, 307);
			SettingsPanel.SetWrappable<ToolBar>(this, false, 432, 'ǵ');
			LoginForm.SetDock<Control>(this, DockStyle.Top, '\u001C', 124);
			ConfigEntry.ApplyAutoSize<Control>(this, false, 749, 'ʿ');
			ReaderState.AlignmentHelper.SetTextAlign<ToolBar>(this, ToolBarTextAlign.Right, 399, 'Ƒ');
			StringCodec.SetControlHeight<Control>(this, 42, 'ˋ', 754);
			StaticHolder.AddButtonClickHandler<ToolBar, ToolBarButtonClickEventHandler>(this, new ToolBarButtonClickEventHandler(OnButtonClick), 'λ', 'Ψ');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(NewButton, ControlHelpers2.ResourceDecoder.DecodeString(2, 1336369209, 7L), 992, 'ε');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(OpenButton, StringDecoder3.DecodeString(1, 1820854399, null), 259, 'Ŗ');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(SaveButton, StringDecoder.DecodeString(1133279845, 14L, 2, 5L), 533, 'ɀ');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(SaveAsButton, ControlHelpers2.ResourceDecoder.DecodeString(6, 1336371227, 15L), 182, 'ã');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(PrintButton, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(27, 1361769060, 13, 1), 116, '!');
			StaticHolder.SetButtonStyle<ToolBarButton>(firstSeparator, ToolBarButtonStyle.Separator, '̨', '͆');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(PreviewButton, StringCodec.ResolveString(8, '¡', 1527785193), 968, 'Ν');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(ExportButton, ExtensionHelpers.GetLabelText(387214438, 3, 7), 506, 'Ư');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(ZoomButton, ConfigHolder.TypeLookup.GetString(1, typeof(ResourceKeyType), null, 2095203083), 275, 'ņ');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(CutButton, ExecAction.DecryptString(15, null, 531695007, 4), 1012, 'Ρ');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(CopyButton, ControlHelpers2.ResourceDecoder.DecodeString(2, 1336369160, 6L), 756, 'ʡ');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(PasteButton, StringDecoder3.DecodeString(3, 1820854347, null), 978, '·');
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(DeleteButton, StringDecoder.DecodeString(1133279828, 13L, 3, 13L), 486, 'Ƴ');
			StaticHolder.SetButtonStyle<ToolBarButton>(separatorHolder.button, ToolBarButtonStyle.Separator, 'ϑ', 'ο');
			EventHandler menuHandler = new EventHandler(host.GetProjectState().GetLogView().HandleClick);
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(UndoButton, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(14, 1361769048, 7, 0), 35, 'v');
			StaticHolder.SetButtonStyle<ToolBarButton>(UndoButton, ToolBarButtonStyle.DropDownButton, '͊', '̤');
			ContextMenu undoMenu = new ContextMenu();
			Menu.MenuItemCollection undoItems = FileHelpers.PatternMatcher.GetMenuItems<Menu>(undoMenu, 178, 213);
			RecentFilesItem = new MenuItem(ControlHelpers2.ResourceDecoder.DecodeString(8, 1336369260, 7L), menuHandler);
			OptionsItem = new MenuItem(ConfigHolder.TypeLookup.GetString(2, typeof(ResourceKeyType2), null, 2095203097), menuHandler);
			ExitItem = new MenuItem(StringCodec.ResolveString(4, 'Ü', 1527785203), menuHandler);
			undoItems.AddRange(new MenuItem[3] { RecentFilesItem, OptionsItem, ExitItem });
			IdentityWrapper.SetDropDownMenu<Menu, ToolBarButton>(UndoButton, undoMenu, 908, 991);
			ExpressionHelpers.SetToolTipText<ToolBarButton, string>(RedoButton, StringDecoder3.DecodeString(5, 1820855215, null), 961, 'Δ');
			StaticHolder.SetButtonStyle<ToolBarButton>(RedoButton, ToolBarButtonStyle.DropDownButton, 'ȯ', 'Ɂ');
			ContextMenu redoMenu = new ContextMenu();
			Menu.MenuItemCollection redoItems = FileHelpers.PatternMatcher.GetMenuItems<Menu>(redoMenu, 927, 1016);
			ZoomInItem = new MenuItem(ExtensionHelpers.GetLabelText(387214455, 14, 6), menuHandler);
			ZoomOutItem = new MenuItem(ConstraintBuilder.DecodeHelpers.DecodeEntry(8, 7, 4L, 296617747), menuHandler);
			ResetZoomItem = new MenuItem(CollectionCloner.GetLabel(7, 13, 425941015, null), menuHandler);
			redoItems.AddRange(new MenuItem[3] { ZoomInItem, ZoomOutItem, ResetZoomItem });
			RedoButton.DropDownMenu = redoMenu;
			FindButton.ToolTipText = ConfigHolder.TypeLookup.GetString(8, typeof(ResourceEntry), null, 2095203297);
			secondSeparator.Style = ToolBarButtonStyle.Separator;
			HelpButton.ToolTipText = ControlHelpers2.ResourceDecoder.DecodeString(7, 1336369267, 8L);
			AboutButton.ToolTipText = StringDecoder3.DecodeString(1, 1820855221, null);
			thirdSeparator.Style = ToolBarButtonStyle.Separator;
			ExitButton.ToolTipText = CollectionCloner.GetLabel(0, 12, 425941055, null) + ProductName;
			StatusButton.Text = ControlHelpers2.ResourceDecoder.DecodeString(0, 1336369222, 0L);
			StatusButton.ToolTipText = StringDecoder3.DecodeString(4, 1820855195, null) + ProductName + ExtensionHelpers.GetLabelText(387214336, 5, 5);
		}

		/// <summary>
		/// Runs once, before the first instance is created or any static member is used.
		/// </summary>
		static ToolbarForm()
		{
			Bootstrap.Initialize();
		}

		/// <summary>
		/// Returns what Stream.Read returns, which can be fewer bytes than count and is 0 at end of
		/// stream; only the first four arguments are read.
		/// </summary>
		internal static int ReadBuffer<T0>(T0 stream, byte[] buffer, int offset, int count, char check, short tag) where T0 : Stream
		{
			return stream.Read(buffer, offset, count);
		}

		/// <summary>
		/// Only the keep-alive flag is applied to the request.
		/// </summary>
		internal static void ConfigureRequest<T0>(T0 request, bool keepAlive, int check, short tag) where T0 : HttpWebRequest
		{
			request.KeepAlive = keepAlive;
		}

		/// <summary>
		/// format must be a string at run time or the cast throws InvalidCastException; arg0 fills
		/// {0} and arg1 fills {1}.
		/// </summary>
		internal static void LogFormatted<T0, T1, T2>(T0 format, T2 arg0, T1 arg1, short check, char tag) where T0 : class
		{
			Console.WriteLine((string)(object)format, (object)arg0, (object)arg1);
		}

		/// <summary>
		/// Each property below is a second name for one field, so setting either name changes both:
		/// Retries for Code, Initialized for Enabled, IsExpired for Active.
		/// </summary>
		internal sealed class QueueCredentials
		{
			internal JobQueue Queue;
			internal NetworkCredential Credential;
			internal ushort Code;
			internal bool Enabled;
			internal bool Active;

			internal ushort Retries
			{
				get { return Code; }
				set { Code = value; }
			}

			internal bool Initialized
			{
				get { return Enabled; }
				set { Enabled = value; }
			}

			internal bool IsExpired
			{
				get { return Active; }
				set { Active = value; }
			}
		}
	}
}

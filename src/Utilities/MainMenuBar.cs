/*
 * Builds and maintains the application's main menu. The constructor creates every menu item and
 * arranges them into six top-level menus. It then refreshes their checked and enabled states from
 * the host, and finally creates six presenters, each wired to the items under one top-level menu.
 * Refresh, reached from RefreshState and from the IDesignerContext ApplyState callback, first
 * copies view options and the recent-project list from the application context into the menu. It
 * then enables or disables file and project commands from the host's project context, and adds or
 * takes out some Project submenu items through MoveItems and RemoveItem.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections;
using Velrinia.WebSpider;



namespace Utilities
{
	/// <summary>
	/// Summary description for MainMenu.
	/// </summary>
	public class MainMenuBar:System.Windows.Forms.MainMenu,IDesignerContext
	{
		/// <summary>
		/// Position of the top-level menu that CreatePresenters binds to OptionsView. FileMenu is
		/// first in the top-level list built by InitializeMenuItems, so index 0 selects it;
		/// CacheIndex through ConsoleIndex carry positions 1 to 5 in the same list.
		/// </summary>
		public readonly int PrimaryIndex=0;
		/// <summary>
		/// Host passed to the constructor. It supplies the application context, the project context
		/// and the project name, and it is handed to every presenter; several calls cast it to
		/// HostBase or pass it where a HostBase is expected.
		/// </summary>
		protected ProjectHost2 Host;
		/// <summary>
		/// The six presenters built by CreatePresenters. Each is reached through a Get method, and
		/// four of them also through a one-letter alias; all stay null until the constructor's last
		/// step.
		/// </summary>
		protected MainForm OptionsView;
		protected EventHelper ProjectView;
		protected ProjectStateMachine LogView;
		protected ViewMenuController ToolbarView;
		protected BrowserHost StatusView;
		protected ShutdownHelper ConsoleView;
		public System.Windows.Forms.MenuItem FileMenu;
		public System.Windows.Forms.MenuItem NewMenu;
		public System.Windows.Forms.MenuItem OpenMenu;
		public System.Windows.Forms.MenuItem SaveMenu;
		public System.Windows.Forms.MenuItem CloseMenu;
		public System.Windows.Forms.MenuItem ExportMenu;
		public System.Windows.Forms.MenuItem PrintMenu;
		public System.Windows.Forms.MenuItem ExitMenu;			
		public System.Windows.Forms.MenuItem EditMenu;
		public System.Windows.Forms.MenuItem ViewMenu;
		public System.Windows.Forms.MenuItem CutMenu;
		public System.Windows.Forms.MenuItem CopyMenu;
		public System.Windows.Forms.MenuItem PasteMenu;
		public System.Windows.Forms.MenuItem DeleteMenu;
		public System.Windows.Forms.MenuItem SelectAllMenu;
		public System.Windows.Forms.MenuItem ProjectMenu;
		public System.Windows.Forms.MenuItem StartMenu;
		public System.Windows.Forms.MenuItem StopMenu;
		System.Windows.Forms.MenuItem ProjectItemMenu;
		public System.Windows.Forms.MenuItem ResumeMenu;
		public System.Windows.Forms.MenuItem SettingsMenu;
		public System.Windows.Forms.MenuItem ToolsMenu;
		public System.Windows.Forms.MenuItem OptionsMenu;
		public System.Windows.Forms.MenuItem HelpMenu;
		public System.Windows.Forms.MenuItem AboutMenu;
		public System.Windows.Forms.MenuItem UpdateMenu;
		/// <summary>
		/// Non-public; RemoveItem uses it as the anchor that menuRegistry.e is put back in front
		/// of.
		/// </summary>
		System.Windows.Forms.MenuItem WindowMenu;
		public System.Windows.Forms.MenuItem NewWindowMenu;
		public System.Windows.Forms.MenuItem CascadeMenu;
		public System.Windows.Forms.MenuItem TileMenu;
		System.Windows.Forms.MenuItem ProjectMoreMenu;
		public System.Windows.Forms.MenuItem CloseAllMenu;
		public System.Windows.Forms.MenuItem ToolbarMenu;
		public System.Windows.Forms.MenuItem ToolbarVisibleMenu;
		public System.Windows.Forms.MenuItem LinkTreeMenu;
		public System.Windows.Forms.MenuItem StatusBarMenu;
		public System.Windows.Forms.MenuItem EnglishMenu;
		public System.Windows.Forms.MenuItem GermanMenu;
		System.Windows.Forms.MenuItem LanguageMenu;
		System.Windows.Forms.MenuItem ViewExtraMenu;
		public System.Windows.Forms.MenuItem MinimizeToTrayMenu;
		public System.Windows.Forms.MenuItem ProxyMenu;
		public System.Windows.Forms.MenuItem ProxyEnableMenu;
		public System.Windows.Forms.MenuItem ProxyAuthMenu;
		public System.Windows.Forms.MenuItem ProxyHostMenu;
		System.Windows.Forms.MenuItem ProxyExtraMenu;
		public System.Windows.Forms.MenuItem ProxyTestMenu;
		public System.Windows.Forms.MenuItem ProxyResetMenu;
		public System.Windows.Forms.MenuItem PauseMenu;
		public System.Windows.Forms.MenuItem HelpSubMenu;
		public System.Windows.Forms.MenuItem HelpContentsMenu;
		public System.Windows.Forms.MenuItem HelpIndexMenu;
		public System.Windows.Forms.MenuItem HelpSearchMenu;
		public System.Windows.Forms.MenuItem HelpTopicsMenu;
		public System.Windows.Forms.MenuItem HelpExtrasMenu;
		public System.Windows.Forms.MenuItem ExtraOneMenu;
		public System.Windows.Forms.MenuItem ExtraTwoMenu;
		public System.Windows.Forms.MenuItem ExtraThreeMenu;
		System.Windows.Forms.MenuItem ExtraFourMenu;
		public System.Windows.Forms.MenuItem ExtraFiveMenu;
		/// <summary>
		/// Set once UpdateMenuState has run its one-time registry check. Calls made while the host
		/// has no project return before that check, so they leave this false.
		/// </summary>
		bool initialized=false;
		/// <summary>
		/// Holds further menu items (j, m, w, O, B, a, g, e, v, U, s) that are placed alongside the
		/// named fields. It also holds the two flags l and R, which UpdateMenuState writes together
		/// and later tests together.
		/// </summary>
		ControlEnabler.MenuItemRegistry menuRegistry;
		public readonly int CacheIndex=1;
		public readonly int StoreIndex=2;
		public readonly int SettingsIndex=3;
		public readonly int StatusIndex=4;
		public readonly int ConsoleIndex=5;

		/// <summary>
		/// Order matters here. Items must exist before RefreshState checks, enables and relabels
		/// them, and before CreatePresenters looks up top-level menus by index. RefreshState runs
		/// while the presenter fields are still null; this works because Refresh reads none of
		/// them.
		/// </summary>
		public MainMenuBar(ProjectHost2 c)
		{
			Host=c;
			this.InitializeMenuItems();
			this.RefreshState();			
			this.CreatePresenters();
		}		

		public MainForm GetOptionsView()
		{
			return this.OptionsView;
		}

		public EventHelper GetProjectView()
		{
			return this.ProjectView;
		}

		public ProjectStateMachine GetLogView()
		{
			return this.LogView;
		}
		
		public ViewMenuController GetToolbarView()
		{
			return this.ToolbarView;
		}
		
		public BrowserHost GetStatusView()
		{
			return this.StatusView;
		}

		public ShutdownHelper GetConsoleView()
		{
			return this.ConsoleView;
		}

		/// <summary>
		/// C, G, X and H return the same objects as GetOptionsView, GetToolbarView, GetStatusView
		/// and GetConsoleView.
		/// </summary>
		public MainForm C()
		{
			return GetOptionsView();
		}

		public ViewMenuController G()
		{
			return GetToolbarView();
		}

		public BrowserHost X()
		{
			return GetStatusView();
		}

		public ShutdownHelper H()
		{
			return GetConsoleView();
		}

		/// <summary>
		/// Runs a full refresh with no project, parser or download manager. Refresh gathers its
		/// state from Host, so the nulls do no harm.
		/// </summary>
		protected void RefreshState()
		{
			this.Refresh(null,null,null);
		}
		
		/// <summary>
		/// Copies view options and recent projects from the host's application context into the
		/// menu.
		/// </summary>
		protected void ApplyViewOptions()
		{
			// If the context is not the WebSpiderFamily ApplicationContext (null included), the
			// method returns and the menu keeps its current checks and labels.
			object context=Host.GetApplicationContext();
			
			if(!(context is Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext))
				return;

			Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext settings=(Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext)context;
			
			// Copies four visibility options onto the Toolbar submenu check marks. These replace
			// the checked state that InitializeMenuItems gave the first three of them.
			DateInputControl.SetChecked<MenuItem>(this.ToolbarVisibleMenu,settings.viewOptions.toolbarVisible,57,59);
			DateInputControl.SetChecked<MenuItem>(this.LinkTreeMenu,settings.viewOptions.linkStructureTreeVisible,293,295);
			DateInputControl.SetChecked<MenuItem>(this.StatusBarMenu,settings.viewOptions.statusBarVisible,126,124);
			DateInputControl.SetChecked<MenuItem>(this.MinimizeToTrayMenu,settings.viewOptions.minimizedToSystemTray,100,102);
			
			// The history flag can disable HelpSubMenu here. The count-based call below runs in
			// every case afterwards, so the recent-project count decides the final enabled state.
			if(!settings.generalOptions.recentProjectHistoryEnabled)
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.HelpSubMenu,false,99,73);
			
			// The four entries under HelpSubMenu act as slots for recent projects 0 to 3, in this
			// order.
			MenuItem[] items=new MenuItem[]{this.HelpContentsMenu,this.HelpIndexMenu,this.HelpSearchMenu,this.HelpTopicsMenu};
			
			if(settings.GetRecentProjectCount()==0)
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.HelpSubMenu,false,495,453);
			else
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.HelpSubMenu,true,471,509);
			
			// Slot i shows the number i+1. If GetRecentProject returns null or a non-string, the
			// slot is disabled and labelled with a placeholder built from two decoded strings
			// around that number. Otherwise it is enabled and labelled with a decoded prefix, the
			// number, a separator and the project text. Example: if slots 0 and 1 return strings
			// and 2 and 3 return null, items numbered 1 and 2 are enabled and 3 and 4 become
			// disabled placeholders.
			for(int i=0;i<items.Length;i++)
			{
				string project=settings.GetRecentProject(i) as string;
				
				if(project==null)
				{
					WarehouseHelpers.SetMenuItemEnabled<MenuItem>(items[i],false,107,65);
					WarehouseHelpers.SetMenuItemText<string,MenuItem>(items[i],SettingsForm.ConcatText<object,object,object>(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(18,1361771676,6,1),(object)(i+1),ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(9,1361771651,13,2),157,'\u008A'),'Q',88);
					continue;
				}
				
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(items[i],true,384,426);
				items[i].Text=string.Concat(new object[]{ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(23,1361771678,0,3),i+1,ExtensionHelpers.k(387219328,16,8),project});
			}
		}
		
		/// <summary>
		/// Looks for a qualifying name under MainForm2.LocalMachineKey. It returns false when the
		/// key is null.
		/// </summary>
		static internal bool HasInstalledComponent()
		{
			if(MainForm2.LocalMachineKey==null)
				return false;
			
			// Obtains a value from the key and treats it as a string array. A null array ends the
			// check with false.
			object names=ConstraintBuilder.D<RegistryKey>(MainForm2.LocalMachineKey,835,794);
			
			if((string[])names==null)
				return false;
			
			// Null names are skipped. The first name for which ParseLength gives 2 makes the
			// result true; if no name qualifies, including when the array is empty, the result is
			// false.
			foreach(string name in (string[])names)
			{
				if(name==null)
					continue;
				
				if(JobClient.ParseLength<string>(name,165,'\u009F')==2)
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Compares the size of the top-level collection with 6. With the six entries added in
		/// InitializeMenuItems the count is 6, so this returns true only when that collection holds
		/// fewer.
		/// </summary>
		private bool HasFewMenus()
		{
			return FileHelpers.PatternMatcher.GetMenuItems<Menu>(this,966,942).Count<6;
		}

		/// <summary>
		/// Decides from a file timestamp whether the second registry flag is set; any failure
		/// counts as false.
		/// </summary>
		internal static bool IsProjectFileFresh()
		{
			try
			{
				// The result is false before any file is touched in two cases: there is no path,
				// or the trimmed path does not match the decoded value under
				// StringCompareHelper.N.
				object path=PropertyStore.GetExecutablePath('Η',961);
				if((string)path==null)
					return false;
				if(!StringCompareHelper.N<string,string>(StringTrimmer.q<string>((string)path,230,'\u008E'),ConstraintBuilder.DecodeHelpers.DecodeEntry(6,9,11L,296618130),901,'ϱ'))
					return false;
				
				FileSystemInfo file=new FileInfo(path as string);

				// Reads a timestamp from the file and adds 377 days. The result is true only if
				// that due date is earlier than the start of today. A timestamp 400 days old gives
				// a due date 23 days past and returns true; one 10 days old gives a due date 367
				// days ahead and returns false.
				DateTime written=Equality.yt.G<FileSystemInfo>(file,'į',364);
				DateTime due=ReflectionHelpers.AddDaysToDate(ref written,377d,734,734);
				
				if(due.CompareTo(DateTime.Today)<0)
					return true;
			}
			catch{}
			// Any exception raised on the way, such as from building a FileInfo from the path or
			// reading its timestamp, is swallowed and yields false.
			return(false);
		}

		protected void UpdateMenuState()
		{
			// With no project open, the four project-dependent commands are disabled and nothing
			// else is touched. Start, pause and stop, the Project submenu membership and the
			// one-time check all wait for a later call.
			if(!Host.HasProject())
			{
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.ProjectMenu,false,54,28);
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.CloseMenu,false,401,443);
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.ExportMenu,false,428,390);
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.PrintMenu,false,812,774);
				return;
			}
			
			// Export is not enabled here; it is left to the modified-state test below.
			WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.ProjectMenu,true,466,504);
			WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.CloseMenu,true,219,241);
			WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.PrintMenu,true,685,647);
			
			// A null context is handled further down: Export is then disabled and the method
			// returns before the state switch.
			Velrinia.WebSpider.ProjectContext project=((HostBase)Host).GetProjectContext();
			
			// Runs at most once per instance, on the first call that finds a project. The registry
			// flags are written only when HasFewMenus is true and HasInstalledComponent is false;
			// otherwise they keep their earlier values.
			if(!initialized)
			{
				bool restricted=false;
				
				if(this.HasFewMenus())
					restricted=!HasInstalledComponent();
				
				if(restricted)
				{
					this.menuRegistry.l=restricted;
					this.menuRegistry.R=IsProjectFileFresh();
				}
				initialized=true;
			}

			// Export is enabled only when the project context is non-null and its isModified flag
			// is set.
			if(project!=null && project.isModified)
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.ExportMenu,true,735,757);
			else
				WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.ExportMenu,false,517,559);
					
			if(project==null)
				return;
			
			// When both registry flags are set, every refresh writes true to the project's
			// parsingStatus and downloadStatus.
			if(menuRegistry.l && menuRegistry.R)
			{
				project.parsingStatus=true;
				project.downloadStatus=true;
			}
			
			// Maps currentState to the Start, Pause and Stop items. -1 allows only Start; 0, 2, 4
			// and 5 allow Pause and Stop; 1 allows Start and Stop; 6 allows only Start. Any other
			// value, such as 3, leaves all three as the previous refresh set them.
			switch(project.currentState)
			{
				case -1:
					WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.StartMenu,true,423,397);
					WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.PauseMenu,false,169,131);
					WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.StopMenu,false,519,557);
					break;
				case 0:
				case 2:
				case 4:
				case 5:
					WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.StartMenu,false,316,278);
					WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.PauseMenu,true,145,187);
					WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.StopMenu,true,169,131);
					break;
				case 1:
					WarehouseHelpers.SetMenuItemEnabled<MenuItem>(this.StartMenu,true,936,898);
					this.PauseMenu.Enabled=false;
					this.StopMenu.Enabled=true;
					break;
				case 6:
					this.StartMenu.Enabled=true;
					this.PauseMenu.Enabled=false;
					this.StopMenu.Enabled=false;
					break;
			}
			
			// SettingsMenu goes back right after ResumeMenu, and OptionsMenu right after
			// ToolsMenu. Worked example: with both taken out, ResumeMenu sits at 4, so
			// SettingsMenu is inserted at 5. ToolsMenu then moves from 6 to 7, so OptionsMenu
			// lands at 8, which restores the order built in InitializeMenuItems.
			MoveItems(Host,this.ProjectMenu.MenuItems,this.ResumeMenu,this.SettingsMenu,this.ToolsMenu,this.OptionsMenu);
			
			// menuRegistry.e stays in front of WindowMenu unless the project context reports
			// IsDownloadFilesAtKnownAddresses, in which case it is taken out. Both calls check
			// Contains first, so running them on every refresh changes the list only when the
			// condition flips.
			RemoveItem(Host,this.ProjectMenu.MenuItems,this.menuRegistry.e,this.WindowMenu);
		}
		
		/// <summary>
		/// Removes both optional items when there is no project context or the main job adapter
		/// reports fewer than 2. Otherwise it inserts each missing item just after its anchor.
		/// An absent item is not removed (Mono's menu collections remove by the item's old
		/// index), so repeated calls are idempotent. If an anchor is missing, IndexOf returns -1
		/// and the item goes to position 0.
		/// </summary>
		internal static void MoveItems(HostBase host,IList items,object anchor,object item,object otherAnchor,object otherItem)
		{
			// A null context short-circuits before mainJobAdapter is read. A value of 0 or 1 from
			// mainJobAdapter.r() also takes the removal branch.
			if(host.GetProjectContext()==null || host.GetProjectContext().mainJobAdapter.r()<2)
			{
				if(items.Contains(item))
					items.Remove(item);
				if(items.Contains(otherItem))
					items.Remove(otherItem);
				return;
			}
			
			// Each IndexOf is taken just before its own insert, so the second anchor's position
			// already reflects the first insertion.
			if(!items.Contains(item))
				items.Insert(items.IndexOf(anchor)+1,item);
			
			if(!items.Contains(otherItem))
				items.Insert(items.IndexOf(otherAnchor)+1,otherItem);
		}		
		
		/// <summary>
		/// Works like MoveItems for a single item, except that the item goes in at the anchor's
		/// index, directly before the anchor, rather than after it. The item is taken out only when
		/// a project context exists and IsDownloadFilesAtKnownAddresses returns true; with no
		/// context, or a false result, it is put back if absent.
		/// </summary>
		internal static void RemoveItem(HostBase host,IList items,object item,object anchor)
		{
			if(host.GetProjectContext()!=null && host.GetProjectContext().IsDownloadFilesAtKnownAddresses())
			{
				if(items.Contains(item))
					items.Remove(item);
				return;
			}
			
			if(!items.Contains(item))
				items.Insert(items.IndexOf(anchor),item);
		}
		
		
		/// <summary>
		/// Performs the same lookup UpdateMenuState uses, exposing the host's project context
		/// through this bar.
		/// </summary>
		public Velrinia.WebSpider.ProjectContext GetProjectContext()
		{
			return ((HostBase)Host).GetProjectContext();
		}

		/// <summary>
		/// Explicit IDesignerContext entry point, reachable only through that interface; it
		/// forwards to Refresh.
		/// </summary>
		void IDesignerContext.ApplyState(Velrinia.WebSpider.ProjectContext project,ParsingCoordinator parser,DownloadManager downloads)
		{
			Refresh(project,parser,downloads);
		}
		/// <summary>
		/// Reapplies view options first and menu enablement second. Both read the host rather than
		/// the arguments.
		/// </summary>
		public void Refresh(Velrinia.WebSpider.ProjectContext project,ParsingCoordinator parser,DownloadManager downloads)
		{
			ApplyViewOptions();
			UpdateMenuState();
		}

		/// <summary>
		/// Builds each presenter with Host and binds it to the top-level menu at the matching
		/// index. Following the top-level order filled in InitializeMenuItems, that pairs
		/// OptionsView with FileMenu, ProjectView with ViewMenu, LogView with ProjectMenu,
		/// ToolbarView with ToolbarMenu, StatusView with ProxyMenu and ConsoleView with
		/// HelpExtrasMenu.
		/// </summary>
		protected void CreatePresenters()
		{
			int i1=PrimaryIndex;
			this.OptionsView=new MainForm(this.Host);
			this.BindViews(i1,this.OptionsView);
			
			i1=this.CacheIndex;
			this.ProjectView=new EventHelper(this.Host);
			this.BindViews(i1,this.ProjectView);
			
			i1=this.StoreIndex;
			this.LogView=new ProjectStateMachine(this.Host);
			this.BindViews(i1,this.LogView);
			
			i1=this.SettingsIndex;
			this.ToolbarView=new ViewMenuController(this.Host);
			this.BindViews(i1,this.ToolbarView);
			
			i1=this.StatusIndex;
			this.StatusView=new BrowserHost(this.Host);
			this.BindViews(i1,this.StatusView);
			
			i1=this.ConsoleIndex;
			this.ConsoleView=new ShutdownHelper(this.Host);
			this.BindViews(i1,this.ConsoleView);
		}
		
		/// <summary>
		/// One EventHandler wrapping j.HandleClick is shared by every item bound in a call. It
		/// takes the top-level entry at position i and passes each child and each grandchild to
		/// ProjectRunner.f with that handler; deeper levels are not visited. For i of 2 this covers
		/// ProjectMenu's entries plus the items under menuRegistry.e and WindowMenu.
		/// </summary>
		protected void BindViews(int i,BaseForm j)
		{
			EventHandler s=new EventHandler(j.HandleClick);

			Menu c=FileHelpers.PatternMatcher.GetMenuItems<Menu>(this,8,96)[i];
			Menu.MenuItemCollection d=FileHelpers.PatternMatcher.GetMenuItems<Menu>((MenuItem)c,49,86);
			
			// Only items present in the collection at this moment are visited. An item the earlier
			// refresh took out of ProjectMenu through MoveItems or RemoveItem gets no handler from
			// this pass.
			foreach(Object o in d)
			{
				ProjectRunner.f<MenuItem,EventHandler>(o as MenuItem,s,498,476);
				
				Menu.MenuItemCollection e=FileHelpers.PatternMatcher.GetMenuItems<Menu>((MenuItem)o,702,729);
				
				foreach(object j1 in e)
				{
					ProjectRunner.f<MenuItem,EventHandler>(j1 as MenuItem,s,1007,961);
				}
			}
		}
		
		/// <summary>
		/// Creates every item first and assembles them afterwards, because each AddRange needs its
		/// children to exist. Each TypeLookup.w call passes the item's place in its parent's array
		/// as the second argument. These are the same kind of numbers the Proxy and Help items
		/// later receive through direct Index assignments.
		/// </summary>
		private void InitializeMenuItems()
		{			
			this.FileMenu=new System.Windows.Forms.MenuItem();
			this.NewMenu=new System.Windows.Forms.MenuItem();
			this.menuRegistry.j=new System.Windows.Forms.MenuItem();
			
			this.OpenMenu=new System.Windows.Forms.MenuItem();
			this.SaveMenu=new System.Windows.Forms.MenuItem();
			this.CloseMenu=new System.Windows.Forms.MenuItem();
			this.menuRegistry.m=new System.Windows.Forms.MenuItem();
			
			this.ExportMenu=new System.Windows.Forms.MenuItem();
			this.PrintMenu=new System.Windows.Forms.MenuItem();
			this.ExitMenu=new System.Windows.Forms.MenuItem();
			this.menuRegistry.w=new System.Windows.Forms.MenuItem();
			this.EditMenu=new System.Windows.Forms.MenuItem();
			
			this.ViewMenu=new System.Windows.Forms.MenuItem();
			this.CutMenu=new System.Windows.Forms.MenuItem();
			this.CopyMenu=new System.Windows.Forms.MenuItem();
			this.PasteMenu=new System.Windows.Forms.MenuItem();
			
			this.menuRegistry.O=new System.Windows.Forms.MenuItem();
			
			this.DeleteMenu=new System.Windows.Forms.MenuItem();
			this.menuRegistry.B=new System.Windows.Forms.MenuItem();
			this.SelectAllMenu=new System.Windows.Forms.MenuItem();
			
			this.ProjectMenu=new System.Windows.Forms.MenuItem();
			this.StartMenu=new System.Windows.Forms.MenuItem();
			this.PauseMenu=new System.Windows.Forms.MenuItem();
			this.StopMenu=new System.Windows.Forms.MenuItem();
			this.ProjectItemMenu=new System.Windows.Forms.MenuItem();
			this.ResumeMenu=new System.Windows.Forms.MenuItem();
			this.SettingsMenu=new System.Windows.Forms.MenuItem();
			this.menuRegistry.a=new System.Windows.Forms.MenuItem();
			this.ToolsMenu=new System.Windows.Forms.MenuItem();
			this.OptionsMenu=new System.Windows.Forms.MenuItem();				
			this.menuRegistry.g=new System.Windows.Forms.MenuItem();
			this.menuRegistry.e=new System.Windows.Forms.MenuItem();				
			this.HelpMenu=new System.Windows.Forms.MenuItem();
			this.AboutMenu=new System.Windows.Forms.MenuItem();
			this.UpdateMenu=new System.Windows.Forms.MenuItem();
			this.WindowMenu=new System.Windows.Forms.MenuItem();
			this.NewWindowMenu=new System.Windows.Forms.MenuItem();
			this.CascadeMenu=new System.Windows.Forms.MenuItem();
			this.TileMenu=new System.Windows.Forms.MenuItem();
			this.ProjectMoreMenu=new System.Windows.Forms.MenuItem();
			this.CloseAllMenu=new System.Windows.Forms.MenuItem();
			this.ToolbarMenu=new System.Windows.Forms.MenuItem();
			this.ToolbarVisibleMenu=new System.Windows.Forms.MenuItem();
			this.LinkTreeMenu=new System.Windows.Forms.MenuItem();
			this.StatusBarMenu=new System.Windows.Forms.MenuItem();
			this.menuRegistry.v=new System.Windows.Forms.MenuItem();
			this.LanguageMenu=new System.Windows.Forms.MenuItem();
			this.EnglishMenu=new System.Windows.Forms.MenuItem();
			this.GermanMenu=new System.Windows.Forms.MenuItem();
			this.ViewExtraMenu=new System.Windows.Forms.MenuItem();
			this.MinimizeToTrayMenu=new System.Windows.Forms.MenuItem();
			this.ProxyMenu=new System.Windows.Forms.MenuItem();
			this.ProxyEnableMenu=new System.Windows.Forms.MenuItem();
			this.menuRegistry.U=new System.Windows.Forms.MenuItem();
			this.ProxyAuthMenu=new System.Windows.Forms.MenuItem();
			this.ProxyHostMenu=new System.Windows.Forms.MenuItem();
			this.ProxyExtraMenu=new System.Windows.Forms.MenuItem();
			this.ProxyTestMenu=new System.Windows.Forms.MenuItem();
			this.ProxyResetMenu=new System.Windows.Forms.MenuItem();
			this.HelpSubMenu=new System.Windows.Forms.MenuItem();
			this.HelpContentsMenu=new System.Windows.Forms.MenuItem();
			this.HelpIndexMenu=new System.Windows.Forms.MenuItem();
			this.HelpSearchMenu=new System.Windows.Forms.MenuItem();
			this.HelpTopicsMenu=new System.Windows.Forms.MenuItem();
			
			this.HelpExtrasMenu=new System.Windows.Forms.MenuItem();
			this.ExtraOneMenu=new System.Windows.Forms.MenuItem();
			this.menuRegistry.s=new System.Windows.Forms.MenuItem();
			this.ExtraTwoMenu=new System.Windows.Forms.MenuItem();
			this.ExtraThreeMenu=new System.Windows.Forms.MenuItem();
			this.ExtraFourMenu=new System.Windows.Forms.MenuItem();
			
			this.ExtraFiveMenu=new System.Windows.Forms.MenuItem();
			
			// The six top-level menus, in the order that PrimaryIndex through ConsoleIndex refer
			// to.
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this,194,170).AddRange(new System.Windows.Forms.MenuItem[6]{this.FileMenu,this.ViewMenu,this.ProjectMenu,this.ToolbarMenu,this.ProxyMenu,this.HelpExtrasMenu});
			ConfigHolder.TypeLookup.w<MenuItem>(this.FileMenu,0,285,340);
			// FileMenu's twelve entries. HelpSubMenu sits at position 9 and is the only one here
			// positioned by a direct Index assignment further down rather than by a TypeLookup.w
			// call.
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this.FileMenu,392,495).AddRange(new System.Windows.Forms.MenuItem[12]{this.NewMenu,this.menuRegistry.j,this.OpenMenu,this.SaveMenu,this.CloseMenu,this.menuRegistry.m,this.ExportMenu,this.PrintMenu,this.ExitMenu,this.HelpSubMenu,this.menuRegistry.w,this.EditMenu});

			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.FileMenu,ExecAction.DecryptString(11,null,531695344,8),'ñ',248);
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.NewMenu,0,196,141);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.NewMenu,StringDecoder3.DecodeString(5,1820855504,null),'̋',770);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.menuRegistry.j,1,277,348);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.menuRegistry.j,CollectionCloner.V(1,4,425940127,null),'Ǯ',487);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.OpenMenu,2,895,822);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.OpenMenu,CollectionCloner.V(0,28,425941926,null),'ɼ',629);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.SaveMenu,3,676,749);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.SaveMenu,ConstraintBuilder.DecodeHelpers.DecodeEntry(5,14,14L,296617103),'η',958);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.CloseMenu,4,450,395);		
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.CloseMenu,ExtensionHelpers.k(387215133,23,5),'ο',950);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.menuRegistry.m,5,365,292);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.menuRegistry.m,CollectionCloner.V(8,24,425940118,null),'ʓ',666);

			ConfigHolder.TypeLookup.w<MenuItem>(this.ExportMenu,6,979,922);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ExportMenu,ExecAction.DecryptString(0,null,531695328,0),'˷',766);
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.PrintMenu,7,891,818);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.PrintMenu,StringDecoder3.DecodeString(7,1820855340,null),'©',160);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.ExitMenu,8,828,885);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ExitMenu,CollectionCloner.V(5,24,425940123,null),'é',224);

						
			ConfigHolder.TypeLookup.w<MenuItem>(this.menuRegistry.w,10,425,480);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.menuRegistry.w,CollectionCloner.V(8,2,425940118,null),'5',60);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.EditMenu,11,718,647);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.EditMenu,ConstraintBuilder.DecodeHelpers.DecodeEntry(8,6,13L,296617137),'\u009D',148);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.ViewMenu,1,363,290);
			// ViewMenu's seven entries, with menuRegistry.O and menuRegistry.B at positions 3 and
			// 5.
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this.ViewMenu,783,872).AddRange(new System.Windows.Forms.MenuItem[7]{this.CutMenu,this.CopyMenu,this.PasteMenu,this.menuRegistry.O,this.DeleteMenu,this.menuRegistry.B,this.SelectAllMenu});
			
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ViewMenu,ConstraintBuilder.DecodeHelpers.DecodeEntry(8,6,7L,296617129),'ś',338);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.CutMenu,0,567,638);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.CutMenu,ExtensionHelpers.k(387215143,9,8),'\u001E',23);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.CopyMenu,1,243,186);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.CopyMenu,ExecAction.DecryptString(3,null,531695318,6),'Ț',531);

			ConfigHolder.TypeLookup.w<MenuItem>(this.PasteMenu,2,969,896);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.PasteMenu,StringDecoder3.DecodeString(2,1820855347,null),'̕',796);
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.menuRegistry.O,3,83,26);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.menuRegistry.O,CollectionCloner.V(2,10,425940124,null),'ϰ',1017);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.DeleteMenu,4,239,166);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.DeleteMenu,CollectionCloner.V(4,31,425941936,null),'Ǌ',451);


			ConfigHolder.TypeLookup.w<MenuItem>(this.menuRegistry.B,5,137,192);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.menuRegistry.B,CollectionCloner.V(8,1,425940118,null),'J',67);
			

			ConfigHolder.TypeLookup.w<MenuItem>(this.SelectAllMenu,6,972,901);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.SelectAllMenu,ConstraintBuilder.DecodeHelpers.DecodeEntry(6,6,3L,296617135),'Ȯ',551);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.ProjectMenu,2,726,671);
			// ProjectMenu's fourteen entries. MoveItems and RemoveItem later rely on ResumeMenu,
			// ToolsMenu and WindowMenu staying in this list as anchors.
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this.ProjectMenu,846,809).AddRange(new System.Windows.Forms.MenuItem[14]{this.StartMenu,this.PauseMenu,this.StopMenu,this.ProjectItemMenu,this.ResumeMenu,this.SettingsMenu,this.menuRegistry.a,this.ToolsMenu,this.OptionsMenu,this.menuRegistry.g,this.menuRegistry.e,this.WindowMenu,this.ProjectMoreMenu,this.CloseAllMenu});
			
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ProjectMenu,StringCodec.ResolveString(4,'¬',1527784905),'˶',767);
			

			ConfigHolder.TypeLookup.w<MenuItem>(this.StartMenu,0,557,612);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.StartMenu,ConfigHolder.TypeLookup.h(4,typeof(ConstraintsDialog),null,2095202636),'ą',268);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.PauseMenu,1,154,211);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.PauseMenu,ControlHelpers2.ResourceDecoder.DecodeString(5,1336369615,14L),'Ç',206);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.StopMenu,2,632,561);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.StopMenu,StringDecoder.DecodeString(1133279502,11L,5,15L),'e',108);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.ProjectItemMenu,3,921,976);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ProjectItemMenu,CollectionCloner.V(0,30,425940126,null),'Ŵ',381);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.ResumeMenu,4,781,836);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ResumeMenu,StringCodec.ResolveString(8,'®',1527784910),'̫',802);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.SettingsMenu,5,883,826);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.SettingsMenu,ConfigHolder.TypeLookup.h(5,typeof(ColumnSettings),null,2095202644),'ł',331);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.menuRegistry.a,6,553,608);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.menuRegistry.a,CollectionCloner.V(2,22,425940124,null),'9',48);
			

			ConfigHolder.TypeLookup.w<MenuItem>(this.ToolsMenu,7,407,478);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ToolsMenu,ControlHelpers2.ResourceDecoder.DecodeString(1,1336369628,12L),'Ȍ',517);
			

			ConfigHolder.TypeLookup.w<MenuItem>(this.OptionsMenu,8,149,220);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.OptionsMenu,StringDecoder.DecodeString(1133279734,14L,5,5L),'Ŏ',327);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.menuRegistry.g,9,605,532);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.menuRegistry.g,CollectionCloner.V(1,22,425940127,null),'ƹ',432);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.menuRegistry.e,10,427,482);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.menuRegistry.e,StringDecoder.DecodeString(1133279714,8L,3,10L),'Ǳ',504);
			
			// menuRegistry.e gets its own three-item submenu, so taking e out in RemoveItem also
			// hides these items. BindViews reaches them as grandchildren of ProjectMenu.
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this.menuRegistry.e,154,253).AddRange(new System.Windows.Forms.MenuItem[3]{this.HelpMenu,this.AboutMenu,this.UpdateMenu});
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.HelpMenu,0,281,336);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.HelpMenu,ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1,1361771658,2,2),'ʨ',673);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.AboutMenu,1,739,682);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.AboutMenu,StringCodec.ResolveString(7,'Ð',1527784924),'ĳ',314);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.UpdateMenu,2,753,696);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.UpdateMenu,ConfigHolder.TypeLookup.h(3,typeof(DownloadManager),null,2095202593),'T',93);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.WindowMenu,11,879,806);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.WindowMenu,ControlHelpers2.ResourceDecoder.DecodeString(5,1336369698,3L),'ʱ',696);
			

			// WindowMenu's three items are also grandchildren of ProjectMenu as far as BindViews
			// is concerned.
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this.WindowMenu,723,692).AddRange(new System.Windows.Forms.MenuItem[3]{this.NewWindowMenu,this.CascadeMenu,this.TileMenu});
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.NewWindowMenu,0,238,167);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.NewWindowMenu,ConfigHolder.TypeLookup.h(8,typeof(PreferencesPanel.PanelMode),null,2095202618),'φ',975);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.CascadeMenu,1,615,558);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.CascadeMenu,ControlHelpers2.ResourceDecoder.DecodeString(3,1336369715,7L),'W',94);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.TileMenu,2,629,572);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.TileMenu,StringDecoder.DecodeString(1133279703,3L,7,5L),'\u008A',131);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.ProjectMoreMenu,12,959,1014);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ProjectMoreMenu,CollectionCloner.V(6,8,425940120,null),'Σ',938);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.CloseAllMenu,13,345,272);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.CloseAllMenu,StringCodec.ResolveString(2,'\u008C',1527784934),'\u009C',149);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.ToolbarMenu,3,188,245);
			// ToolbarMenu's seven entries. The first three are checked here only as a starting
			// state that ApplyViewOptions replaces with the saved options; MinimizeToTrayMenu gets
			// its check only from there.
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this.ToolbarMenu,1017,926).AddRange(new System.Windows.Forms.MenuItem[7]{this.ToolbarVisibleMenu,this.LinkTreeMenu,this.StatusBarMenu,this.menuRegistry.v,this.LanguageMenu,this.ViewExtraMenu,this.MinimizeToTrayMenu});
			
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ToolbarMenu,StringDecoder.DecodeString(1133279682,7L,6,11L),'Ö',223);

						
			DateInputControl.SetChecked<MenuItem>(this.ToolbarVisibleMenu,true,685,687);
			ConfigHolder.TypeLookup.w<MenuItem>(this.ToolbarVisibleMenu,0,710,655);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ToolbarVisibleMenu,ConstraintBuilder.DecodeHelpers.DecodeEntry(1,13,0L,296617176),'ƚ',403);
			

			
			DateInputControl.SetChecked<MenuItem>(this.LinkTreeMenu,true,754,752);
			ConfigHolder.TypeLookup.w<MenuItem>(this.LinkTreeMenu,1,573,628);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.LinkTreeMenu,ConfigHolder.TypeLookup.h(7,typeof(Velrinia.WebSpider.DownloadConstrains),null,2095202570),'̾',823);
			

			DateInputControl.SetChecked<MenuItem>(this.StatusBarMenu,true,223,221);
			ConfigHolder.TypeLookup.w<MenuItem>(this.StatusBarMenu,2,120,49);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.StatusBarMenu,StringDecoder3.DecodeString(1,1820855303,null),'Ɣ',413);
			

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.menuRegistry.v,3,339,282);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.menuRegistry.v,CollectionCloner.V(4,23,425940122,null),'=',52);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.LanguageMenu,4,113,56);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.LanguageMenu,CollectionCloner.V(1,1,425941959,null),'Ή',896);
			
			// The language items are inserted at explicit indexes 0 and 1 and receive no
			// TypeLookup.w call.
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this.LanguageMenu,557,586).Add(0,this.EnglishMenu);
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this.LanguageMenu,916,1011).Add(1,this.GermanMenu);
			
			
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.EnglishMenu,StringCodec.ResolveString(2,'U',1527784952),'̸',817);

			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.GermanMenu,ExtensionHelpers.k(387215162,27,6),'¡',168);

			
			ConfigHolder.TypeLookup.w<MenuItem>(this.ViewExtraMenu,5,288,361);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.ViewExtraMenu,CollectionCloner.V(2,4,425940124,null),'Δ',925);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.MinimizeToTrayMenu,6,106,35);
			WarehouseHelpers.SetMenuItemText<string,MenuItem>(this.MinimizeToTrayMenu,StringDecoder3.DecodeString(5,1820855313,null),'©',160);
			
			
			ConfigHolder.TypeLookup.w<MenuItem>(this.ProxyMenu,4,93,20);
			FileHelpers.PatternMatcher.GetMenuItems<Menu>(this.ProxyMenu,601,574).AddRange(new System.Windows.Forms.MenuItem[7]{this.ProxyEnableMenu,this.menuRegistry.U,this.ProxyAuthMenu,this.ProxyHostMenu,this.ProxyExtraMenu,this.ProxyTestMenu,this.ProxyResetMenu});

			
			// From here on, positions and captions are set directly through Index and Text instead
			// of through the helpers.
			this.ProxyMenu.Text=ExtensionHelpers.k(387215301,1,8);
			
			this.ProxyEnableMenu.Index=0;
			this.ProxyEnableMenu.Text=ExecAction.DecryptString(4,null,531695298,7);
		
			this.menuRegistry.U.Index=1;
			this.menuRegistry.U.Text=CollectionCloner.V(4,26,425940122,null);

			
			this.ProxyAuthMenu.Index=2;
			// This caption joins the host's project name with a decoded suffix once, during
			// construction; nothing in this class rebuilds it.
			this.ProxyAuthMenu.Text=Host.GetProjectName()+ExtensionHelpers.k(387215303,21,2);

			this.ProxyHostMenu.Index=3;
			this.ProxyHostMenu.Text=ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(0,1361771641,7,6);

			this.ProxyExtraMenu.Index=4;
			this.ProxyExtraMenu.Text=CollectionCloner.V(4,3,425940122,null);

			this.ProxyTestMenu.Index=5;
			this.ProxyTestMenu.Text=ConfigHolder.TypeLookup.h(8,typeof(ParsingSettingsPanel),null,2095202798);

			this.ProxyResetMenu.Index=6;
			this.ProxyResetMenu.Text=ControlHelpers2.ResourceDecoder.DecodeString(7,1336369678,5L);

			// Position 9 within FileMenu fills the gap between ExitMenu at 8 and menuRegistry.w at
			// 10.
			this.HelpSubMenu.Index=9;
			this.HelpSubMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[4]{this.HelpContentsMenu,this.HelpIndexMenu,this.HelpSearchMenu,this.HelpTopicsMenu});

			
			this.HelpSubMenu.Text=ExecAction.DecryptString(14,null,531695292,8);
			
			// ApplyViewOptions overwrites these four captions on every refresh in which the
			// application context has the expected type.
			this.HelpContentsMenu.Index=0;
			this.HelpContentsMenu.Text=StringDecoder3.DecodeString(7,1820855416,null);
		
			this.HelpIndexMenu.Index=1;
			this.HelpIndexMenu.Text=CollectionCloner.V(4,13,425941976,null);

			
			this.HelpSearchMenu.Index=2;
			this.HelpSearchMenu.Text=ConstraintBuilder.DecodeHelpers.DecodeEntry(3,11,3L,296617159);
			
			this.HelpTopicsMenu.Index=3;
			this.HelpTopicsMenu.Text=ExtensionHelpers.k(387215318,10,0);

			// Position 5 makes this the last top-level menu, the one ConsoleIndex selects. Its six
			// entries include menuRegistry.s at position 1.
			this.HelpExtrasMenu.Index=5;
			this.HelpExtrasMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[6]{this.ExtraOneMenu,this.menuRegistry.s,this.ExtraTwoMenu,this.ExtraThreeMenu,this.ExtraFourMenu,this.ExtraFiveMenu});

			
			this.HelpExtrasMenu.Text=StringDecoder.DecodeString(1133279693,8L,1,9L);
			
			this.ExtraOneMenu.Index=0;
			this.ExtraOneMenu.Text=ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(12,1361771606,2,4);
			
			this.menuRegistry.s.Index=1;
			this.menuRegistry.s.Text=CollectionCloner.V(6,18,425940120,null);
			
			this.ExtraTwoMenu.Index=2;
			this.ExtraTwoMenu.Text=StringCodec.ResolveString(5,'°',1527784846);
			
			this.ExtraThreeMenu.Index=3;
			this.ExtraThreeMenu.Text=ConfigHolder.TypeLookup.h(3,typeof(ReaderSource),null,2095202798);
			
			this.ExtraFourMenu.Index=4;
			this.ExtraFourMenu.Text=CollectionCloner.V(0,23,425940126,null);
			
			this.ExtraFiveMenu.Index=5;
			this.ExtraFiveMenu.Text=StringDecoder.DecodeString(1133279672,9L,1,3L);
		}
	}
}

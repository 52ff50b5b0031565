/*
 * Routes menu and toolbar clicks to actions on a shared host session. Each recognised sender
 * either writes a numeric state into the host's project context and asks the host to apply it, or
 * opens a dialog. The state setters read the project context from the host and do nothing when it
 * is null. Otherwise they write currentState and then call ApplyState with that context and the
 * host and content bindings. The dialog helpers build a form tied to the host and project context,
 * optionally prepare one of its tabs, then show it through LinkStructureTree.ShowDialogResult.
 */
namespace Utilities
{
	using System;
	using System.Windows.Forms;
	using Velrinia.WebSpider;

	public class ProjectStateMachine : BaseForm
	{
		/// <summary>
		/// Host supplied at construction; the click dispatch reads the menu bar, the toolbar and
		/// the project context from it on every click.
		/// </summary>
		protected ProjectHost2 session;

		public ProjectStateMachine(ProjectHost2 context)
		{
			this.session = context;
		}

		public override void HandleClick(Object sender, System.EventArgs e)
		{
			// Forwards to OnCommandClicked so base-class event wiring reaches the same dispatch.
			OnCommandClicked(sender, e);
		}

		public void OnCommandClicked(Object sender, System.EventArgs e)
		{
			// Both casts go through object and throw InvalidCastException if the host returns
			// other types. Senders are compared by reference and the branches are tested in order,
			// so the first match wins: toolbar.RedoButton always lands in the
			// ShowPromptDialog(session, 10) branch.
			MainMenuBar menu = (MainMenuBar)(object)session.GetProjectState();
			ToolbarForm toolbar = (ToolbarForm)(object)session.GetTaskQueue();
			if(sender == menu.StartMenu || sender == toolbar.PreviewButton)
			{
				RefreshState(session);
			}
			else if(sender == menu.PauseMenu || sender == toolbar.ExportButton)
			{
				SetStateReady(session);
			}
			else if(sender == menu.StopMenu || sender == toolbar.ZoomButton)
			{
				SetStatePaused(session);
			}
			else if(sender == menu.ResumeMenu || sender == toolbar.CutButton)
			{
				SetStateRunning(session);
			}
			else if(sender == menu.SettingsMenu || sender == toolbar.CopyButton)
			{
				SetStateCompleted(session);
			}
			else if(sender == menu.ToolsMenu || sender == toolbar.PasteButton)
			{
				SetStateStopped(session);
			}
			else if(sender == menu.OptionsMenu || sender == toolbar.DeleteButton)
			{
				SetStateCancelled(session);
			}
			else if(sender == menu.HelpMenu || sender == toolbar.UndoButton || sender == toolbar.RecentFilesItem)
			{
				ShowSettingsDialog(session, 10);
			}
			else if(sender == menu.AboutMenu || sender == toolbar.OptionsItem)
			{
				ShowSettingsDialog(session, 11);
			}
			else if(sender == menu.UpdateMenu || sender == toolbar.ExitItem)
			{
				ShowSettingsDialog(session, 12);
			}
			else if(sender == menu.NewWindowMenu || sender == toolbar.RedoButton || sender == toolbar.ZoomInItem)
			{
				ShowPromptDialog(session, 10);
			}
			else if(sender == menu.CascadeMenu || sender == toolbar.RedoButton || sender == toolbar.ZoomOutItem)
			{
				ShowPromptDialog(session, 11);
			}
			else if(sender == menu.TileMenu || sender == toolbar.RedoButton || sender == toolbar.ResetZoomItem)
			{
				ShowPromptDialog(session, 12);
			}
			else if(sender == menu.CloseAllMenu || sender == toolbar.FindButton)
			{
				ShowAboutDialog(session);
			}
		}

		/// <summary>
		/// Start transition; only state changes that actually happen reach ApplyState.
		/// </summary>
		public static void RefreshState(ProjectHost2 context)
		{
			// Transitions are 1→2, -1→0, 3→4 and 6→0. For example, state 3 becomes 4 and then
			// ApplyState runs.
			ProjectContext projectContext = ((HostBase)context).GetProjectContext();
			if(projectContext == null)
			{
				return;
			}
			if(projectContext.currentState == 1)
			{
				projectContext.currentState = 2;
			}
			else if(projectContext.currentState == -1)
			{
				projectContext.currentState = 0;
			}
			else if(projectContext.currentState == 3)
			{
				projectContext.currentState = 4;
			}
			else if(projectContext.currentState == 6)
			{
				projectContext.currentState = 0;
			}
			else
			{
				// Any other value, such as 0, 2, 5, 7 or 8, leaves the context untouched and skips
				// ApplyState.
				return;
			}
			((IDesignerContext)context).ApplyState(((HostBase)context).GetProjectContext(), ((HostBase)context).GetHostBinding(), ((HostBase)context).GetContentBinding());
		}

		public static void SetStateReady(ProjectHost2 context)
		{
			// The state is written before ApplyState, so the host sees the new value in the
			// context it is handed.
			if(((HostBase)context).GetProjectContext() != null)
			{
				((HostBase)context).GetProjectContext().currentState = 1;
				((IDesignerContext)context).ApplyState(((HostBase)context).GetProjectContext(), ((HostBase)context).GetHostBinding(), ((HostBase)context).GetContentBinding());
			}
		}

		/// <summary>
		/// Writes 3, which a later RefreshState turns into 4.
		/// </summary>
		public static void SetStatePaused(ProjectHost2 context)
		{
			if(((HostBase)context).GetProjectContext() != null)
			{
				((HostBase)context).GetProjectContext().currentState = 3;
				((IDesignerContext)context).ApplyState(((HostBase)context).GetProjectContext(), ((HostBase)context).GetHostBinding(), ((HostBase)context).GetContentBinding());
			}
		}

		public static void SetStateRunning(ProjectHost2 context)
		{
			if(((HostBase)context).GetProjectContext() != null)
			{
				((HostBase)context).GetProjectContext().currentState = 4;
				((IDesignerContext)context).ApplyState(((HostBase)context).GetProjectContext(), ((HostBase)context).GetHostBinding(), ((HostBase)context).GetContentBinding());
			}
		}

		public static void SetStateCompleted(ProjectHost2 context)
		{
			if(((HostBase)context).GetProjectContext() != null)
			{
				((HostBase)context).GetProjectContext().currentState = 5;
				((IDesignerContext)context).ApplyState(((HostBase)context).GetProjectContext(), ((HostBase)context).GetHostBinding(), ((HostBase)context).GetContentBinding());
			}
		}

		public static void SetStateStopped(ProjectHost2 context)
		{
			if(((HostBase)context).GetProjectContext() != null)
			{
				((HostBase)context).GetProjectContext().currentState = 7;
				((IDesignerContext)context).ApplyState(((HostBase)context).GetProjectContext(), ((HostBase)context).GetHostBinding(), ((HostBase)context).GetContentBinding());
			}
		}

		public static void SetStateCancelled(ProjectHost2 context)
		{
			if(((HostBase)context).GetProjectContext() != null)
			{
				((HostBase)context).GetProjectContext().currentState = 8;
				((IDesignerContext)context).ApplyState(((HostBase)context).GetProjectContext(), ((HostBase)context).GetHostBinding(), ((HostBase)context).GetContentBinding());
			}
		}

		/// <summary>
		/// Mode 10 loads jobs, 11 lays out the completed tab and 12 lays out the failed tab. Any
		/// other mode shows the form without preparation.
		/// </summary>
		public static void ShowSettingsDialog(ProjectHost2 context, short mode)
		{
			JobMonitorForm f = new JobMonitorForm((IWindowHost)context, JobMonitorForm.DownloadMode, ((HostBase)context).GetProjectContext());
			if(mode == 10)
			{
				f.LoadJobs();
			}
			else if(mode == 11)
			{
				f.LayoutCompletedTab();
			}
			else if(mode == 12)
			{
				f.LayoutFailedTab();
			}
			// Shows the form modally with the host as owner, passing the two integer arguments
			// through unchanged.
			LinkStructureTree.ShowDialogResult<Form, IWin32Window>(f, context, 562, 531);
		}

		public static void ShowPromptDialog(ProjectHost2 context, short mode)
		{
			// Same mode handling as ShowSettingsDialog, but the form is built in ParsingMode and
			// shown with different integer arguments.
			JobMonitorForm f = new JobMonitorForm((IWindowHost)context, JobMonitorForm.ParsingMode, ((HostBase)context).GetProjectContext());
			if(mode == 10)
			{
				f.LoadJobs();
			}
			else if(mode == 11)
			{
				f.LayoutCompletedTab();
			}
			else if(mode == 12)
			{
				f.LayoutFailedTab();
			}
			LinkStructureTree.ShowDialogResult<Form, IWin32Window>(f, context, 13, 44);
		}

		public static void ShowAboutDialog(ProjectHost2 context)
		{
			// The settings form receives the project context as read at this moment, which may be
			// null.
			ProjectSettingsForm f = new ProjectSettingsForm(((HostBase)context).GetProjectContext(), context);
			LinkStructureTree.ShowDialogResult<Form, IWin32Window>(f, context, 933, 900);
		}

		internal static bool CompareTimeSpans(System.TimeSpan a, System.TimeSpan b, int c, int d)
		{
			// Returns true when the spans differ; c and d do not affect the result.
			return a != b;
		}

		internal static System.Reflection.MethodInfo[] GetTypeMethods<T0>(T0 a, char b, char c) where T0 : System.Type
		{
			// Type.GetMethods returns the public methods of the type, including inherited ones.
			return a.GetMethods();
		}

		internal static void SetGridLines<T0>(T0 a, bool b, int c, char d) where T0 : System.Windows.Forms.ListView
		{
			// Sets GridLines directly from b; c and d are not read.
			a.GridLines = b;
		}

		internal static string ResolveUrlPart<T0>(T0 a, char b, char c) where T0 : class
		{
			// Throws InvalidCastException when a is not a string. Otherwise it returns the
			// extension with its leading dot, or an empty string if there is none, so "page.html"
			// gives ".html".
			return System.IO.Path.GetExtension((string)(object)a);
		}

		internal static string[] GetTextLines<T0>(T0 a, char b, int c) where T0 : System.Windows.Forms.TextBoxBase
		{
			// Returns the text box's Lines array; b and c do not affect the result.
			return a.Lines;
		}
	}
}

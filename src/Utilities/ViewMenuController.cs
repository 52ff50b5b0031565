/*
 * Turns view-menu clicks into showing or hiding the toolbar, link tree and status bar, and into
 * tray minimizing, and records each choice in the host's viewOptions. HandleClick forwards to
 * OnViewMenuClick, which flips a clicked MenuItem's check mark, fetches the menu bar from the
 * host's project state, and calls the setter matching the sender with the new check state. Each
 * setter changes the control through the host and then stores the same value in viewOptions. The
 * static helpers at the end each wrap one library member and ignore their extra parameters.
 */
using System.Windows.Forms;
namespace Utilities
{
	/// <summary>
	/// Summary description for MainFormMenu.
	/// Contains all Event handlers
	/// for the different view menu items.
	/// </summary>
	public class ViewMenuController  : BaseForm
	{
		protected ProjectHost2 host;

		public ViewMenuController(ProjectHost2  form)
		{
			host  = form;
		}
		/// <summary>
		/// Event handler - handles the view menu items
		/// </summary>
		public override void HandleClick(object sender, System.EventArgs e)
		{
			OnViewMenuClick(sender, e);
		}

		public void OnViewMenuClick(object sender, System.EventArgs e)
		{
			// The cast through object compiles for any type that GetProjectState returns, but it
			// throws InvalidCastException at runtime unless the object is a MainMenuBar.
			var formController = (MainMenuBar)(object)host.GetProjectState();
			if(sender is MenuItem)
			{
				MenuItem item=( MenuItem)sender;
				// The toggle comes first so that the Checked values read below are the new state:
				// an unchecked toolbar item becomes true, and the toolbar is shown.
				item.Checked=!item.Checked;
			}

			if (sender == formController.ToolbarVisibleMenu)
			{
				SetToolbarVisible(formController.ToolbarVisibleMenu.Checked);
				return;
			}

			if (sender == formController.LinkTreeMenu)
			{
				SetLinkStructureTreeVisible(formController.LinkTreeMenu.Checked);
				return;
			}

			if (sender == formController.StatusBarMenu)
			{
				this.SetStatusBarVisible(formController.StatusBarMenu.Checked);
				return;
			}
			// The EnglishMenu item hides all three panels and the GermanMenu item shows them, and
			// their check marks are only flipped, not used.
			if (sender == formController.EnglishMenu)
			{
				this.HideAllPanels();
				return;
			}
			if (sender == formController.GermanMenu)
			{
				this.ShowAllPanels();
				return;
			}
			// A sender that matches none of these items still has its check mark flipped and
			// changes nothing else.
			if (sender == formController.MinimizeToTrayMenu)
			{
				SetMinimizedToTray(formController.MinimizeToTrayMenu.Checked);
			}
		}

		public void C()
		{
			HideAllPanels();
		}

		public void y()
		{
			ShowAllPanels();
		}

		/// <summary>
		/// Hides toolbar, link tree and status bar
		/// </summary>
		public void HideAllPanels()
		{
			var formController = (MainMenuBar)(object)host.GetProjectState();
			// The check marks are assigned outright rather than toggled, so the menu matches the
			// panels whatever state it was in before.
			formController.ToolbarVisibleMenu.Checked=false;
			formController.LinkTreeMenu.Checked=false;
			formController.StatusBarMenu.Checked=false;
			SetToolbarVisible(false);
			SetLinkStructureTreeVisible(false);
			this.SetStatusBarVisible(false);
		}
		/// <summary>
		/// Shows toolbar, link tree and status bar
		/// </summary>
		public void ShowAllPanels()
		{
			var formController = (MainMenuBar)(object)host.GetProjectState();
			formController.ToolbarVisibleMenu.Checked=true;
			formController.LinkTreeMenu.Checked=true;
			formController.StatusBarMenu.Checked=true;
			SetToolbarVisible(true);
			SetLinkStructureTreeVisible(true);
			this.SetStatusBarVisible(true);
		}
		/// <summary>
		/// Shows/Hides Toolbar
		/// </summary>
		/// <param name="f">show/Hide</param>
		public void SetToolbarVisible(bool f)
		{
            // The task queue control's visibility serves as the toolbar's visibility.
            host.GetTaskQueue().Visible=f;
			host.GetApplicationContext().viewOptions.toolbarVisible=f;
		}
		/// <summary>
		/// Show/hides link tree panel
		/// </summary>
		/// <param name="f">show/Hide</param>
		public void SetLinkStructureTreeVisible(bool f)
		{
			host.SetTreeVisible(f);
			host.GetApplicationContext().viewOptions.linkStructureTreeVisible = f;
		}
		/// <summary>
		/// Shows / hides status bar
		/// </summary>
		public void SetStatusBarVisible(bool state)
		{
              host.GetStatusStrip().Visible = state;
			host.GetApplicationContext().viewOptions.statusBarVisible = state;
		}
		/// <summary>
		/// Shows/hides the main app from the user
		/// Hides to system tray
		/// </summary>
		public void SetMinimizedToTray(bool state)
		{
		    host.ApplyTrayState(state, true);
			host.GetApplicationContext().viewOptions.minimizedToSystemTray=state;
		}

		internal static System.DateTime ReadDateTimeElement<T0>(T0 reader, int b, int d) where T0 : System.Xml.XmlReader
		{
			// The b and d parameters are ignored.
			return reader.ReadElementContentAsDateTime();
		}

		internal static string LookupValue<T0, T1>(T1 collection, T0 key, short d, int e) where T0 : class where T1 : System.Collections.Specialized.NameValueCollection
		{
			// A key that is not a string throws InvalidCastException, and a key that is not in the
			// collection yields null.
			object value = ((System.Collections.Specialized.NameValueCollection)collection)[(string)(object)key];
			return value as string;
		}

		internal static string GetSecurityDescriptorSddl<T0>(T0 descriptor, System.Security.AccessControl.AccessControlSections sections, char d, int e) where T0 : System.Security.AccessControl.GenericSecurityDescriptor
		{
			return descriptor.GetSddlForm(sections);
		}

		internal static System.Drawing.Size GetClientSize<T0>(T0 form, int b, char d) where T0 : System.Windows.Forms.Form
		{
			return ((System.Windows.Forms.Form)form).ClientSize;
		}

		internal static void SetTabPadding<T0>(T0 tabControl, System.Drawing.Point padding, char d, char e) where T0 : System.Windows.Forms.TabControl
		{
			((System.Windows.Forms.TabControl)tabControl).Padding = padding;
		}

		internal sealed class ViewHolder
		{
			internal EO Target;
			internal ViewHolder()
			{
			}
		}
	}
}

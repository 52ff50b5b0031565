using System.Drawing;
using System.Windows.Forms;
using Velrinia.WebSpider;
using ApplicationContext = Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext;

namespace Utilities
{
	/// <summary>
	/// The main window as the menus, toolbar, views and dialogs see it.
	/// </summary>
	public interface ProjectHost2 : HostBase, IWin32Window
	{
		string GetProjectName();
		string GetVersion();
		string GetDisplayName();
		string GetTitleText();
		string GetDescription();
		string GetWindowTitle();
		string GetSystemInfo();
		bool IsProjectRunning();
		bool IsRegistryReady();
		Icon LoadIcon();
		bool InitializeProject(ProjectContext project, ParsingCoordinator parser, ProjectHost2 host);
		bool ConfirmClose();
		bool ConfirmExit(JobMonitorForm form);
		bool CanClose(JobMonitorForm form);
		bool ConfirmReset(JobMonitorForm form);
		string ReadInstallPath();
		string GetHomeUrl();
		bool HasProject();
		MainMenuBar GetProjectState();
		ToolbarForm GetTaskQueue();
		ImageList GetIconList();
		TreeView GetJobTree();
		void SetTreeVisible(bool visible);
		StatusStrip GetStatusStrip();
		string GetStatusText();
		void SetStatusText(string message);
		SpiderBrowser GetOutput();
		void AppendOutput(string url);
		void SelectDefaultTab();
		void SelectTab();
		SpiderBrowser CreateTab(string title, string url);
		void SetTabTitle(object page, string title);
		void ApplyProxySettings(ApplicationContext appContext);
		void SetApplicationContext(ApplicationContext appContext);
		void ReleaseBindings();
		void SetDirty(bool dirty);
		ArgumentParser GetPageState();
		void SetCurrentPage(ArgumentParser page);
		void SetMenuEnabled(bool enabled);
		void UpdateTitle(string path);
		void RestoreWindow();
		void ApplyTrayState(bool toTray, bool option);
		int GetUrlHash(JobType job);
	}
}

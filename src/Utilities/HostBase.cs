using System;
using System.ComponentModel;
using System.Net;
using Velrinia.WebSpider;
using ApplicationContext = Velrinia.Application.WebSpiderFamily.UserInterface.Model.ApplicationContext;

namespace Utilities
{
	/// <summary>
	/// What the crawl and download engine needs from the window that runs a project.
	/// </summary>
	public interface HostBase : ISynchronizeInvoke
	{
		object Invoke(Delegate method);
		ProjectContext GetProjectContext();
		ParsingCoordinator GetHostBinding();
		DownloadManager GetContentBinding();
		ApplicationContext GetApplicationContext();
		ReflectionHelpers.ContentLoader GetStatistics();
		ReflectionHelpers.ConfigModel GetConfiguration();
		ReflectionHelpers.JobCallback GetNavigator();
		ReflectionHelpers.ImageCatalog GetLogger();
		ThreadEventWrapper GetCompletionHandler();
		bool h(string url, CookieContainer cookies);
		void SubmitJob(JobType job);
		void HandleJob(JobType job, bool includeChildren);
		void RequeueJob(JobType job);
	}
}

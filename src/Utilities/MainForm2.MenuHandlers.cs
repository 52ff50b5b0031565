/*
 * Handles menu, mouse and tab events for the main window's job tree and tab strip. UpdateMenuState
 * turns context-menu entries on or off by index. It decides from the tree's node count, the
 * selected node and the job stored in that node's Tag. The action handlers reread the selected
 * node and pass its job to HandleJob, SubmitJob, a JobEditForm dialog, RequeueJob or a retry
 * queue. TrackMouseDown, OpenNodeTag and ValidateNodeSelection share Components.IsAutoDial and
 * Components.LastCheckTicks: a quick second mouse-down or an open request sets the flag, the next
 * selection change is cancelled, and both values are then cleared. CreateTab and SetTabTitle build
 * and label browser tabs, and ShowTabContextMenu records which tab was right-clicked.
 */
namespace Utilities
{
	internal sealed partial class MainForm2 : System.Windows.Forms.Form, IWindowHost, IPageHost, System.ComponentModel.ISynchronizeInvoke, IDesignerContext, System.Windows.Forms.IWin32Window, IAppHost
	{
		private void UpdateMenuState(object sender, System.EventArgs e)
		{
			// Entries of the tree's context menu are addressed by fixed position. Indices 1, 3, 6,
			// 10 and 13 are never changed by this method.
			System.Windows.Forms.Menu.MenuItemCollection items = (System.Windows.Forms.Menu.MenuItemCollection)FileHelpers.PatternMatcher.GetMenuItems<System.Windows.Forms.Menu>(PreferencePage.GetContextMenu<System.Windows.Forms.Control>(NavigationTree, 460, 478), 94, 57);
			// With no nodes in the tree, every entry this method manages is disabled, including 11
			// and 12.
			if (SessionSettings.CountNodes<System.Windows.Forms.TreeNodeCollection>(ItemCollection.GetTreeNodes<System.Windows.Forms.TreeView>(NavigationTree, '\u01EB', '\u01C1'), 22, '\u0018') <= 0)
			{
				items[0].Enabled = false;
				items[2].Enabled = false;
				items[4].Enabled = false;
				items[5].Enabled = false;
				items[7].Enabled = false;
				items[8].Enabled = false;
				items[9].Enabled = false;
				items[11].Enabled = false;
				items[12].Enabled = false;
				items[14].Enabled = false;
				return;
			}
			// Entries 11 and 12 depend only on the tree having nodes, so they stay enabled even
			// when nothing is selected.
			WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[11], true, 827, 785);
			WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[12], true, 268, 294);
			// With no selection, every managed entry except 11 and 12 is disabled.
			if (ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u0124', 292) == null)
			{
				items[0].Enabled = false;
				items[2].Enabled = false;
				items[4].Enabled = false;
				items[5].Enabled = false;
				items[7].Enabled = false;
				items[8].Enabled = false;
				items[9].Enabled = false;
				items[14].Enabled = false;
				return;
			}
			// The node's Tag is cast to JobType, so a node whose Tag holds any other type throws
			// InvalidCastException here.
			Velrinia.WebSpider.JobType job = (Velrinia.WebSpider.JobType)NodeWrapper.GetTag<System.Windows.Forms.TreeNode>(ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u02A1', 673), 569, 512);
			// True only when the project is in known-address download mode and the selected node
			// has no parent. For example, with that mode on and a root node selected, entries 0,
			// 2, 7, 8 and 14 are disabled. With the mode off, they stay enabled even for a root
			// node.
			bool isTopLevel = projectContext.IsDownloadFilesAtKnownAddresses() && TextCodec.GetParentNode<System.Windows.Forms.TreeNode>(ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u0224', 548), 258, '\u014E') == null;
			WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[0], !isTopLevel, 240, 218);
			WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[2], !isTopLevel, 924, 950);
			// Entry 4 follows CanRun. Entry 5 also needs the job's tree node to have at least one
			// child.
			if (job.CanRun())
			{
				WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[4], true, 23, 61);
				if (SessionSettings.CountNodes<System.Windows.Forms.TreeNodeCollection>(PenFactory.GetChildNodes<System.Windows.Forms.TreeNode>(job.treeNode, 443, 461), 275, '\u011D') > 0)
				{
					WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[5], true, 459, 481);
				}
				else
				{
					WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[5], false, 363, 321);
				}
			}
			else
			{
				WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[4], false, 51, 25);
				WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[5], false, 279, 317);
			}
			WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[7], !isTopLevel, 791, 829);
			WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[8], !isTopLevel, 803, 777);
			// Entry 9 mirrors the job's queue status check.
			if (job.CheckQueueStatus())
			{
				WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[9], true, 522, 544);
			}
			else
			{
				WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[9], false, 471, 509);
			}
			WarehouseHelpers.SetMenuItemEnabled<System.Windows.Forms.MenuItem>(items[14], !isTopLevel, 965, 1007);
		}

		/// <summary>
		/// Passes the selected job with false. The resume handler differs only by passing true.
		/// Neither checks for an empty selection first.
		/// </summary>
		private void ProcessSelectedJob(object sender, System.EventArgs e)
		{
			HandleJob((Velrinia.WebSpider.JobType)NodeWrapper.GetTag<System.Windows.Forms.TreeNode>(ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u0341', 769), 981, 1004), false);
		}

		private void ResumeSelectedJob(object sender, System.EventArgs e)
		{
			HandleJob((Velrinia.WebSpider.JobType)NodeWrapper.GetTag<System.Windows.Forms.TreeNode>(ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u0222', 546), 629, 588), true);
		}

		private void RetrySelectedJob(object sender, System.EventArgs e)
		{
			if (ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u0327', 807) == null)
			{
				return;
			}
			Velrinia.WebSpider.JobType job = (Velrinia.WebSpider.JobType)NodeWrapper.GetTag<System.Windows.Forms.TreeNode>(ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u02A3', 675), 679, 670);
			// A Job2 is requeued directly. A null job fails this test and falls through to the
			// null check below.
			if (job is Velrinia.WebSpider.Job2)
			{
				RequeueJob(job);
				return;
			}
			if (job == null || job.queue == null)
			{
				return;
			}
			// A queue whose jobType is 0 retries into the pending parsing queue. Any other value
			// retries into the pending download queue.
			Velrinia.WebSpider.JobQueue queue = (job.queue.jobType == 0) ? projectContext.pendingParsingJobQueue : projectContext.pendingDownloadJobQueue;
			Velrinia.WebSpider.RetryJob.TryEnqueue(job, null, queue, projectContext);
		}

		private void CopyNodeText(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode node = ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u0101', 257);
			if (node == null)
			{
				return;
			}
			// Passing true to SetDataObject keeps the text on the clipboard after the application
			// exits.
			System.Windows.Forms.Clipboard.SetDataObject((object)ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u027B', 635).Text, true);
		}

		private void OpenSelectedJob(object sender, System.EventArgs e)
		{
			if (ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '}', 125) == null)
			{
				return;
			}
			// The Tag is cast and submitted directly, without the top-level check used by
			// OpenNodeTag.
			SubmitJob((Velrinia.WebSpider.JobType)ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u02BF', 703).Tag);
		}

		private void EditJob(object sender, System.EventArgs e)
		{
			if (ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u0351', 849) == null || projectContext == null)
			{
				return;
			}
			Velrinia.WebSpider.JobType job = (Velrinia.WebSpider.JobType)NodeWrapper.GetTag<System.Windows.Forms.TreeNode>(ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u0016', 22), 944, 905);
			// EditMode edits the selected job. AddJob uses NewMode and passes the selected job to
			// the dialog instead. The dialog is modal and is disposed once it closes.
			System.Windows.Forms.Form form = new JobEditForm(JobEditForm.EditMode, job, this);
			((JobEditForm)form).ShowDialog((System.Windows.Forms.IWin32Window)this);
			((JobEditForm)form).Dispose();
		}

		private void AddJob(object sender, System.EventArgs e)
		{
			if (ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u03BE', 958) == null || projectContext == null)
			{
				return;
			}
			object form = new JobEditForm(JobEditForm.NewMode, (Velrinia.WebSpider.JobType)NodeWrapper.GetTag<System.Windows.Forms.TreeNode>(ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u01F3', 499), 951, 910), this);
			((JobEditForm)form).ShowDialog((System.Windows.Forms.IWin32Window)this);
			((JobEditForm)form).Dispose();
		}

		private void ExpandAllNodes(object sender, System.EventArgs e)
		{
			ProxyEntity.ExpandAll<System.Windows.Forms.TreeView>(NavigationTree, 291, 268);
		}

		private void CollapseAllNodes(object sender, System.EventArgs e)
		{
			ConstraintBuilder.CollapseTree<System.Windows.Forms.TreeView>(NavigationTree, 573, 546);
		}

		private void DeleteJob(object sender, System.EventArgs e)
		{
			if (ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u02CB', 715) == null)
			{
				return;
			}
			// The job is removed only if the user answers Yes. Menus are then re-enabled through
			// SetMenuEnabled.
			if (MessageDialog.ShowMessage(this, null, ControlFinder.GetText<System.Windows.Forms.Control>(this, 23, 56), JobMonitorForm.deleteConfirmText, null, StringDecoder.DecodeString(1133277499, 5L, 8, 6L)) != System.Windows.Forms.DialogResult.Yes)
			{
				return;
			}
			FilterRules.Invoke((Velrinia.WebSpider.JobType)ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(NavigationTree, '\u03AE', 942).Tag);
			SetMenuEnabled(true);
		}

		private void TrackMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Selects the node under the pointer, so a right click acts on that node rather than
			// on the previous selection.
			PreferencesPanel.SelectTreeNode<System.Windows.Forms.TreeNode, System.Windows.Forms.TreeView>((System.Windows.Forms.TreeView)sender, LinkStructureTree.FindNodeAt<System.Windows.Forms.TreeView>((System.Windows.Forms.TreeView)sender, Bootstrap.GetX<System.Windows.Forms.MouseEventArgs>(e, 475, '\u01AF'), Equality.MemberKeys.GetY<System.Windows.Forms.MouseEventArgs>(e, 617, '\u020E'), 538, '\u0278'), 242, '\u00F2');
			System.DateTime now = CrawlController.GetTimestamp(475, '\u0193');
			// DateTime ticks are 100 ns, so the double-click interval is scaled by 10000 ticks per
			// millisecond. For example, with a 500 ms interval the limit is 5,000,000 ticks. Two
			// presses 0.3 s apart (3,000,000 ticks) set the flag.
			Components.IsAutoDial = DateInputControl.GetTicks(ref now, '\u0109', 311) - Components.LastCheckTicks <= ControlHelpers6.GetDoubleClickTime('\u03CE', '\u03B2') * 10000L;
			// Stores this press time for the next comparison.
			Components.LastCheckTicks = System.DateTime.Now.Ticks;
		}

		private void OpenNodeTag(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode node = ControlHelpers2.AsyncStreamState.GetSelectedNode<System.Windows.Forms.TreeView>(GetJobTree(), '*', 42);
			if (!(node is System.Windows.Forms.TreeNode))
			{
				return;
			}
			// The flag is set before the top-level check, so the next selection change is
			// cancelled even when nothing is submitted.
			Components.IsAutoDial = true;
			// In known-address mode, root nodes are not submitted.
			if (projectContext.IsDownloadFilesAtKnownAddresses() && TextCodec.GetParentNode<System.Windows.Forms.TreeNode>(node, 777, '\u0345') == null)
			{
				return;
			}
			SubmitJob((Velrinia.WebSpider.JobType)node.Tag);
		}

		/// <summary>
		/// Builds a tab that copies NavigationTab's border style and uses image index 2. The tab
		/// hosts a SpiderBrowser that takes the current pin state. The tab is added and selected,
		/// and the browser is returned so the caller can drive it.
		/// </summary>
		public SpiderBrowser CreateTab(string title, string url)
		{
			System.Windows.Forms.TabPage tabPage = new System.Windows.Forms.TabPage(title);
			TextCodec.SetBorderStyle<System.Windows.Forms.Panel>(tabPage, PageResults.ResultEnumerator.GetBorderStyle<System.Windows.Forms.Panel>(NavigationTab, 400, 488), 28, 0);
			UiHelpers.SetTabImage<System.Windows.Forms.TabPage>(tabPage, 2, 731, '\u028B');
			SpiderBrowser browser = new SpiderBrowser((IWindowHost)this, url, (object)tabPage);
			browser.SetPinned(Components.Handler.IsPinned());
			ControlCollections.GetControls<System.Windows.Forms.Control>(tabPage, 879, 825).Add((System.Windows.Forms.Control)browser);
			MainTabs.TabPages.Add(tabPage);
			MainTabs.SelectedTab = tabPage;
			return browser;
		}

		/// <summary>
		/// Titles longer than 36 characters are cut to their first 36 characters plus a suffix
		/// string. For example, a 50-character title becomes 36 characters plus that suffix.
		/// Shorter titles are used unchanged.
		/// </summary>
		public void SetTabTitle(object page, string title)
		{
			((System.Windows.Forms.TabPage)page).Text = JobClient.ParseLength<string>(title, 602, '\u0260') > 36 ? (ParsingCoordinator.ExtractSubstring<string>(title, 0, 36, 342, 294) + ExecAction.DecryptString(0, null, 531696162, 2)) : title;
		}

		private void ShowTabContextMenu(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Cleared on every mouse event, so a left click or a right click outside every tab
			// leaves it null.
			Components.SettingsTab = null;
			if (ControlHelpers8.GetMouseButton<System.Windows.Forms.MouseEventArgs>(e, '.', 32) != System.Windows.Forms.MouseButtons.Right)
			{
				return;
			}
			System.Drawing.Point point = new System.Drawing.Point(Bootstrap.GetX<System.Windows.Forms.MouseEventArgs>(e, 893, '\u0309'), Equality.MemberKeys.GetY<System.Windows.Forms.MouseEventArgs>(e, 22, 'q'));
			// Every tab's bounds are tested against the click point. The page at the matching
			// index is recorded.
			for (int i = 0; i < MainTabs.TabCount; i++)
			{
				System.Drawing.Rectangle rectangle = RsaSignedRecord.GetTabBounds<System.Windows.Forms.TabControl>(MainTabs, i, 876, '\u031E');
				if (ControlUtils.RectangleContains(ref rectangle, point, 273, 264))
				{
					Components.SettingsTab = StringDecoder.GetTabPages<System.Windows.Forms.TabControl>(MainTabs, '\u0234', 621)[i] as System.Windows.Forms.TabPage;
				}
			}
		}

		private void ValidateNodeSelection(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// Cancels this selection change when the flag is set. The flag and tick count are then
			// reset, so only one change is blocked. Resetting the ticks to 0 also makes the next
			// press count as a slow one.
			if (Components.IsAutoDial)
			{
				ExecAction.SetCancel<System.ComponentModel.CancelEventArgs>(e, true, 201, 129);
			}
			Components.IsAutoDial = false;
			Components.LastCheckTicks = 0L;
		}

		private void InitializeView()
		{
			// Activates and focuses the form and closes the splash screen through the control's
			// invoke. The session is then reset.
			ComponentCollection.ComponentEnumerator.ActivateForm<System.Windows.Forms.Form>(this, '\u0111', 360);
			ReaderState.FocusControl<System.Windows.Forms.Control>(this, 883, 848);
			ControlHelpers8.InvokeOnControl<System.Windows.Forms.Control, System.Delegate>(this, new ThreadEventWrapper(SplashScreen.CloseSplash), '\u01FD', 504);
			ResetSession();
			CanClose(this);
		}

		/// <summary>
		/// Returns true without examining the form.
		/// </summary>
		internal static bool CanClose(System.Windows.Forms.Form form)
		{
			return true;
		}

		private void OnLoadComplete(object sender, System.EventArgs e)
		{
			ShutdownHelper.Run();
		}

		/// <summary>
		/// Sets Cancel for every event it handles, so any cancelable operation it is attached to is
		/// stopped.
		/// </summary>
		private static void ConfirmClose(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ExecAction.SetCancel<System.ComponentModel.CancelEventArgs>(e, true, 55, 127);
		}
	}
}

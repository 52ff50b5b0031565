/*
 * Builds the context menus for the tab strip and the navigation tree, enables tab menu items as
 * the menu opens, and removes crawl jobs from their queues, tree nodes and link sets. ProcessJob
 * is the entry point for dropping a job. With two or more jobs it walks every queue under the
 * adapter's SyncRoot and detaches each queued job whose normalized url is in the given job's link
 * set; otherwise it clears all queues. VisitNodes walks a tree branch depth first and calls
 * RelocateJob on each job it finds.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Utilities
{
	#region MainForm2

	#region MainForm2 : Form, IWindowHost, IPageHost, ISynchronizeInvoke, IDesignerContext, IWin32Window, IAppHost

	sealed partial class MainForm2 : Form, IWindowHost, IPageHost, ISynchronizeInvoke, IDesignerContext, IWin32Window, IAppHost
    {
		void ProcessJob(Velrinia.WebSpider.JobType j, bool k)
		{
			if (projectContext.mainJobAdapter.GetJobCount() >= 2)
			{
				var l = projectContext.mainJobAdapter.GetLinkSetForJob(j);
				var s = projectContext.GetAllQueues();
				// If GetAllQueues does not return a JobQueue array, w is null here.
				var w = s as Velrinia.WebSpider.JobQueue[];

				var ar = new List<Velrinia.WebSpider.JobType>();
				for (var @as = 0; @as < w.Length; @as++)
				{
					// The list is reused per queue, so it is emptied before each queue is walked.
					ar.Clear();
					var queue = w[@as];
					// Reset rewinds the queue so MoveNext starts from its first job.
					queue.Reset();

					lock (projectContext.mainJobAdapter.SyncRoot)
					{
						while (queue.MoveNext())
						{
							System.ICloneable @as1 = queue.CurrentJob;
							var bb = CrawlController.NormalizeUrl(((Velrinia.WebSpider.JobType)@as1).url);
							// The url is normalized before the lookup so it can match the form
							// held in the link set.
							if (Velrinia.WebSpider.MainJobAdapter.SetContains((HashSet<string>)l, ref bb))
								ar.Add(@as1 as Velrinia.WebSpider.JobType);
						}
					}

					// Matches are detached only after the walk and the lock end, so the queue is
					// not changed while it is being walked.
					foreach (var bb in ar)
						DetachJob(bb);
				}
			}
			else
			{
				// With fewer than two jobs, every queue is emptied.
				if (j.treeNode != null)
					j.treeNode.Remove();

				projectContext.ClearAllQueues();
			}

			// When k is true, the job's own url entry is also removed from the adapter.
			if (k)
				projectContext.mainJobAdapter.RemoveJobByUrl(j.url);
		}
		/// <summary>
		/// A queued job leaves through its queue; a job with no queue loses its tree node and is
		/// reset instead.
		/// </summary>
		void DetachJob(Velrinia.WebSpider.JobType j)
		{
			if (j.queue != null)
				j.queue.Remove(j);
			else
			{
				if (j.treeNode != null)
					j.treeNode.Remove();

				j.Reset();
			}
		}

		void RelocateJob(Velrinia.WebSpider.JobType j, Velrinia.WebSpider.JobType k)
		{
			DetachJob(j);

			// The url is copied to a local because RemoveLinkFromJob takes it by ref.
			var l = j.url;
			projectContext.mainJobAdapter.RemoveLinkFromJob(ref l, k);
		}
		void VisitNodes(TreeNode j, Velrinia.WebSpider.JobType k)
		{
			// A node without a job tag is left in place here; the caller's loop removes it.
			if (j == null)
				return;
			else if (j.Tag == null)
				return;

			var l = j.Tag as Velrinia.WebSpider.JobType;
			j.Remove();

			RelocateJob(l, k);

			// Each turn removes Nodes[0], either in the recursive call or here when the child has
			// no job, so the count drops every turn and the loop ends.
			while (j.Nodes.Count > 0)
			{
				var s = j.Nodes[0];
				VisitNodes(s, k);
				if (j.Nodes.Count > 0 && j.Nodes[0] == s)
					s.Remove();
			}
		}

		void BuildTabMenu()
		{
			var j = new MenuItem(ExecAction.DecryptString(1, null, 531694428, 3), ShowAbout);
			var k = new MenuItem(ControlHelpers2.ResourceDecoder.DecodeString(8, 1336372698, 7L), CloseTab);
			var l = new MenuItem(StringDecoder3.DecodeString(5, 1820856605, null), CloseAllTabs);

			// MenuItems indexes follow this array order, and OnTabMenuPopup reads CloseTab at
			// index 2 and CloseAllTabs at index 3.
			MainTabs.ContextMenu = new ContextMenu(new MenuItem[] {
				j,
				new MenuItem(HashProvider.MenuLabelLookup(7, 21, 425940121, null)),
				k,
				l
			});
			MainTabs.ContextMenu.Popup += OnTabMenuPopup;
		}

		void OnTabMenuPopup(object j, EventArgs k)
		{
			// Closing is disabled when the settings tab is the navigation tab or the main tab.
			if (NavigationTab == Components.SettingsTab)
				MainTabs.ContextMenu.MenuItems[2].Enabled = false;
			else if (Components.SettingsTab == Components.MainTab)
				MainTabs.ContextMenu.MenuItems[2].Enabled = false;
			else
				MainTabs.ContextMenu.MenuItems[2].Enabled = true;

			// Close-all is enabled only when pages exist at or past ViewIndex; for example, with
			// ViewIndex 2 and three pages it is enabled.
			if (MainTabs.TabPages.Count > ViewIndex)
				MainTabs.ContextMenu.MenuItems[3].Enabled = true;
			else
				MainTabs.ContextMenu.MenuItems[3].Enabled = false;
		}
		void ShowAbout(object j, EventArgs k)
		{
			CreateTab(HashProvider.MenuLabelLookup(0, 3, 425940203, null), StringCodec.ResolveString(6, '(', 1527787339));
        }

		void CloseTab(object j, EventArgs k)
		{
			if (Components.SettingsTab != null)
			{
				MainTabs.SuspendLayout();
				// The removed page's layout is never resumed, since the page is disposed straight
				// after.
				Components.SettingsTab.SuspendLayout();
				MainTabs.TabPages.Remove(Components.SettingsTab);
				Components.SettingsTab.Dispose();
				MainTabs.ResumeLayout();
			}
		}

		void CloseAllTabs(object j, EventArgs k)
		{
			MainTabs.SuspendLayout();
			var l = new List<TabPage>();
			// Pages from ViewIndex onward are copied first, because removing pages while indexing
			// TabPages would shift the later ones.
			for (var s = ViewIndex; s < MainTabs.TabPages.Count; s++)
				l.Add(MainTabs.TabPages[s]);

			for (var w = 0; w < l.Count; w++)
			{
				var ar = l[w] as TabPage;
				// The settings tab survives the close-all and is selected afterwards.
				if (ar == Components.SettingsTab)
					continue;

				ar.SuspendLayout();
                MainTabs.TabPages.Remove(ar);
				ar.Dispose();
			}

			if (Components.SettingsTab != null)
				MainTabs.SelectedTab = Components.SettingsTab;
			else
				SelectDefaultTab();
			MainTabs.ResumeLayout();
		}

		void BuildTreeMenu()
		{
			var j = new MenuItem(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(8, 1361768456, 9, 3), OpenSelectedJob);
			var k = new MenuItem(ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 13, 1L, 296618254), CopyNodeText);
			var l = new MenuItem(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(10, 1361769650, 14, 5), ProcessSelectedJob);
			var s = new MenuItem(IntKeyResolver.MenuHeaderSource(387215735, 25, 7), ResumeSelectedJob);
			var w = new MenuItem(CharMap.TypeNameLookup.h(1, typeof(TextResources), null, 2095205948), EditJob);
			var ar = new MenuItem(ExecAction.DecryptString(4, null, 531694402, 7), AddJob);
			var @as = new MenuItem(ControlHelpers2.ResourceDecoder.DecodeString(5, 1336372771, 13L), ExpandAllNodes);
			var au = new MenuItem(StringDecoder3.DecodeString(0, 1820856683, null), CollapseAllNodes);
			var bb = new MenuItem(StringDecoder.DecodeString(1133277489, 2L, 2, 8L), DeleteJob);
			var bc = new MenuItem(HashProvider.MenuLabelLookup(8, 12, 425940212, null), RetrySelectedJob);

			// The array order sets each item's MenuItems index, so inserting or moving items
			// shifts every later index.
			NavigationTree.ContextMenu = new ContextMenu(new MenuItem[] {
				j,
				new MenuItem (HashProvider.MenuLabelLookup (3, 27, 425940125, null)),
				k,
				new MenuItem (HashProvider.MenuLabelLookup (7, 19, 425940121, null)),
				l,
				s,
				new MenuItem (HashProvider.MenuLabelLookup (3, 14, 425940125, null)),
				w,
				bb,
				bc,
				new MenuItem (HashProvider.MenuLabelLookup (8, 9, 425940118, null)),
				@as,
				au,
				new MenuItem (HashProvider.MenuLabelLookup (5, 22, 425940123, null)),
				ar
			});
			NavigationTree.ContextMenu.Popup += UpdateMenuState;
		}
    }
    #endregion

    #endregion
}

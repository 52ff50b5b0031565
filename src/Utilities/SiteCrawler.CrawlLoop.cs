using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using Velrinia.WebSpider;

namespace Utilities
{
	public partial class SiteCrawler : ControlHelpers3, ICrawlSink
	{
		private bool ProcessNextJob(ref bool suspended)
		{
			try
			{
				// Only the first job at level 0 is handed to InvokeHandler, and only while fewer
				// than 5 pages are found; suspended is set first so this happens at most once per
				// caller.
				if (!suspended && Job.level == 0 && FoundPages.Count < 5)
				{
					suspended = true;
					if (InvokeHandler(Job.url))
					{
						EnqueueAllPages();
						Job2 job = Job as Job2;
						if (job != null)
						{
							// Clearing lastModified after the URLs are dropped from the context
							// means the page is not treated as unchanged on the next fetch.
							job.lastModified = null;
						}
						return true;
					}
				}
			}
			catch { }

			// Also returned when the handler answers false or throws, so the page is not fetched again.
			return false;
		}

		protected void EnqueueAllPages()
		{
			foreach (ConfigEntry info in FoundPages)
			{
				// Both found and excluded URLs are normalized the same way so removal matches the
				// keys the context stores.
				Context.RemoveUrl(CrawlController.NormalizeUrl(info.Name));
			}

			foreach (ConfigEntry info in ExcludedRequests)
			{
				Context.RemoveUrl(CrawlController.NormalizeUrl(info.Name));
			}
		}

		protected void ResetState()
		{
			ResetState3();
			Cancelled2 = false;
			busy = false;
			Finished = false;
		}

		public void Abort()
		{
			Cancelled2 = true;
			Finished = true;
			ResetTimeouts();
			HttpWorker.AsyncRequest.DisposeWaitHandle(Connection);

			try
			{
				if (Request != null)
				{
					Request.Abort();
				}
			}
			catch
			{
			}

			if (ResponseStream != null)
			{
				try
				{
					ResponseStream.Close();
				}
				catch
				{
				}
			}
		}

		public void Stop()
		{
			// busy is set true only by Crawl's finally block or its cancel path, so this loop keeps
			// requesting cancellation until the worker's Run has actually exited.
			while (busy == false)
			{
				Cancelled2 = true;
				Thread.Sleep(150);
				try
				{
					// A worker blocked in a wait cannot see Cancelled2; setting the resume signal
					// wakes it, and the interrupt ends any other wait, such as a call into the window,
					// whose thread may be the one running this loop.
					if ((Worker.ThreadState & ThreadState.WaitSleepJoin) != 0)
					{
						try
						{
							Scheduler.resumeSignal.Set();
						}
						catch
						{
						}

						Worker.Interrupt();
					}
				}
				catch
				{
				}
			}

			CloseStreams();
		}

		private void WriteHtmlPage(StreamWriter wxw, string sFile, string page)
		{
			wxw.Write(ControlHelpers2.ResourceDecoder.DecodeString(1, 1336376015, 10L));
			wxw.Write(sFile);
			wxw.Write(HashProvider.MenuLabelLookup(6, 21, 425934857, null));
			if (page == null)
			{
				page = ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(1, 1361765573, 5, 5);
			}
			wxw.Write(Encoding.ASCII.GetString(HeaderBytes));
			wxw.Write(page);
			wxw.Write(Encoding.ASCII.GetString(FooterBytes));
		}

		public static string GetSaveDirectory(ProjectContext projectContext)
		{
			// A null context gives a null path, which makes the StreamWriter constructor throw
			// inside WriteIndexFile.
			if (projectContext == null)
			{
				return null;
			}
			return string.Concat(projectContext.preferences.savePreference.saveDirectory, ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(13, 1361769083, 1, 2));
		}

		private void WriteIndexFile()
		{
			StreamWriter writer = null;
			try
			{
				try
				{
					string[] indexarray = Context.mainJobAdapter.GetUrls();

					// false overwrites any existing index file. Errors are swallowed, but the
					// finally block still flushes and closes whatever was opened.
					writer = new StreamWriter(GetSaveDirectory(Context), false);

					// With one URL the page links straight to its local copy; otherwise it writes
					// a titled list with one entry per URL.
					if (indexarray.Length == 1)
					{
						WriteHtmlPage(writer, StringDecoder.DecodeString(1133273805, 3L, 0, 14L), PendingText);
						writer.Write(string.Concat(ExecAction.DecryptString(11, null, 531700944, 5), DownloadWorker.BuildLocalPath(indexarray[0], SaveOptions, true, DownloadWorker.PathSeparator, Mirroring), StringDecoder3.DecodeString(5, 1820852979, null)));
					}
					else
					{
						string title = StringDecoder3.DecodeString(6, 1820852944, null);
						WriteHtmlPage(writer, title, PendingText);
						writer.Write(string.Concat(StringDecoder.DecodeString(1133273790, 10L, 3, 2L), title, HashProvider.MenuLabelLookup(7, 10, 425934853, null)));

						foreach (string file1 in indexarray)
						{
							string file = DownloadWorker.BuildLocalPath(file1, SaveOptions, true, DownloadWorker.PathSeparator, Mirroring);

							writer.Write(string.Concat(new string[]
							{
								ConstraintBuilder.DecodeHelpers.DecodeEntry(0, 9, 15L, 296616374),
								file,
								StringCodec.ResolveString(8, 'É', 1527783708),
								file1,
								IntKeyResolver.MenuHeaderSource(387212882, 20, 7)
							}));
						}

						writer.Write(ConstraintBuilder.DecodeHelpers.DecodeEntryFromBytes(26, 1361765563, 15, 6));
					}
				}
				catch
				{
				}
			}
			finally
			{
				if (writer != null)
				{
					writer.Flush();
					writer.Close();
				}
			}
		}

		private void UpdateProgress()
		{
			Scheduler.SetStopRequested(true);
			Finished = true;
			Scheduler.StopJobs();
			Scheduler.UpdateParsingStatus();
			Dispatcher.GetContentBinding().Update();
			if (Context != null && Context.parsingStatus && Context.downloadStatus)
			{
				Dispatcher.Invoke(Dispatcher.GetCompletionHandler(), null);
			}
		}

		public void Run()
		{
			try
			{
				Crawl();
			}
			catch (ThreadInterruptedException)
			{
				// Under Mono an interrupt that Stop sent as the crawler left its wait can be raised
				// only at the end of Crawl's handlers, once its finally has run: the crawler ends.
			}
		}

		private void Crawl()
		{
			bool hasThread = false;
			try
			{
				try
				{
					// If parsing is already finished, only a stop is requested and no state is
					// reset.
					if (Context.parsingStatus)
					{
						Scheduler.SetStopRequested(true);
						return;
					}

					ResetState();
					ApplyTimeouts();
					hasThread = ParsingCoordinator.HasThread(this);

					// A cancelled run with no completed jobs still gets a start page written.
					if (hasThread && Cancelled && Context.completedParsingJobs.GetCount() == 0)
					{
						WriteIndexFile();
					}

					// First solve pages that are not completed
					bool resumed = false;
					while (!Cancelled2 && Context.suspendedParsingJobs.GetCount() > 0)
					{
						lock (this)
						{
							Job = Context.suspendedParsingJobs.Dequeue();
							resumed |= ProcessPage();
						}
					}

					if (!Cancelled2 && Context.pendingParsingJobQueue.GetCount() == 0)
					{
						JobType next = null;
						// As in the loop below, a main job is started only while no other crawler
						// is working on a page (after a pause they may still hold suspended ones).
						if (hasThread && Scheduler.CanStart(this))
						{
							next = Context.GetCurrentJob() as JobType;
						}

						if (next != null)
						{
							// A job that already has a queue is replaced by the context's next main
							// job.
							if (next.queue != null)
							{
								next = Context.GetNextJob() as JobType;
							}
							// With none left, no main job is started: the page this crawler last
							// processed is not taken up again, nor are the other crawlers reset.
							if (next != null)
							{
								ProcessJob(next);
								Scheduler.ActivateJobs();
								ProcessPage();
							}
							Scheduler.resumeSignal.Set();
						}
						// Only a crawler starting afresh waits here for the leader's first pages.
						// One that has finished pages a pause left goes on to the loop below, where
						// the last crawler to run out of pages ends the run or starts the next job.
						else if (!hasThread && !Cancelled2 && !resumed)
						{
							Scheduler.WaitForResume();
						}
					}

					while (!Cancelled2 && !Finished)
					{
						// Stops the run once the completed jobs' total size reaches
						// CrawlLimits.MaxFileBytes.
						if (Context.completedParsingJobs.ReadSize() >= CrawlLimits.MaxFileBytes)
						{
							UpdateProgress();
							break;
						}

						Job = Context.pendingParsingJobQueue.Dequeue();
						// A true result means the page was handled, so the next pending job is
						// taken without consulting the scheduler.
						if (ProcessPage())
						{
							continue;
						}

						if (!Scheduler.isRunning && Scheduler.CanStart(this) && !Scheduler.IsStopRequested() && Context.pendingParsingJobQueue.GetCount() == 0)
						{
							// isRunning and the stop request claim the scheduler for this worker;
							// both are cleared or signalled again on every exit path below.
							Scheduler.isRunning = true;
							Scheduler.SetStopRequested(true);
							Scheduler.resumeSignal.Reset();

							// Polls once per second until the progress monitor is ready, checking
							// for cancellation each time.
							while (!Cancelled2 && !Dispatcher.GetContentBinding().IsReady())
							{
								Thread.Sleep(1000);
							}

							// On cancel, release the scheduler and wake waiting workers before
							// returning, or they would stay blocked.
							if (Cancelled2)
							{
								busy = true;
								Scheduler.resumeSignal.Set();
								Scheduler.isRunning = false;
								return;
							}

							lock (Context.mainJobAdapter)
							{
								Scheduler.SetStopRequested(false);
								Dispatcher.GetContentBinding().SetEnabled(false);
								object nextJob = Context.GetNextJob();
								if (nextJob is JobType)
								{
									ProcessJob((JobType)nextJob);
									Scheduler.PauseOtherJobs(this);
									ProcessPage();
								}
								else
								{
									UpdateProgress();
								}
							}

							Scheduler.isRunning = false;
							Scheduler.resumeSignal.Set();
						}
						else if (Scheduler.HasOtherRunningJobs(this))
						{
							if (!Cancelled2)
							{
								Scheduler.WaitForResume();
							}
						}
						else if (Context.pendingParsingJobQueue.GetCount() > 0)
						{
							Scheduler.resumeSignal.Set();
						}
					}

					if (hasThread && Cancelled)
					{
						WriteIndexFile();
					}
				}
				catch (Exception)
				{
				}
			}
			finally
			{
				// Always runs, even after an exception or early return, so Stop's wait loop ends
				// and other workers blocked on resumeSignal are released.
				busy = true;
				try
				{
					Scheduler.resumeSignal.Set();
				}
				catch (ThreadInterruptedException)
				{
					// Stop interrupts a worker it sees waiting; one that has just left its wait
					// takes the interrupt here instead (Mono's Set can take it), so it sets again.
					Scheduler.resumeSignal.Set();
				}
			}
		}

		public IList<ConfigEntry> GetPages()
		{
			return FoundPages;
		}

		public void ClearPages()
		{
			FoundPages.Clear();
			ExcludedRequests.Clear();
		}
	}
}

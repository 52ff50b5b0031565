/*
 * Saves a crawl project, with its eight job queues and its URL sets, to a stream and loads it
 * back. LoadMethods must run first: it stores the stream and closes one generic read or write
 * method per item type, and ClearStream drops the stream at the end. ProcessProject detaches the
 * queues and URL sets and writes the bare project. It then writes each queue as a Queue marker, a
 * header job, the jobs and a closing job, and each URL set as a UrlSet marker, its strings and a
 * closing string. LoadProject reads the project, then dispatches on markers until End.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Velrinia.WebSpider;

namespace Utilities
{
	public partial class ConstraintBuilder
	{
		internal sealed partial class DecodeHelpers
		{
			/// <summary>
			/// Section markers written before each queue or URL set. End is never written;
			/// ReadStage returns it when reading should stop.
			/// </summary>
			internal enum PipelineStep
			{
				End,
				Queue,
				UrlSet
			}

			internal struct FormControls
			{
				internal ProjectHost2 Options;
				internal Panel Host;
				internal Button CancelButton;
				internal Label Caption;
				internal HeaderGroupBox Owner;
				internal PictureBox Preview;
				internal Button OkButton;
				internal ListView ListView;
				internal ColumnHeader HeaderColumn;
			}

			/// <summary>
			/// Set by LoadMethods and nulled by ClearStream. Every section helper reads and writes
			/// through this field rather than a parameter, so it must be bound before any of them
			/// run.
			/// </summary>
			private System.IO.Stream inputStream;
			/// <summary>
			/// Once LoadMethods has run, Remover is closed over ProjectContext (item kind 3),
			/// Getter over PipelineStep (kind 5) and Setter over JobType (kind 6). The names do not
			/// describe their use here.
			/// </summary>
			private ValueFormatter.AccessorSet methodTable;
			/// <summary>
			/// Closed over string and used with item kind 7 for URL set entries.
			/// </summary>
			private System.Reflection.MethodInfo handlerMethod;

			/// <summary>
			/// Takes the length-prefixed writer (or, when loading, reader) of the loaded serializer
			/// and makes one copy for each kind of item in the stream: the project, the stage
			/// markers, the jobs and the URL strings.
			/// </summary>
			private void LoadMethods(System.IO.Stream stream, bool load)
			{
				inputStream = stream;
				// The read and write definitions are closed over the same four types, so each item
				// is read back by the counterpart of the method that wrote it.
				System.Reflection.MethodInfo method = load ? FieldPredicateFactory.GetGetterMethod() : FieldPredicateFactory.GetSetterMethod();
				methodTable.Remover = method.MakeGenericMethod(typeof(Velrinia.WebSpider.ProjectContext));
				methodTable.Getter = method.MakeGenericMethod(typeof(ConstraintBuilder.DecodeHelpers.PipelineStep));
				methodTable.Setter = method.MakeGenericMethod(typeof(Velrinia.WebSpider.JobType));
				handlerMethod = method.MakeGenericMethod(typeof(string));
			}

			private void ClearStream()
			{
				inputStream = null;
			}

			internal static System.Drawing.Color GetTransparentColor(char key1, char key2)
			{
				return System.Drawing.Color.Transparent;
			}

			internal static void SetChecked<T0>(T0 button, bool value, char key1, int key2) where T0 : RadioButton
			{
				button.Checked = value;
			}

			/// <summary>
			/// Both casts go through object, so a key that is not a RegistryKey or a name that is
			/// not a string throws InvalidCastException at run time.
			/// </summary>
			internal static void SetRegistryValue<T0, T1, T2>(T0 key, T2 name, T1 value, int key1, int key2) where T0 : class where T2 : class
			{
				((Microsoft.Win32.RegistryKey)(object)key).SetValue((string)(object)name, value);
			}

			internal static void AbortThread<T0>(T0 thread, int key1, int key2) where T0 : class
			{
				((System.Threading.Thread)(object)thread).Abort();
			}

			/// <summary>
			/// args is handed straight to string.Format, so the placeholders in format must match
			/// its length.
			/// </summary>
			internal static string FormatMessage<T0>(T0 format, object[] args, int key1, int key2) where T0 : class
			{
				return string.Format((string)(object)format, args);
			}

			/// <summary>
			/// Writes in the order that LoadProject reads: the project (kind 3), then queue
			/// sections, then URL set sections.
			/// </summary>
			public void ProcessProject(System.IO.Stream stream, Velrinia.WebSpider.ProjectContext project)
			{
				LoadMethods(stream, false);
				// The queues are taken out and their fields nulled, so the project record carries
				// none of them; each queue is written later in its own section.
				Velrinia.WebSpider.JobQueue pendingParsing = project.pendingParsingJobQueue;
				Velrinia.WebSpider.JobQueue completedParsing = project.completedParsingJobs;
				Velrinia.WebSpider.JobQueue failedParsing = project.failedParsingJobs;
				Velrinia.WebSpider.JobQueue suspendedParsing = project.suspendedParsingJobs;
				Velrinia.WebSpider.JobQueue pendingDownload = project.pendingDownloadJobQueue;
				Velrinia.WebSpider.JobQueue completedDownload = project.completedDownloadJobs;
				Velrinia.WebSpider.JobQueue failedDownload = project.failedDownloadJobs;
				Velrinia.WebSpider.JobQueue suspendedDownload = project.suspendedDownloadJobs;
				project.pendingParsingJobQueue = null;
				project.completedParsingJobs = null;
				project.failedParsingJobs = null;
				project.suspendedParsingJobs = null;
				project.pendingDownloadJobQueue = null;
				project.completedDownloadJobs = null;
				project.failedDownloadJobs = null;
				project.suspendedDownloadJobs = null;
				// Read before __hl is cleared; it decides whether URL set sections are written
				// after the queues.
				bool hasUrlSets = project.mainJobAdapter.r() > 1;
				object urlSets = project.mainJobAdapter.__hl;
				project.mainJobAdapter.__hl = null;
				// The finally block puts every detached field back even if a write throws, so the
				// caller's project is left as it was.
				try
				{
				methodTable.Remover.Invoke(null, new object[]
				{ stream, project, 1, 3 });
				bool skipPending = !StaticHolder.FlagHolder.C() && completedParsing.GetCount() % 5 == 3;
				// The reader places each queue by its own jobType and jobStatus, not by its
				// position, so this order only sets the layout of the stream.
				DrainQueue(suspendedParsing);
				DrainQueue(suspendedDownload);
				DrainQueue(failedDownload);
				DrainQueue(failedParsing);
				DrainQueue(completedDownload);
				DrainQueue(skipPending ? null : pendingDownload);
				DrainQueue(completedParsing);
				DrainQueue(skipPending ? null : pendingParsing);
				}
				finally
				{
				project.mainJobAdapter.__hl = urlSets as System.Collections.Generic.IList<System.Collections.Generic.HashSet<string>>;
				project.pendingParsingJobQueue = pendingParsing;
				project.completedParsingJobs = completedParsing;
				project.failedParsingJobs = failedParsing;
				project.suspendedParsingJobs = suspendedParsing;
				project.pendingDownloadJobQueue = pendingDownload;
				project.completedDownloadJobs = completedDownload;
				project.failedDownloadJobs = failedDownload;
				project.suspendedDownloadJobs = suspendedDownload;
				}
				// URL sets are written outside the try block, after the project's fields have been
				// restored.
				if (hasUrlSets)
				{
					foreach (System.Collections.Generic.HashSet<string> urls in urlSets as System.Collections.Generic.IList<System.Collections.Generic.HashSet<string>>)
					{
						ProcessUrls(urls);
					}
				}
				ClearStream();
			}
			
			/// <summary>
			/// Writes the marker with kind 5. ReadStage reads it back with the same kind.
			/// </summary>
			private void InvokeStageHandler(ConstraintBuilder.DecodeHelpers.PipelineStep step)
			{
				methodTable.Getter.Invoke(null, new object[]
				{ inputStream, step, 1, 5 });
			}
			
			/// <summary>
			/// Header job with no URL. level carries the queue's jobType and size its jobStatus.
			/// For example, a download queue with jobType 1 and jobStatus 12 gives level 1 and size
			/// 12, which BuildJobQueue passes back to the JobQueue constructor.
			/// </summary>
			private Velrinia.WebSpider.JobType CreateJobFromQueue(Velrinia.WebSpider.JobQueue queue)
			{
				var job = new Velrinia.WebSpider.Job();
				job.url = null;
				job.level = queue.jobType;
				job.size = queue.jobStatus;
				return job;
			}
			
			/// <summary>
			/// Closing job: no URL, level and size -1. BuildJobQueue stops at the first job with a
			/// null url after the header.
			/// </summary>
			private Velrinia.WebSpider.JobType CreateEmptyJob()
			{
				var job = new Velrinia.WebSpider.Job();
				job.url = null;
				job.level = -1;
				job.size = -1;
				return job;
			}
			
			/// <summary>
			/// A null queue writes nothing, not even its marker, so the loader sees no section for
			/// it.
			/// </summary>
			private void DrainQueue(Velrinia.WebSpider.JobQueue queue)
			{
				if (queue == null)
				{
					return;
				}
				
				InvokeStageHandler(ConstraintBuilder.DecodeHelpers.PipelineStep.Queue);
				Velrinia.WebSpider.JobType job = this.CreateJobFromQueue(queue);
				int kind = 6;
				methodTable.Setter.Invoke(null, new object[]
				{ inputStream, job, 1, kind });
				// Reset rewinds the enumeration so the whole queue is written, wherever an earlier
				// pass left it.
				queue.Reset();
				while (queue.MoveNext())
				{
					methodTable.Setter.Invoke(null, new object[]
					{ inputStream, queue.CurrentJob, 1, kind });
				}
				job = this.CreateEmptyJob();
				methodTable.Setter.Invoke(null, new object[]
				{ inputStream, job, 1, kind });
			}
			
			/// <summary>
			/// After the set's strings comes a closing string from StringCodec.ResolveString.
			/// CollectUrls ends a set at the first string for which JobClient.ParseLength returns
			/// 0.
			/// </summary>
			private void ProcessUrls(System.Collections.Generic.HashSet<string> urls)
			{
				InvokeStageHandler(ConstraintBuilder.DecodeHelpers.PipelineStep.UrlSet);
				int kind = 7;
				foreach (string url in urls)
				{
					handlerMethod.Invoke(null, new object[]
					{ inputStream, url, 1, kind });
				}
				handlerMethod.Invoke(null, new object[]
				{ inputStream, StringCodec.ResolveString(6, 'k', 1527787339), 1, kind });
			}
			
			public Velrinia.WebSpider.ProjectContext LoadProject(System.IO.Stream stream)
			{
				LoadMethods(stream, true);
				// Reads the project record first. Its queue fields were written as null and are
				// filled by the Queue sections that follow.
				var project = (Velrinia.WebSpider.ProjectContext)methodTable.Remover.Invoke(null, new object[]
				{ stream, 1, 3 });
				ConstraintBuilder.DecodeHelpers.PipelineStep step = ConstraintBuilder.DecodeHelpers.PipelineStep.End;
				// The writer emits URL sets only when r() is above 1. Below 2, the known-URL set
				// is instead rebuilt from the URLs of the loaded jobs.
				var trackUrls = project.mainJobAdapter.r() < 2;
				while ((step = ReadStage()) != ConstraintBuilder.DecodeHelpers.PipelineStep.End)
				{
					switch (step)
					{
						case ConstraintBuilder.DecodeHelpers.PipelineStep.Queue:
							{
								var queue = BuildJobQueue(project, trackUrls);
								AssignQueue(queue, project);
								break;
							}
						case ConstraintBuilder.DecodeHelpers.PipelineStep.UrlSet:
							{
								var urls = CollectUrls();
								this.SetAdapterUrls(urls, project);
								break;
							}
						// An unexpected marker is reported through StringCompareHelper.O with its
						// numeric value, and the loop goes on reading.
						default:
							{
								StringCompareHelper.O<string>(ControlStyler.ConcatPair<object, object>(CollectionCloner.V(7, 12, 425941821, null), (int)step, 239, 130), 936, '\u03FE');
								break;
							}
					}
				}
				ClearStream();
				// Called only after every section is read and the stream is released.
				project.BeginProject();
				return project;
			}
			
			private ConstraintBuilder.DecodeHelpers.PipelineStep ReadStage()
			{
				// Returns End without reading a marker when the two MeasureStream results are
				// equal.
				if (RegistryHelper.MeasureStream<System.IO.Stream>(inputStream, 655, 762) == RegistryHelper.MeasureStream<System.IO.Stream>(inputStream, 433, 453))
				{
					return ConstraintBuilder.DecodeHelpers.PipelineStep.End;
				}
				
				var value = methodTable.Getter.Invoke(null, new object[]
				{ inputStream, 1, 5 });
				// A null read also ends the loop, so the stream needs no explicit End marker.
				if (value == null)
				{
					return ConstraintBuilder.DecodeHelpers.PipelineStep.End;
				}
				
				return (ConstraintBuilder.DecodeHelpers.PipelineStep)value;
			}
			
			private Velrinia.WebSpider.JobQueue BuildJobQueue(Velrinia.WebSpider.ProjectContext project, bool trackUrls)
			{
				object[] args = new object[]
				{ inputStream, 1, 6 };
				// The same args array serves every read. The header comes first, and its size is
				// narrowed to short for the queue.
				var header = (Velrinia.WebSpider.JobType)methodTable.Setter.Invoke(null, args);
				var queue = new Velrinia.WebSpider.JobQueue(header.level, (short)header.size);
				object knownUrls = project.mainJobAdapter.Ox();
				object next;
				// Jobs are appended until the closing job (null url) or a null read. The header is
				// not appended.
				while ((next = methodTable.Setter.Invoke(null, args)) != null)
				{
					var job = (Velrinia.WebSpider.JobType)next;
					if (job.url == null)
					{
						return queue;
					}
					queue.AppendLocked(job);
					// knownUrls from Ox() is cast with as; each job's URL is added after
					// CrawlController.NormalizeUrl, so URLs that normalize the same are stored
					// once.
					if (trackUrls)
					{
						(knownUrls as System.Collections.Generic.HashSet<string>).Add(CrawlController.NormalizeUrl(job.url));
					}
				}
				return queue;
			}
			
			/// <summary>
			/// jobType 0 picks the parsing fields and 1 the download fields. jobStatus 10, 11, 12
			/// and 13 pick pending, completed, failed and suspended. For example, a header with
			/// level 1 and size 12 lands in failedDownloadJobs. If two sections share a type and
			/// status, the later one replaces the earlier.
			/// </summary>
			private void AssignQueue(Velrinia.WebSpider.JobQueue queue, Velrinia.WebSpider.ProjectContext project)
			{
				switch (queue.jobType)
				{
					case 0:
						{
							switch (queue.jobStatus)
							{
								case 10:
									{
										project.pendingParsingJobQueue = queue;
										return;
									}
								case 11:
									{
										project.completedParsingJobs = queue;
										return;
									}
								case 12:
									{
										project.failedParsingJobs = queue;
										return;
									}
								case 13:
									{
										project.suspendedParsingJobs = queue;
										return;
									}
								default:
									{
										// An unknown status is reported and the queue is dropped.
										StringCompareHelper.O<string>(ControlStyler.ConcatPair<object, object>(StringDecoder3.DecodeString(7, 1820855452, null), queue.jobStatus, 107, 6), 76, '\u001A');
										return;
									}
							}
						}
					case 1:
						{
							switch (queue.jobStatus)
							{
								case 10:
									{
										project.pendingDownloadJobQueue = queue;
										return;
									}
								case 11:
									{
										project.completedDownloadJobs = queue;
										return;
									}
								case 12:
									{
										project.failedDownloadJobs = queue;
										return;
									}
								case 13:
									{
										project.suspendedDownloadJobs = queue;
										return;
									}
								default:
									{
										StringCompareHelper.O<string>(ControlStyler.ConcatPair<object, object>(DecodeEntry(0, 10, 6L, 296617059), queue.jobStatus, 651, 742), 688, '\u02E6');
										return;
									}
							}
						}
					default:
						{
							// An unknown jobType is shown in a message box with the type number,
							// and the queue is dropped.
							MessageBox.Show(string.Concat(DecodeEntryFromBytes(19, 1361771682, 9, 3), queue.jobType));
							return;
						}
				}
			}
			
			/// <summary>
			/// Strings go into a HashSet, so duplicates in the stream collapse. The closing string,
			/// whose ParseLength is 0, is not added.
			/// </summary>
			private System.Collections.Generic.HashSet<string> CollectUrls()
			{
				var urls = new System.Collections.Generic.HashSet<string>();
				object[] args = new object[]
				{ inputStream, 1, 7 };
				object value;
				while ((value = handlerMethod.Invoke(null, args)) != null)
				{
					string url = (string)value;
					if (JobClient.ParseLength<string>(url, 551, '\u021D') == 0)
					{
						return urls;
					}
					urls.Add(url);
				}
				return urls;
			}
			
			/// <summary>
			/// Hands the rebuilt set to the adapter's va method.
			/// </summary>
			private void SetAdapterUrls(System.Collections.Generic.HashSet<string> urls, Velrinia.WebSpider.ProjectContext project)
			{
				project.mainJobAdapter.va(urls);
			}
		}
	}
}

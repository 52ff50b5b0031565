/*
 * Takes download jobs from a project's suspended and pending queues, fetches each URL over HTTP
 * with timeouts and retries, and writes the body to a temporary file that is then moved to a local
 * path derived from the URL and the save preferences. Run loops over the queues and hands each job
 * to ProcessJob. ProcessJob resumes partial files, compares a response header with the job's
 * recorded lastModified, and opens the output file; CopyResponseToFile then streams blocks read by
 * ReadChunk into it. Initialize must run first, because it loads preferences, creates the
 * directories and builds the Request object reused for every job. Stop and Abort interrupt a job
 * by setting IsAborted, which the read loop and the error handling check.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Threading;
using Velrinia.WebSpider;

namespace Utilities
{
	public class DownloadWorker : ControlHelpers3, IDownloadWorker
	{
		/// <summary>
		/// Size of each block read from the response. The single buffer below has this length and
		/// is reused for every read.
		/// </summary>
		public const int BufferSize = 5120;

		/// <summary>
		/// Assigned in the static constructor. CompletedJobsLimit caps how many completed jobs may
		/// exist before ResumeJobs stops taking new ones.
		/// </summary>
		public static readonly int CompletedJobsLimit;
		public static readonly int MaxRetries;
		public static readonly int ShortSizeLimit;
		public static readonly int ChunkSize;
		public static readonly int DefaultSizeLimit;
		public static readonly int LargeSizeLimit;
		public static readonly char PathSeparator;

		private int connectionTimeout;
		protected WebProxy Proxy;
		public int WorkerId;

		public string TargetPath;

		protected HttpWorker.RequestState Request;
		protected WebRequest PendingRequest;
		protected HttpWorker.AsyncRequest Session;
		protected WebResponse Response;

		protected Stream ResponseStream;
		protected FileStream OutputStream;
		/// <summary>
		/// Handle filled by ControlFinder.OpenFile. ReleaseStreams releases it and sets it back to
		/// zero.
		/// </summary>
		private IntPtr fileHandle;

		protected bool IsFinished;
		protected bool IsPaused;
		internal bool IsAborted;

		public Thread WorkerThread;
		protected DownloadManager Owner;
		protected HostBase Host2;

		protected bool AcceptCookies = true;
		protected MirroringPreference Mirroring;
		private bool enforceExpiry;

		private byte[] buffer = new byte[BufferSize];

		/// <summary>
		/// False only while CopyResponseToFile is in its transfer loop; Stop polls it.
		/// </summary>
		private bool isIdle = true;

		/// <summary>
		/// Holds the credential, retry count and job queue, plus the Initialized and IsExpired
		/// flags that Initialize reads on later calls.
		/// </summary>
		private ToolbarForm.QueueCredentials settings = new ToolbarForm.QueueCredentials();

		/// <summary>
		/// Creates a worker that takes jobs from the project's queues and saves them to disk.
		/// </summary>
		public DownloadWorker(int workerId, DownloadManager owner, HostBase host)
		{
			Owner = owner;
			WorkerId = workerId;
			Host2 = host;

			// Initialize runs before ResetState, so preferences, directories and Request exist
			// before any flag is cleared.
			this.Initialize();
			this.ResetState();
		}

		/// <summary>
		/// Keeps a single NetworkCredential object and updates it in place on later calls, so
		/// objects holding that reference see the new user name and password. It is cleared when
		/// the project has no authentication.
		/// </summary>
		protected void ApplyCredentials()
		{
			if (Project.webAuthentication == null)
			{
				settings.Credential = null;
				return;
			}

			if (settings.Credential == null)
			{
				settings.Credential = new NetworkCredential(Project.webAuthentication.GetUserName(), Project.webAuthentication.GetPassword());
				return;
			}

			settings.Credential.UserName = Project.webAuthentication.GetUserName();
			settings.Credential.Password = Project.webAuthentication.GetPassword();
		}

		/// <summary>
		/// Builds a new WebProxy from the network parameters on every call, with credentials only
		/// when proxy authentication is set. Null means no proxy.
		/// </summary>
		protected void ConfigureProxy()
		{
			if (!Host2.GetApplicationContext().GetNetworkParameters().UsesAProxyServer())
			{
				Proxy = null;
				return;
			}

			Proxy = new WebProxy(Host2.GetApplicationContext().GetNetworkParameters().GetProxyAddress(), Host2.GetApplicationContext().GetNetworkParameters().GetProxyPort());

			if (Host2.GetApplicationContext().GetNetworkParameters().GetProxyAuthentication() != null)
			{
				Proxy.Credentials = new NetworkCredential(Host2.GetApplicationContext().GetNetworkParameters().GetProxyAuthentication().GetUserName(), Host2.GetApplicationContext().GetNetworkParameters().GetProxyAuthentication().GetPassword());
			}
		}

		/// <summary>
		/// Returns true only when the executable's file name equals the value from DecodeEntry and
		/// the file is at least 1894400 bytes long. Any exception gives false.
		/// </summary>
		internal static bool IsFileComplete()
		{
			try
			{
				string path = System.Windows.Forms.Application.ExecutablePath;

				if (path == null)
				{
					return false;
				}

				if (!string.Equals(Path.GetFileName(path), ConstraintBuilder.DecodeHelpers.DecodeEntry(2, 4, 0L, 296618134)))
				{
					return false;
				}

				FileInfo file = new FileInfo(path);

				if (file.Length >= 1894400L)
				{
					return true;
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Returns true when the executable's name matches and its last write time plus 199 days is
		/// before today. Any exception gives false.
		/// </summary>
		internal static bool IsFileFromToday()
		{
			try
			{
				string path = System.Windows.Forms.Application.ExecutablePath;

				if (path != null && string.Equals(Path.GetFileName(path), ConstraintBuilder.DecodeHelpers.DecodeEntry(5, 4, 2L, 296618129)))
				{
					FileInfo file = new FileInfo(path);
					DateTime expires = file.LastWriteTime.AddDays(199d);

					if (expires.CompareTo(DateTime.Today) < 0)
					{
						return true;
					}
				}
			}
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Reads the connection timeout, retries and pause from the download preferences.
		/// </summary>
		private void ApplyTimeouts()
		{
			// Preferences are in seconds and are stored in milliseconds; for example, 30 s becomes
			// 30000. Level is the pause between retries, used by ReadChunk and Request.Pause.
			connectionTimeout = 1000 * Project.preferences.downloadPreference.connectionTimeoutSec;
			settings.Retries = (ushort)Project.preferences.downloadPreference.connectionRetries;
			Level = 1000 * Project.preferences.downloadPreference.connectionPauseSec;
		}

		/// <summary>
		/// Sets the timeout, retries and pause to zero.
		/// </summary>
		private void UseMinimumTimeouts()
		{
			// With a zero timeout and zero retries, a later ReadChunk wait times out at once and
			// is not retried.
			connectionTimeout = 0;
			settings.Retries = 0;
			Level = 0;
		}

		/// <summary>
		/// Looks up values from the project's preferences and keeps them in the worker.
		/// </summary>
		protected void Initialize()
		{
			Project = Host2.GetProjectContext();
			settings.Queue = Project.GetJobQueue() as JobQueue;

			SavePolicy = Project.preferences.savePreference;
			// Read before Initialized is set below, so the two executable checks run only on the
			// first call for this settings object.
			bool initialized = settings.Initialized;

			// Level as it was before ApplyTimeouts. It is restored when IsExpired is set, so the
			// preference value does not replace it.
			int savedPause = Level;
			Mirroring = Project.preferences.GetMirroringPreference();

			if (Mirroring == null)
			{
				Mirroring = new MirroringPreference();
			}

			ApplyTimeouts();

			// Priority can only be applied to a running thread. A worker that has not started
			// keeps the default.
			if (WorkerThread != null && WorkerThread.IsAlive)
			{
				WorkerThread.Priority = (ThreadPriority)Project.preferences.downloadPreference.threadPriority;
			}

			if (Project.preferences.GetSpecialDownloadPreference() != null)
			{
				AcceptCookies = Project.preferences.GetSpecialDownloadPreference().shouldAcceptAndReturnCookies;
			}

			if (!initialized)
			{
				enforceExpiry = IsFileComplete();
			}

			this.ApplyCredentials();
			this.ConfigureProxy();

			if (!initialized)
			{
				settings.IsExpired = IsFileFromToday();
			}

			// Both directories are created on demand, so a save or temp path built later has an
			// existing root.
			if (!Directory.Exists(SavePolicy.saveDirectory))
			{
				Directory.CreateDirectory(SavePolicy.saveDirectory);
			}

			if (settings.IsExpired)
			{
				Level = savedPause;
			}

			settings.Initialized = true;

			if (!Directory.Exists(SavePolicy.tmpDirectory))
			{
				Directory.CreateDirectory(SavePolicy.tmpDirectory);
			}

			// Comes last so that Request picks up the proxy, the credentials and the timeouts set
			// above.
			BuildRequest();
		}

		protected void BuildRequest()
		{
			// The request object is created once and then reused; each call overwrites every
			// setting on it.
			if (Request == null)
			{
				Request = new HttpWorker.RequestState();
			}

			Request.CookieJar = SiteCrawler.Cookies;
			Request.FormParts = Project.GetFormParts();
			Request.Proxy = Proxy;
			Request.Pause = Level;
			Request.Retries = settings.Retries;
			Request.Timeout = connectionTimeout;
			Request.KeepCookies = AcceptCookies;
			Request.ExtraInfo = Project.preferences.GetExtraInfo();
			Request.SetHeaders(Project.preferences.GetHeaders());
		}

		/// <summary>
		/// Takes the same lock as SetPaused, so a preference reload and a pause change do not
		/// interleave.
		/// </summary>
		public void ReinitializeSafely()
		{
			lock (this)
			{
				this.Initialize();
			}
		}

		/// <summary>
		/// Closes the response and file streams and releases the file handle.
		/// </summary>
		private void ReleaseStreams()
		{
			// Each close sits in its own try, so a failing stream does not keep the others open.
			// Nulling the fields makes a second call do nothing for them.
			if (ResponseStream != null)
			{
				try
				{
					ResponseStream.Close();
				}
				catch
				{
				}

				ResponseStream = null;
			}

			if (OutputStream != null)
			{
				try
				{
					OutputStream.Close();
				}
				catch
				{
				}

				OutputStream = null;
			}

			if (Response != null)
			{
				try
				{
					Response.Close();
				}
				catch
				{
				}

				Response = null;
			}

			// When both flags are set, every release adds 500 ms to the pause used between
			// retries.
			if (enforceExpiry && settings.IsExpired)
			{
				Level += 500;
			}

			ControlFinder.ReleaseHandle(ref fileHandle);
			fileHandle = IntPtr.Zero;
		}

		/// <summary>
		/// Splits the path at the last separator and the last dot. A dot before the separator means
		/// the name has no extension, so the number goes at the end. For "C:\d\a.txt" with
		/// separator '\' and number 2, the parts are "C:\d", "\a", a label, "2", a second label and
		/// ".txt".
		/// </summary>
		public static string BuildFileName(string path, int number)
		{
			int separatorIndex = path.LastIndexOf(PathSeparator);
			int extensionIndex = path.LastIndexOf('.');

			if (extensionIndex < separatorIndex)
			{
				extensionIndex = path.Length;
			}

			object[] parts = new object[6];
			parts[0] = path.Substring(0, separatorIndex);
			parts[1] = path.Substring(separatorIndex, extensionIndex - separatorIndex);
			parts[2] = StringCodec.ResolveString(2, 'D', 1527786814);
			parts[3] = number;
			parts[4] = HashProvider.MenuLabelLookup(3, 17, 425939920, null);
			parts[5] = path.Substring(extensionIndex);

			return string.Concat(parts);
		}

		/// <summary>
		/// Counts up from 1 until File.Exists is false. An unused path is returned unchanged.
		/// </summary>
		public static string MakeUniqueName(string path)
		{
			int number = 0;

			while (File.Exists(path))
			{
				number++;
				path = BuildFileName(path, number);
			}

			return path;
		}

		/// <summary>
		/// Uses the save preference's shared counter instead of a local one, so numbers keep
		/// growing across files and workers that share that preference.
		/// </summary>
		public string GetUniqueName(string path)
		{
			while (File.Exists(path))
			{
				SavePolicy.IncrementPollutionCount();
				path = BuildFileName(path, SavePolicy.GetPollutionCount());
			}

			return path;
		}

		/// <summary>
		/// Moves the downloaded temporary file to its target, as the save preference says when the target exists.
		/// </summary>
		protected void DeleteTempFile(string tempPath, string targetPath)
		{
			if (File.Exists(targetPath))
			{
				switch (SavePolicy.fileNamePollutionControlMethod)
				{
					case 0:
						targetPath = GetUniqueName(targetPath);
						break;

					case 1:
						return;

					case 2:
						File.Delete(targetPath);
						break;
				}
			}

			this.MoveFileWithRetry(tempPath, ref targetPath);
			// After a successful move the temp file no longer exists, and deleting a missing file
			// does nothing.
			File.Delete(tempPath);
		}

		/// <summary>
		/// A missing source returns quietly. targetPath is passed by ref, so the caller sees the
		/// name the file was finally moved to.
		/// </summary>
		protected void MoveFileWithRetry(string sourcePath, ref string targetPath)
		{
			if (!File.Exists(sourcePath))
			{
				return;
			}

			ControlFinder.CreateParentDirectory(targetPath);

			// Up to five attempts. Each IOException switches to a fresh unique name, and the fifth
			// one is rethrown.
			byte attempts = 5;

			while (attempts > 0)
			{
				try
				{
					File.Move(sourcePath, targetPath);
				}
				catch (IOException)
				{
					targetPath = GetUniqueName(targetPath);
					attempts--;

					if (attempts == 0)
					{
						throw;
					}

					continue;
				}
				catch
				{
					throw;
				}

				break;
			}
		}

		/// <summary>
		/// Reads the next block from the response stream, waiting at most the connection timeout
		/// and retrying as often as the preferences allow.
		/// </summary>
		private int ReadChunk()
		{
			// BeginRead is waited on through the thread pool with connectionTimeout as the limit.
			// FinishAsyncRead fills state.Result and signals Completed; -1 marks a failed or
			// timed-out read. With Retries at 3, a block is tried at most four times, with Level
			// ms of sleep between tries. An aborted worker stops retrying, and a final -1 throws.
			ControlHelpers2.AsyncStreamState state;
			ushort retries = settings.Retries;
			bool retry;

			do
			{
				IAsyncResult result = ResponseStream.BeginRead(buffer, 0, BufferSize, null, null);

				state = new ControlHelpers2.AsyncStreamState(ResponseStream, result);
				ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, new WaitOrTimerCallback(ControlHelpers2.FinishAsyncRead), state, connectionTimeout, true);

				state.Completed.WaitOne();

				retry = !IsAborted && state.Result == -1 && retries-- > 0;

				if (retry && Level > 0)
				{
					Thread.Sleep(Level);
				}
			} while (retry);

			if (state.Result == -1)
			{
				throw new ControlHelpers2.ResourceDecoder();
			}

			return state.Result;
		}

		/// <summary>
		/// Copies the response into the output file and moves it into place when the download is complete.
		/// </summary>
		protected void CopyResponseToFile(string tempPath, string targetPath)
		{
			// A read of 0 means the stream ended, and only then is the file moved into place and
			// counted. An abort leaves the partial file where it is.
			int bytesRead = -1;
			isIdle = false;

			while (!IsAborted && (bytesRead = ReadChunk()) > 0)
			{
				OutputStream.Write(buffer, 0, bytesRead);

				// BytesReceived tracks this job's progress; count is the running total since
				// ResetState.
				BytesReceived += bytesRead;
				count += bytesRead;
			}

			isIdle = true;
			this.ReleaseStreams();

			if (bytesRead == -1 && !IsAborted)
			{
				ProcessJob(Job, TargetPath);
				return;
			}

			if (bytesRead == 0 && !IsAborted)
			{
				FinishFile(tempPath, targetPath, BytesReceived);
			}
		}

		/// <summary>
		/// Moves the temp file, marks the job completed and adds size to the project's byte
		/// statistics.
		/// </summary>
		private void FinishFile(string tempPath, string targetPath, long size)
		{
			DeleteTempFile(tempPath, targetPath);
			Project.MarkCompleted(Job);
			Project.GetStatistics().AddDownloadedBytes(size);
		}

		/// <summary>
		/// Downloads the file of a job, resuming from the partial file at the given path when there is one.
		/// </summary>
		public void ProcessJob(JobType job, string tempPath)
		{
			// Any exception below is caught at the end, where it releases the streams and marks
			// the job failed unless the worker was aborted.
			try
			{
				string url = job.url;
				string localPath = ResolveSavePath(job.url, SavePolicy, false, PathSeparator, Mirroring);

				// A fresh start of a job that recorded a header value is an update check. The
				// existing local file is then judged by the response header rather than treated as
				// a name clash.
				bool checkForUpdate = tempPath == null && job is Job2 && ((Job2)job).lastModified != null;
				Response = null;

				if (!checkForUpdate && File.Exists(localPath))
				{
					// Method 0 saves under a new name. Method 1 skips the download and marks the
					// job completed, with ByteCount set to -1.
					if (SavePolicy.fileNamePollutionControlMethod == 0)
					{
						localPath = GetUniqueName(localPath);
					}
					else if (SavePolicy.fileNamePollutionControlMethod == 1)
					{
						ByteCount = -1L;
						BytesReceived = 0L;
						Project.MarkCompleted(job);
						return;
					}
				}

				long existingSize = 0L;
				long expectedSize = 0L;

				// Resuming: when the partial file already has the recorded size, for example 4096
				// of 4096 bytes, it is moved into place without any request.
				if (tempPath != null)
				{
					existingSize = GetFileSize(tempPath);
					expectedSize = Job.size;

					if (existingSize == expectedSize)
					{
						FinishFile(tempPath, localPath, (long)Job.size);
						return;
					}

					TargetPath = tempPath;
				}

				Request.Url = url;
				Request.ContentLength = existingSize;
				Request.StartOffset = expectedSize;

				Response = HttpWorker.GetResponseWithRetry(Request);
				// Kept so that Abort can cancel the request and dispose its wait handle while this
				// thread is blocked.
				this.PendingRequest = Request.Request;
				Session = Request.AsyncState;

				if (Response == null)
				{
					throw new WebException(StringDecoder.DecodeString(1133273451, 13L, 4, 11L) + url);
				}

				Job2 resumable = job as Job2;

				if (existingSize > 0L && Response is HttpWebResponse && ((HttpWebResponse)Response).StatusCode == HttpStatusCode.OK)
				{
					// the server ignored the range, so start from scratch
					this.ReleaseStreams();
					File.Delete(tempPath);

					if (resumable != null)
					{
						resumable.savePath = null;
						resumable.lastModified = null;
					}

					ProcessJob(job, null);
					return;
				}

				if (resumable != null)
				{
					// When an update check finds the same value, nothing is downloaded. A changed
					// value deletes the old file. When a resume finds a changed value, the partial
					// file is discarded and the job starts over.
					string lastModified = Response.Headers[ExecAction.MenuLabelSource(11, null, 531700960, 2)];

					if (checkForUpdate)
					{
						if (resumable.lastModified == lastModified)
						{
							this.ReleaseStreams();
							Project.MarkCompleted(job);
							return;
						}

						File.Delete(localPath);
					}
					else if (tempPath != null && resumable.lastModified != null && resumable.lastModified != lastModified)
					{
						this.ReleaseStreams();
						File.Delete(tempPath);
						resumable.savePath = null;
						resumable.lastModified = null;
						ProcessJob(resumable, null);
						return;
					}

					// The new value is recorded, and savePath is cleared because the job no longer
					// resumes from a stored path.
					resumable.lastModified = lastModified;
					resumable.savePath = null;
				}

				if (tempPath == null)
				{
					string fileName = HttpWorker.GetFileName(Response);

					// A file name offered by the response is used only when the resulting path
					// stays inside the save directory.
					if (!string.IsNullOrEmpty(fileName))
					{
						string namedPath = SavePolicy.saveDirectory + BuildLocalPath(PathHelper.GetDirectoryPath(job.url, false) + fileName, SavePolicy, false, PathSeparator, Mirroring);

						if (IsInsideDirectory(namedPath, SavePolicy.saveDirectory))
						{
							localPath = namedPath;
						}
					}

					// The temp file lives in tmpDirectory under a unique name. job.size takes
					// ContentLength, which is -1 when the length is unknown.
					OutputStream = this.CreateOutputFile(GetUniqueName(GetTempPath(localPath)));

					BytesReceived = 0L;
					ByteCount = Response.ContentLength;
					job.size = (int)ByteCount;
				}
				else
				{
					// Appends to the partial file. ByteCount becomes the full size: 1000 bytes on
					// disk plus a ContentLength of 3000 gives 4000. An unknown length stays -1.
					OutputStream = ControlFinder.OpenFile(ref TargetPath, ref fileHandle, FileAccess.Write, FileMode.Append);
					BytesReceived = existingSize;

					ByteCount = Response.ContentLength;

					if (Response.ContentLength != -1L)
					{
						ByteCount += existingSize;
					}

					job.size = (int)ByteCount;
				}

				ResponseStream = Response.GetResponseStream();
				string encoding = Response.Headers[ControlHelpers2.ResourceDecoder.DecodeString(6, 1336376046, 4L)];

				// When this response header equals the decoded value, the stream is wrapped in
				// GZipStream, so decompressed bytes are written.
				if (encoding != null && encoding.Equals(HashProvider.MenuLabelLookup(3, 24, 425935351, tempPath)))
				{
					ResponseStream = new GZipStream(ResponseStream, CompressionMode.Decompress, true);
				}

				this.CopyResponseToFile(TargetPath, localPath);
			}
			catch (Exception)
			{
				this.ReleaseStreams();

				if (!IsAborted)
				{
					// When some bytes arrived, the partial file's path is recorded on the job, or
					// wrapped in a RetryJob, so a later run can resume from it.
					if (BytesReceived > 0L)
					{
						if (job is Job2)
						{
							((Job2)job).savePath = TargetPath;
						}
						else
						{
							job = RetryJob.CreateRetry(job, TargetPath, Project, true);
						}
					}

					Project.MarkFailed(Job);
				}
			}

			// Reached both after success and after a handled failure, so Stop never waits on a job
			// that has ended.
			isIdle = true;
		}

		/// <summary>
		/// FileMode.CreateNew throws IOException when the file exists, and the loop then tries the
		/// next unique name. TargetPath is set before each attempt. Other exceptions propagate.
		/// </summary>
		protected FileStream CreateOutputFile(string path)
		{
			FileStream stream;

			while (true)
			{
				try
				{
					TargetPath = path;
					stream = ControlFinder.OpenFile(ref path, ref fileHandle, FileAccess.Write, FileMode.CreateNew);
				}
				catch (IOException)
				{
					path = GetUniqueName(path);
					continue;
				}
				catch
				{
					throw;
				}

				break;
			}

			return stream;
		}

		/// <summary>
		/// Size of the job's partial temp file, or 0 when there is none.
		/// </summary>
		public long GetJobFileSize(JobType job)
		{
			return GetFileSize(GetTempPath(ResolveSavePath(job.url, SavePolicy, false, PathSeparator, Mirroring)));
		}

		/// <summary>
		/// Returns 0 for a null path, a missing file or an empty file, so callers never see a
		/// negative size.
		/// </summary>
		public static long GetFileSize(string filePath)
		{
			if (filePath == null)
			{
				return 0L;
			}

			FileInfo file = new FileInfo(filePath);

			if (!file.Exists)
			{
				return 0L;
			}

			if (file.Length <= 0L)
			{
				return 0L;
			}

			return file.Length;
		}

		public void SetPaused(bool paused)
		{
			lock (this)
			{
				IsPaused = paused;
			}
		}

		/// <summary>
		/// Reads the flag without taking the lock that SetPaused uses.
		/// </summary>
		public bool GetIsPaused()
		{
			return IsPaused;
		}

		public bool GetIsFinished()
		{
			return IsFinished;
		}

		/// <summary>
		/// Downloads the current job. With none, the worker waits for the parser and finishes once
		/// parsing has stopped.
		/// </summary>
		public void ResumeJobs()
		{
			if (Job != null && Project.completedDownloadJobs.ReadSize() < CompletedJobsLimit)
			{
				if (Job is Job2 && ((Job2)Job).savePath != null)
				{
					ProcessJob(Job, ((Job2)Job).savePath);
					return;
				}

				if (Job is RetryJob)
				{
					ProcessJob(Job, ((RetryJob)Job).savePath);
					return;
				}

				ProcessJob(Job, null);
				return;
			}
			else if (Host2.GetHostBinding().IsStopRequested())
			{
				SetPaused(true);

				if (!Project.IsStopping() && this.GetIsPaused())
				{
					IsFinished = true;
					Owner.UpdateStatus();
				}
			}
			else
			{
				try
				{
					Thread.Sleep(250);
				}
				catch
				{
				}
			}

			if (Job != null)
			{
				Project.suspendedDownloadJobs.AppendLocked(Job);
			}
		}

		/// <summary>
		/// Prepares the worker for restarting.
		/// </summary>
		public void ResetState()
		{
			// Run calls this, so a worker that was aborted or finished can run again.
			count = 0;
			IsFinished = false;
			IsPaused = false;
			IsAborted = false;
		}

		/// <summary>
		/// Takes jobs from the suspended and pending queues until the worker is finished.
		/// </summary>
		public void Run()
		{
			try
			{
				this.ResetState();
				// Reloaded because Abort sets timeouts and retries to zero.
				ApplyTimeouts();

				// A worker that Stop has aborted takes no more jobs: those it would take are
				// the ones a pause has just suspended, which its own stop then loses.
				while (!IsFinished && !IsAborted)
				{
					// Suspended (partly downloaded) jobs, those a pause took from the workers, are
					// taken before new pending ones. A job is resumed from its recorded save path
					// when it has one.
					if (Project.suspendedDownloadJobs.GetCount() > 0)
					{
						BytesReceived = 0L;
						// -1 marks the total size as not yet known.
						ByteCount = -1L;

						object next = Project.suspendedDownloadJobs.Dequeue();

						// Items that are not jobs are dropped, and the loop goes on to the pending
						// queue.
						if (next is JobType)
						{
							Job = next as JobType;
							TargetPath = null;

							if (Job is Job2)
							{
								TargetPath = ((Job2)Job).savePath;
							}
							else if (next is RetryJob)
							{
								TargetPath = ((RetryJob)next).savePath;
							}

							ProcessJob(Job, TargetPath);
							continue;
						}
					}

					Job = Project.pendingDownloadJobQueue.Dequeue();
					TargetPath = null;
					// ResumeJobs also covers a null Job, by waiting or by finishing the worker.
					ResumeJobs();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Zeroes the timeouts so that remaining reads and retries end quickly. It cancels the
		/// request and flushes the streams without closing them; Stop releases them.
		/// </summary>
		public void Abort()
		{
			IsFinished = true;
			IsAborted = true;

			this.UseMinimumTimeouts();

			HttpWorker.AsyncRequest.DisposeWaitHandle(Session);

			try
			{
				if (this.PendingRequest != null)
				{
					this.PendingRequest.Abort();
				}
			}
			catch
			{
			}

			if (ResponseStream != null)
			{
				try
				{
					ResponseStream.Flush();
				}
				catch
				{
				}
			}

			if (OutputStream != null)
			{
				try
				{
					OutputStream.Flush();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Interrupts the worker thread until the current transfer has stopped, then releases the streams.
		/// </summary>
		public void Stop()
		{
			// Set before any wait, so a worker still waiting for its response sees it too and the
			// interrupt that follows (DownloadManager.AbortThread) does not mark the job it
			// suspends as failed.
			IsAborted = true;
			// isIdle is false only while CopyResponseToFile is transferring. The loop waits until
			// that transfer has left its loop.
			while (!isIdle)
			{
				// A thread blocked in a sleep or a wait is interrupted each time round, so a stuck
				// read or retry pause ends.
				Thread.Sleep(150);

				try
				{
					if ((WorkerThread.ThreadState & ThreadState.WaitSleepJoin) != 0)
					{
						WorkerThread.Interrupt();
					}
				}
				catch
				{
				}
			}

			this.ReleaseStreams();
		}

		/// <summary>
		/// Save method 0 keeps the file name only, 1 puts it under a folder named by ExtractPath, 2
		/// under a folder named by GetFileNameFromUrl, and any other value keeps the whole URL,
		/// decoded unless links are localized. For a URL with host h ending in b.png, method 1
		/// gives h, the separator and b.png before ConvertPath.
		/// </summary>
		public static string BuildLocalPath(string url, SavePreference savePreference, bool isDirectory, char separator, MirroringPreference mirroring)
		{
			string path;
			bool normalized = false;

			// A directory URL ending in '/' gets a default name appended, or loses the slash when
			// it has a query.
			if (isDirectory && url[url.Length - 1] == '/')
			{
				if (url.IndexOf('?') == -1)
				{
					url = url + IntKeyResolver.MenuHeaderSource(387213259, 2, 5);
				}
				else
				{
					url = url.TrimEnd('/');
				}

				normalized = true;
			}

			if (savePreference.saveMethod == 0)
			{
				path = NormalizeUrl(ref url, mirroring.shouldLocalizeLinks);
				normalized = true;
			}
			else if (savePreference.saveMethod == 1)
			{
				path = ExtractPath(url) + separator + NormalizeUrl(ref url, mirroring.shouldLocalizeLinks);
				normalized = true;
			}
			else if (savePreference.saveMethod == 2)
			{
				string fileName = NormalizeUrl(ref url, mirroring.shouldLocalizeLinks);
				path = GetFileNameFromUrl(fileName) + separator + fileName;
				normalized = true;
			}
			else
			{
				path = mirroring.shouldLocalizeLinks ? url : System.Web.HttpUtility.UrlDecode(url);
			}

			return SiteCrawler.ConvertPath(path, url, isDirectory, normalized, separator, mirroring);
		}

		/// <summary>
		/// Throws when the combined path, resolved with Path.GetFullPath, does not start with the
		/// full save directory.
		/// </summary>
		public static string ResolveSavePath(string url, SavePreference savePreference, bool isDirectory, char separator, MirroringPreference mirroring)
		{
			string path = savePreference.saveDirectory + BuildLocalPath(url, savePreference, isDirectory, separator, mirroring);

			if (!IsInsideDirectory(path, savePreference.saveDirectory))
			{
				throw new IOException("The local path for the URL lies outside the save directory: " + url);
			}

			return path;
		}

		private static bool IsInsideDirectory(string path, string baseDirectory)
		{
			// An empty base means the current directory. The check is a case-insensitive prefix
			// match on full paths.
			string root = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
			string full = Path.GetFullPath(path);

			return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Returns the host part of a URL.
		/// </summary>
		public static string ExtractPath(string url)
		{
			url = url.TrimEnd('/');

			int start = url.IndexOf(':') + 3;

			if (start >= url.Length)
			{
				return StringCodec.ResolveString(7, '\u00a6', 1527787338);
			}

			int end = url.IndexOf('/', start);

			if (end == -1)
			{
				return url.Substring(start);
			}

			return url.Substring(start, end - start);
		}

		/// <summary>
		/// Returns the file name part of a URL, adding a default name where the URL names a folder or a host.
		/// </summary>
		public static string NormalizeUrl(ref string url, bool localizeLinks)
		{
			// A trailing slash appends a default name to url, through ref, and returns that
			// default.
			if (url[url.Length - 1] == '/')
			{
				url = url + IntKeyResolver.MenuHeaderSource(387213258, 5, 4);
				return IntKeyResolver.MenuHeaderSource(387213263, 16, 1);
			}

			int queryIndex = url.LastIndexOf('?');
			// Searches back from just before any query to the last '/'. The name returned below
			// keeps the query string.
			int index = queryIndex != -1 ? queryIndex - 1 : url.Length - 1;

			while (index > -1 && url[index] != '/')
			{
				index--;
			}

			if (index > -1 && index - 2 > -1 && url[index - 2] == ':')
			{
				url = url + '/' + IntKeyResolver.MenuHeaderSource(387213263, 10, 1);
				return IntKeyResolver.MenuHeaderSource(387213256, 31, 6);
			}

			string name = url.Substring(index + 1);

			if (localizeLinks)
			{
				return name;
			}

			return System.Web.HttpUtility.UrlDecode(name);
		}

		/// <summary>
		/// Returns the lower-case extension of a file name taken from a URL.
		/// </summary>
		public static string GetFileNameFromUrl(string url)
		{
			if (url[url.Length - 1] == '/')
			{
				return IntKeyResolver.MenuHeaderSource(387213273, 24, 3);
			}

			int queryIndex = url.LastIndexOf('?');
			// Post-increment compares the old index and then moves past the dot. For
			// "Pic.JPG?x=1", the dot is at 3, so the extension is "JPG", returned as "jpg".
			int dotIndex = queryIndex != -1 ? url.LastIndexOf('.', queryIndex) : url.LastIndexOf('.');

			if (dotIndex++ == -1)
			{
				return IntKeyResolver.MenuHeaderSource(387212805, 22, 2);
			}

			string extension = queryIndex != -1 ? url.Substring(dotIndex, queryIndex - dotIndex) : url.Substring(dotIndex);

			return extension.ToLower();
		}

		public string GetTempPath(string path)
		{
			// Keeps only the text after the last separator, placed in tmpDirectory with a fixed
			// suffix.
			int index = path.LastIndexOf(PathSeparator);

			return SavePolicy.tmpDirectory + Path.GetFileName(path.Substring(index + 1)) + StringCodec.ResolveString(3, '\u0082', 1527783735);
		}

		static DownloadWorker()
		{
			// Bootstrap runs before the limits are assigned, and every value is fixed when the
			// type loads.
			Bootstrap.Initialize();

			CompletedJobsLimit = 2000000;
			MaxRetries = 3;
			ShortSizeLimit = 50;
			ChunkSize = 150000;
			DefaultSizeLimit = 2000000;
			LargeSizeLimit = 300000;
			PathSeparator = PathConstants.Separator;
		}
	}
}

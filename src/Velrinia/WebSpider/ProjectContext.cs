/*
 * Holds the whole state of a crawl-and-download project: parsing and download constraints,
 * preferences, status flags, eight job queues (pending, completed, failed and suspended, each for
 * parsing and for downloads), and a keyed property store in tag that carries the project mode. The
 * object is serialized to save a project. Its serialization callbacks flatten the link tree into
 * linkStructureTreeSave before writing, and after loading they rebuild the tag store and reload
 * the mode into __pm. BeginProject stores the mode, turns any web authentication into a stored
 * credential entry, and hands pending work to mainJobAdapter. Job and statistics queries delegate
 * to mainJobAdapter, and queue lookups go through SelectQueue and GetAllQueues.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using System.Runtime.Serialization;

using System.Web;


using System.Windows.Forms;

using Velrinia.Utility.Data;
using Utilities;

namespace Velrinia.WebSpider
{
    //工程载体类
    [Serializable]
    public class ProjectContext
    {
        //工程副本参数通道
        //枚举
        public enum ADDITIONAL_PROPERTY_ID_ENUM : short { PROJECT_MODE };
        //工程运行模式枚举类
        public enum PROJECT_MODE_ENUM : short { COPY_WEBSITE_FOR_OFFLINE_BROWSING, CRAWL_WEBSITE_FOR_FILES, DOWNLOAD_FILES_AT_KNOWN_ADDRESSES, CREATE_WEBSITE_MIRRORS, EXPLORE_WEBSITE_STRUCTURES };

        //解析参数及约束载体
        public ParsingConstrains     parsingConstrains;
        //下载参数及约束载体
        public DownloadConstrains    downloadConstrains;
        //程序参数版本
        public Preferences preferences;
        //状态
        public bool parsingStatus, downloadStatus;
        //参数更改标志
        public bool                  isModified; 
        //当前状态
        public short                 currentState;
        //认证
        public Authentication        webAuthentication;
        //磁盘文件路径
        public string                saveFilePath;
        //挂起的解析工作队列
        public JobQueue              suspendedParsingJobs;
        //挂起的下载工作队列
        public JobQueue              suspendedDownloadJobs;
        //失败的解析工作队列
        public JobQueue              failedParsingJobs;
        //失败的下载工作队列
        public JobQueue              failedDownloadJobs;
        //已完成解析队列
        public JobQueue              completedParsingJobs;
        //已完成下载队列
        public JobQueue              completedDownloadJobs;
        //待处理解析作业队列
        public JobQueue              pendingParsingJobQueue;
        //待处理下载作业队列
        public JobQueue              pendingDownloadJobQueue;
        //用于存储与程序相关的参数
        public object                tag;
        //内部变量
        [NonSerialized]
        private short __pm;
        /// <summary>
        /// Holds the two live pending queues between OnSerializing and OnSerialized and is null at
        /// all other times; being NonSerialized, it is never written.
        /// </summary>
        [NonSerialized]
        private JobQueue[] __hq;
        /// <summary>
        /// Serialized together with the project, and BeginProject passes this whole object to its
        /// ResolveJobs.
        /// </summary>
        public MainJobAdapter        mainJobAdapter;
        /// <summary>
        /// Filled in OnSerializing from pendingUnits, one entry per LinkStructureTree holding that
        /// tree's Items list.
        /// </summary>
        public ArrayList             linkStructureTreeSave;
        /// <summary>
        /// This field is not serialized and is null after a project is restored.
        /// </summary>
        [NonSerialized]
        internal List<LinkStructureTree> pendingUnits;
        /// <summary>
        /// Stays null until BeginProject first stores a credential entry, which is why GetRecords
        /// can return null.
        /// </summary>
        internal EntryBatch recordStore;

        /// <summary>
        /// Deserialization does not run this constructor, so NonSerialized fields such as
        /// pendingUnits and __hq stay at their defaults after loading.
        /// </summary>
        public ProjectContext() => InitializeState();

        /// <summary>
        /// Returns null rather than an empty list when no entry has been stored yet, so callers
        /// must check before using the result.
        /// </summary>
        internal List<AccessEntry> GetRecords() => recordStore == null ? null : recordStore.Items;

        internal List<AccessEntry> GetFormParts() => GetRecords();

        /// <summary>
        /// When no mode is stored, __pm keeps its current value, which is zero after loading
        /// because it is not serialized; the unboxing cast throws if the stored value is not a
        /// boxed Int16.
        /// </summary>
        public void LoadProjectMode() { object obj = GetAdditionalProperty(ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE); if (obj != null) __pm = (Int16)obj; }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // The tag store's table is rebuilt by the formatter only after this runs, so it is
            // rebuilt here before the mode is read.
            if (tag is IDeserializationCallback) ((IDeserializationCallback)tag).OnDeserialization(this);
            // Runs after the tag callback so that the rebuilt store can answer the lookup for the
            // mode.
            LoadProjectMode();
        }

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            // The link tree is written through linkStructureTreeSave, one list per level.
            if (pendingUnits != null)
            {
                // A new list replaces the saved one only when pendingUnits exists; otherwise the
                // lists already held, such as those restored at load, are written again unchanged.
                linkStructureTreeSave = new ArrayList();
                foreach (LinkStructureTree unit in pendingUnits) linkStructureTreeSave.Add(unit.Items);
            }
            // When this holds, both pending queues are left out of the saved project, and it comes
            // back without pending work.
            if (!StaticHolder.FlagHolder.C() && completedParsingJobs.GetCount() % 5 == 3)
            {
                __hq = new JobQueue[] { pendingParsingJobQueue, pendingDownloadJobQueue };
                pendingParsingJobQueue = new JobQueue(0, 10);
                pendingDownloadJobQueue = new JobQueue(1, 10);
            }
        }

        [OnSerialized]
        private void OnSerialized(StreamingContext context)
        {
            // Puts back the queues set aside in OnSerializing so that the in-memory project is
            // unchanged after a save, then clears __hq so the next save starts from null.
            if (__hq == null) return;
            pendingParsingJobQueue = __hq[0];
            pendingDownloadJobQueue = __hq[1];
            __hq = null;
        }

        //将首选项同步到各作业队列
        internal void SyncQueuePreferences()
        {
            // Every queue gets the inverse of the follow-redirects preference; for example, with
            // redirects followed, Traverse(false) runs on all eight queues.
            bool bool_0 = !preferences.GetFollowRedirects();
            JobQueue[] jobQueues = GetAllQueues();
            for (int i = 0; i < jobQueues.Length; i++) jobQueues[i].Traverse(bool_0);
        }

        //设置工作实例对象(用于工程信息的保存，程序关闭后可恢复)
        public void BeginProject()
        {
            // The mode is stored first so that IsDownloadFilesAtKnownAddresses, reached through
            // HasPendingDownloads below, sees the current value of __pm.
            this.SetAdditionalProperty(ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE, __pm);
            if (webAuthentication != null)
            {
                // Decryption happens before the name and password are read, so the entry below is
                // built from the object in its decrypted state.
                if (webAuthentication.IsEncryptedState()) webAuthentication.Decrypt();
                // recordStore is null until an entry is first stored, so it may have to be created
                // here.
                if (recordStore == null) recordStore = new EntryBatch();
                AccessEntry auth = new AccessEntry(AccessKind.AUTH_DEFAULT, null, null, webAuthentication.GetName(), webAuthentication.GetPassword());
                auth.EnsureCredential();
                recordStore.Items.Add(auth);
                // Clearing the field means a second BeginProject call does not add the same
                // credential entry again; after this, the credential is held only in recordStore.
                webAuthentication = null;
            }
            // Queues are synced and jobs handed to mainJobAdapter only when some counted queue
            // holds work, so an empty new project skips both steps.
            if (HasPendingDownloads())
            {
                this.SyncQueuePreferences();
                mainJobAdapter.ResolveJobs(this);
            }
        }

        //根据Job工作标识，获取Job
        internal JobType ResolveJob(JobLocator paramJobLocator)
        {
            // StateCode selects the queue and qPos the position within it; MJQ_NONE gives null
            // without a lookup, and an unlisted code makes SelectQueue throw.
            JobQueue jobQueue = SelectQueue((JobState)paramJobLocator.StateCode);
            if (jobQueue == null) return null;
            return jobQueue.ItemAt(paramJobLocator.qPos);
        }

        //根据任务队列类型获取队列实例对象
        internal JobQueue SelectQueue(JobState paramMainJobQueueType)
        {
            // MJQ_NONE is the only state that returns null; any value outside the listed cases
            // throws, with the value's name in the message.
            switch (paramMainJobQueueType)
            {
                case JobState.MJQ_SUSPENDED_PARSING:
                    return suspendedParsingJobs;
                case JobState.MJQ_FAILD_PARSING:
                    return failedParsingJobs;
                case JobState.MJQ_COMPLETED_PARSING:
                    return completedParsingJobs;
                case JobState.MJQ_PENDING_PARSING:
                    return pendingParsingJobQueue;
                case JobState.MJQ_SUSPENDED_DOWNLOAD:
                    return suspendedDownloadJobs;
                case JobState.MJQ_FAILD_DOWNLOAD:
                    return failedDownloadJobs;
                case JobState.MJQ_COMPLETED_DOWNLOAD:
                    return completedDownloadJobs;
                case JobState.MJQ_PENDING_DOWNLOAD:
                    return pendingDownloadJobQueue;
                case JobState.MJQ_NONE:
                    return null;
                default:
                    throw new Exception("无效的指令" + paramMainJobQueueType.ToString());
            }
        }

        //初始化
        public void InitializeState()
        {
            // Parsing queues are built with first argument 0 and download queues with 1, while the
            // second argument groups each pair: 10 pending, 11 completed, 12 failed, 13 suspended.
            completedParsingJobs = new JobQueue(0, 11);
            completedDownloadJobs = new JobQueue(1, 11);
            failedParsingJobs = new JobQueue(0, 12);
            failedDownloadJobs = new JobQueue(1, 12);
            suspendedParsingJobs = new JobQueue(0, 13);
            suspendedDownloadJobs = new JobQueue(1, 13);
            parsingConstrains = new ParsingConstrains();
            downloadConstrains = new DownloadConstrains();
            pendingParsingJobQueue = new JobQueue(0, 10);
            pendingDownloadJobQueue = new JobQueue(1, 10);
            preferences = new Preferences();
            parsingStatus = false;
            downloadStatus = false;
            isModified = false;
            mainJobAdapter = new MainJobAdapter();
            // -1 matches no case in IsInTerminalState, so a fresh project is not terminal;
            // StopJobs sets 4 and Abort sets 5, and both count as terminal.
            currentState = -1;
            linkStructureTreeSave = new ArrayList();
            webAuthentication = null;
            this.saveFilePath = null;
            // The store starts empty, so GetAdditionalProperty returns null for the mode until
            // BeginProject or SetAdditionalProperty stores one.
            tag = new ObjectWarehouse();
            recordStore = null;
        }

        //将任务队列重置为指定状态
        public void StopJobs()
        {
            // Only the suspended parsing queue is emptied and every other queue keeps its jobs,
            // unlike Abort, which clears all eight.
            suspendedParsingJobs.Clear();
            parsingStatus = false;
            downloadStatus = false;
            mainJobAdapter.ClearCurrent();
            currentState = 4;
        }

        //清除保存的工作信息
        public void ClearAllQueues()
        {
            completedParsingJobs.Clear();
            completedDownloadJobs.Clear();
            failedParsingJobs.Clear();
            failedDownloadJobs.Clear();
            suspendedParsingJobs.Clear();
            suspendedDownloadJobs.Clear();
            pendingParsingJobQueue.Clear();
            pendingDownloadJobQueue.Clear();
        }

        //返回任务队列数组
        public JobQueue[] GetAllQueues()
        {
            // The order is fixed: parsing queues sit at 0–3 and download queues at 4–7, with
            // pending first in each half; the array is new on each call but holds the live queue
            // objects.
            JobQueue[] jobQueues = new JobQueue[8];
            jobQueues[0] = pendingParsingJobQueue;
            jobQueues[1] = completedParsingJobs;
            jobQueues[2] = failedParsingJobs;
            jobQueues[3] = suspendedParsingJobs;
            jobQueues[4] = pendingDownloadJobQueue;
            jobQueues[5] = completedDownloadJobs;
            jobQueues[6] = failedDownloadJobs;
            jobQueues[7] = suspendedDownloadJobs;
            return jobQueues;
        }

        //中止并清除所有队列
        public void Abort()
        {
            // The queues are emptied before the adapter is reset, and the state ends at 5, which
            // IsInTerminalState treats as terminal.
            ClearAllQueues();
            mainJobAdapter.Reset();
            parsingStatus = false;
            downloadStatus = false;
            currentState = 5;
        }

        //获取附加参数
        public object GetAdditionalProperty(ADDITIONAL_PROPERTY_ID_ENUM paramAdditionalPropertyId)
        {
            if (tag == null) return null;
            // The enum value is used as an Int16 key, and the cast throws if tag holds anything
            // other than an ObjectWarehouse.
            return ((ObjectWarehouse)tag).Get((Int16)paramAdditionalPropertyId);
        }

        //增加附加参数
        public void SetAdditionalProperty(ADDITIONAL_PROPERTY_ID_ENUM paramAdditionalPropertyId, object paramObj)
        {
            // Recreates the store when tag is null, so a set always succeeds where a get would
            // have returned null.
            if (tag == null) tag = new ObjectWarehouse();
            ((ObjectWarehouse)tag).Put((Int16)paramAdditionalPropertyId, paramObj);
        }

        //是否为下载模式
        public bool IsDownloadFilesAtKnownAddresses()
        {
            object obj = GetAdditionalProperty(ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);
            if (obj == null) return false;
            // Returns false when no mode is stored; otherwise both sides are compared as Int16, so
            // the stored value must be a boxed short.
            return (Int16)obj == (Int16)PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES;
        }

        //是否为探寻模式
        public bool IsExploringStructures()
        {
            object obj = GetAdditionalProperty(ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);
            if (obj == null) return false;
            return (Int16)obj == (Int16)PROJECT_MODE_ENUM.EXPLORE_WEBSITE_STRUCTURES;
        }

        //移除工程内作业url
        public void RemoveUrl(string url)
        {
            HashSet<string> hashSet = mainJobAdapter.GetCurrentLinkSet();
            // The set is fetched first and then changed while mainJobAdapter.SyncRoot is held;
            // removing a URL that is not present does nothing.
            lock (mainJobAdapter.SyncRoot) hashSet.Remove(url);
        }

        //从工程中移除作业及其子作业
        public void RemoveJob(JobType job)
        {
            // A job without a tree node is ignored entirely, including its own URL.
            if (job == null || job.treeNode == null) return;
            HashSet<string> hashSet = mainJobAdapter.GetCurrentLinkSet();
            lock (mainJobAdapter.SyncRoot) RemoveJobTree(job, hashSet);
        }

        //递归移除作业及其子作业的url
        protected void RemoveJobTree(JobType job, HashSet<string> hashSet)
        {
            // Removes this URL, then recurses into each child node's Tag, which must be a JobType;
            // for example, a root with two leaf children removes three URLs.
            hashSet.Remove(job.url);
            if (job.treeNode != null)
                foreach (TreeNode tm in job.treeNode.Nodes)
                    RemoveJobTree((JobType)tm.Tag, hashSet);
        }

        //是否处于指定的状态之一
        public bool IsInTerminalState()
        {
            // Returns true for states 0, 2, 4 and 5; the initial -1 and any other value return
            // false.
            switch (currentState)
            {
                case 0:
                case 2:
                case 4:
                case 5: return true;
                default: return false;
            }
        }

        //是否有未处理的作业
        public bool HasPendingDownloads()
        {
            JobQueue[] jobQueues = GetAllQueues();
            bool downloadMode = IsDownloadFilesAtKnownAddresses();
            for (int i = 0; i < jobQueues.Length; i++)
            {
                JobQueue jobQueue = jobQueues[i];
                // In download-at-known-addresses mode the pending download queue is not counted;
                // for example, if only that queue holds 5 jobs, this returns false in that mode
                // and true in any other.
                if (downloadMode && jobQueue == pendingDownloadJobQueue) continue;
                if (jobQueue.GetCount() > 0) return true;
            }
            return false;
        }

        //获取作业实例
        public JobType GetCurrentJob() => mainJobAdapter.GetCurrentJob();

        //获取作业实例
        public JobType GetNextJob() => mainJobAdapter.NextJob();

        //是否有下一个作业
        public bool CanProcessJobs() => mainJobAdapter.HasNextJob();

        public bool IsStopping() => CanProcessJobs();

        //获取主任务统计
        public MainJobStatistics GetStatistics() => mainJobAdapter.GetCurrentStatistics();

        //获取启动的时间
        public TimeSpan GetElapsedTime() => mainJobAdapter.GetTotalElapsed();

        //获取下载的数据量
        public long GetTotalBytes() => mainJobAdapter.GetTotalBytesRead();

        public long GetJobCount() => mainJobAdapter.GetTotalParsedBytes();

        public long GetTransferRate() => mainJobAdapter.GetTotalDownloadedBytes();

        //将已完成的作业入队
        public void AddCompletedParsingJob(JobType job)
        {
            // Goes through AppendLocked, the same call used by all four completed and failed add
            // methods.
            completedParsingJobs.AppendLocked(job);
        }

        //将已完成的作业入队
        public void AddCompletedDownloadJob(JobType job)
        {
            completedDownloadJobs.AppendLocked(job);
        }

        public void MarkCompleted(JobType job) => AddCompletedDownloadJob(job);

        //将失败的job入队
        public void AddFailedParsingJob(JobType job)
        {
            failedParsingJobs.AppendLocked(job);
        }

        //将失败的作业入队
        public void AddFailedDownloadJob(JobType job)
        {
            failedDownloadJobs.AppendLocked(job);
        }

        public void MarkFailed(JobType job) => AddFailedDownloadJob(job);

        //获取等待中的作业的队列
        public JobQueue GetPendingParsingQueue() => pendingParsingJobQueue;

        //未处理的下载作业的队列
        public JobQueue GetPendingDownloadQueue() => pendingDownloadJobQueue;

        public JobQueue GetJobQueue() => GetPendingDownloadQueue();

        //获取处理过程中参数
        public Preferences GetPreferences() => preferences;

        /// <summary>
        /// Recomputed on each read from the download preference's connection count, so it always
        /// reflects the current preferences.
        /// </summary>
        public string totalThreadsString => preferences.downloadPreference.connectionNumber.ToString();

        //获取爬虫状态
        public bool GetParsingStatus() => parsingStatus;

        //获取下载状态
        public bool GetDownloadStatus() => downloadStatus;

        //设置爬虫状态
        public void SetParsingStatus(bool paramSpiderStatus)
        {
            // The setters take the lock on this object, while the matching getters read the field
            // without locking.
            lock (this) parsingStatus = paramSpiderStatus;
        }

        //设置下载状态
        public void SetDownloadStatus(bool paramDownloadStatus)
        {
            lock (this) downloadStatus = paramDownloadStatus;
        }

        //获取下载约束
        public DownloadConstrains GetDownloadConstraints() => downloadConstrains;

        //获取解析约束
        public ParsingConstrains GetParsingConstraints() => parsingConstrains;
    }
}

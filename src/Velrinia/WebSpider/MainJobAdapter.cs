/*
 * Keeps a crawl's jobs, per-job statistics and per-job sets of already-parsed links as three lists
 * aligned by position, plus a cursor (currentJobIndex) that marks the job in progress. NextJob,
 * AdvanceIndex and RetreatIndex move the cursor, and the Get…Current members read the entries at
 * it. Saving goes through ArrayList fields: OnSerializing fills them, OnSerialized drops them, and
 * OnDeserialization copies them back into the typed lists. ResolveJobs and FlattenHolders work on
 * what BuildLookups built, and ReleaseLookups discards it. Most link-set reads and writes lock
 * SyncRoot, while cursor moves lock the instance itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Utilities;
#pragma warning disable 1591

namespace Velrinia.WebSpider
{
    /// <summary>
    /// The typed lists are NonSerialized, so IDeserializationCallback is used to rebuild them once
    /// the whole object graph has been read.
    /// </summary>
    [Serializable]
    public class MainJobAdapter : IDeserializationCallback
    {
        /// <summary>
        /// A value of -1 means no job has started. NextJob moves it up to __jl.Count - 1, and
        /// AdvanceIndex can push it to __jl.Count, where the Get…Current methods return null.
        /// </summary>
        protected int currentJobIndex;
        /// <summary>
        /// The ArrayList fields are what saved projects hold; after loading, their contents
        /// are copied into the typed lists below.
        /// </summary>
        protected ArrayList mainJobList;
        protected ArrayList mainJobStatisticsList;
        protected ArrayList mainJobParsedLinkHistoryList;

        /// <summary>
        /// Jobs in crawl order. Job i matches statistics i in __sl and link set i in
        /// ParsedLinkSets, and RemoveJobByUrl and ReplaceJob keep those indexes in step.
        /// </summary>
        [NonSerialized]
        private IList<JobType> __jl;

        /// <summary>
        /// BuildLookups puts one locator here per job, or null for a job whose queue is null.
        /// ResolveJobs reads them by the same index.
        /// </summary>
        [NonSerialized]
        private IList<JobLocator> __jLocs;

        [NonSerialized]
        private IList<MainJobStatistics> __sl;

        /// <summary>
        /// Wrappers around each link set. BuildLookups builds them and FlattenHolders turns them
        /// back into ParsedLinkSets.
        /// </summary>
        [NonSerialized]
        private IList<StringSetHolder> __hml;

        /// <summary>
        /// The links already parsed for each job, indexed by job. The list is not serialized
        /// directly: saving converts it through mainJobParsedLinkHistoryList.
        /// </summary>
        [NonSerialized]
        internal IList<HashSet<String>> ParsedLinkSets;

        /// <summary>
        /// Reads and writes the same list as ParsedLinkSets.
        /// </summary>
        internal IList<HashSet<String>> __hl { get { return ParsedLinkSets; } set { ParsedLinkSets = value; } }

        public Object tag;

        void IDeserializationCallback.OnDeserialization(Object o_)
        {
            // The formatter does not run constructors or field initializers, so without this line
            // SyncRoot would be null after loading.
            SyncRoot = new Object();

            // When a saved list is null, its typed list is left untouched.
            if (mainJobList != null)
            {
                __jl = new List<JobType>();
                foreach (JobType jt_ in mainJobList)
                    __jl.Add(jt_);
            }

            if (mainJobStatisticsList != null)
            {
                __sl = new List<MainJobStatistics>();
                foreach (MainJobStatistics mjs_ in mainJobStatisticsList)
                    __sl.Add(mjs_);
            }

            if (mainJobParsedLinkHistoryList != null)
            {
                ParsedLinkSets = new List<HashSet<String>>();

                foreach (Hashtable h_ in mainJobParsedLinkHistoryList)
                {
                    if (h_ != null)
                        h_.OnDeserialization(o_);
                    // A null Hashtable still yields an empty set, which keeps link set i aligned
                    // with job i.
                    HashSet<String> hs_ = new HashSet<String>();

                    if (h_ != null)
                        if (h_.Keys != null)
                            foreach (String s_ in h_.Keys)
                                hs_.Add(s_);

                    ParsedLinkSets.Add(hs_);
                }
            }
        }  

        /// <summary>
        /// Fills the ArrayList fields from the typed lists so the formatter writes them; each link
        /// set is saved as a Hashtable of its links.
        /// </summary>
        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            mainJobList = new ArrayList((ICollection)__jl);
            mainJobStatisticsList = new ArrayList((ICollection)__sl);
            mainJobParsedLinkHistoryList = new ArrayList();

            foreach (HashSet<String> hs_ in ParsedLinkSets)
            {
                Hashtable h_ = new Hashtable();

                if (hs_ != null)
                    foreach (String s_ in hs_)
                        h_[s_] = null;

                mainJobParsedLinkHistoryList.Add(h_);
            }
        }

        [OnSerialized]
        private void OnSerialized(StreamingContext context)
        {
            // The ArrayLists are needed only while writing, so they are dropped once saving ends.
            // The next save rebuilds them.
            mainJobList = null;
            mainJobStatisticsList = null;
            mainJobParsedLinkHistoryList = null;
        }

        public void BuildLookups()
        {
            // When the job list is null or empty, __jLocs keeps whatever it held before.
            if (__jl != null && __jl.Count > 0)
            {
                __jLocs = new List<JobLocator>();

                foreach (JobType j_ in __jl)
                    __jLocs.Add(j_.queue == null ? null : new JobLocator(j_));
            }

            if (ParsedLinkSets != null && ParsedLinkSets.Count > 0)
            {
                __hml = new List<StringSetHolder>();

                foreach (HashSet<String> h_ in ParsedLinkSets)
                    __hml.Add(new StringSetHolder(h_));
            }
        }

        public void ReleaseLookups()
        {
            if (__jLocs != null)
            {
                __jLocs.Clear();
                __jLocs = null;
            }

            if (__hml != null)
            {
                __hml.Clear();
                __hml = null;
            }
        }

        internal void ResolveJobs(ProjectContext pc_)
        {
            // Locator i is matched to job i, so the job list must keep its length between
            // BuildLookups and this call.
            if (__jLocs == null || __jLocs.Count <= 0)
                return;

            for (int i_ = 0; i_ < __jLocs.Count; i_++)
            {
                JobType j_ = pc_.ResolveJob(__jLocs[i_]);

                // A null result leaves the existing job in place.
                if (j_ != null)
                    __jl[i_] = j_;
            }
        }

        public void FlattenHolders()
        {
            if (__hml == null || __hml.Count <= 0)
                return;

            // Rebuilds the list from the holders' Links. The cast throws if a holder's Links was
            // replaced with something other than a HashSet<String>.
            ParsedLinkSets = new List<HashSet<String>>();

            foreach (StringSetHolder h_ in __hml)
                ParsedLinkSets.Add((HashSet<String>)h_.Links);

            __hml.Clear();
            __hml = null;
        }

        /// <summary>
        /// The one-argument constructor keeps the given set itself, so changes made through Links
        /// show up in ParsedLinkSets.
        /// </summary>
        internal sealed class StringSetHolder
        {
            public System.Collections.Generic.ICollection<String> Links;

            public StringSetHolder()
            {
                Links = new HashSet<String>();
            }

            public StringSetHolder(HashSet<String> h_)
            {
                Links = h_;
            }
        }



        [NonSerialized]
        internal Object SyncRoot = new Object();

        public MainJobAdapter()
        {
            currentJobIndex = -1;
            __jl = new List<JobType>();
            __jLocs = new List<JobLocator>();
            __sl = new List<MainJobStatistics>();
            ParsedLinkSets = new List<HashSet<String>>();
        }

        public void AddJob(JobType jt_)
        {
            __jl.Add(jt_);
        }

        /// <summary>
        /// Ensures the current job has a statistics entry. Unless onlyIfMissing_ is true and a link
        /// set already exists at the cursor, it also appends a fresh empty link set.
        /// </summary>
        public void ComputeBatchSize(Boolean onlyIfMissing_)
        {
            lock (this)
            {
                // GetCurrentStatistics returns null when the cursor is -1 or past the end of __sl,
                // so each such call appends one entry. The entry lands at currentJobIndex only
                // when __sl.Count equals currentJobIndex beforehand.
                if (GetCurrentStatistics() == null)
                    __sl.Add(new MainJobStatistics());

                if (!onlyIfMissing_ || GetCurrentLinkSet() == null)
                {
                    Int32 maxInits_ = 1000000;
                    Int32 minMaxInits_ = 1000;

                    if (currentJobIndex > 0)
                    {
                        Double totalHashsets_ = 0;
                        Double hashsetCount_ = 0;
                        Int32 index_ = 0;
                        HashSet<String> hs_;

                        while (index_ < currentJobIndex)
                        {
                            if ((hs_ = ParsedLinkSets[index_]) != null)
                            {
                                totalHashsets_ += hs_.Count;
                                hashsetCount_++;
                            }

                            index_++;
                        }

                        maxInits_ = (Int32) (totalHashsets_ / hashsetCount_ / 0.72);

                        if (maxInits_ < minMaxInits_)
                            maxInits_ = minMaxInits_;
                    }

                    // The new set is appended at the end. For example, with the cursor at 2 and
                    // two existing sets, the new set gets index 2 and matches the current job.
                    ParsedLinkSets.Add(new HashSet<String>());
                }
            }
        }

        /// <summary>
        /// Leaves an existing current link set alone.
        /// </summary>
        public void RefreshBatchSize()
        {
            ComputeBatchSize(true);
        }

        public void RemoveJobByUrl(String url_)
        {
            lock (this)
            {
                Int32 i_ = IndexOfUrl(url_);

                if (i_ != -1)
                {
                    __jl.RemoveAt(i_);

                    // Statistics and link sets can be shorter than the job list, so each removal
                    // is bounds-checked.
                    if (i_ < __sl.Count)
                        __sl.RemoveAt(i_);

                    if (i_ < ParsedLinkSets.Count)
                        ParsedLinkSets.RemoveAt(i_);

                    // Keeps the cursor on the same job: with the cursor at 3, removing index 1
                    // makes it 2. Removing the current job itself moves the cursor back one, so
                    // NextJob then returns the job that followed it.
                    if (i_ <= currentJobIndex)
                        currentJobIndex--;
                }
            }
        }

        public void T(String url_) { RemoveJobByUrl(url_); }

        protected Int32 IndexOfUrl(String url_)
        {
            Int32 i_ = 0;
            // The query and each stored URL both pass through NormalizePathText before
            // OptionsPanel.MatchesText compares them. The first matching index wins, and -1 means
            // no match.
            url_ = NetworkUtilities.NormalizePathText(url_, 800, 'Ͳ');

            while (i_ < __jl.Count)
            {
                if (OptionsPanel.MatchesText(NetworkUtilities.NormalizePathText(__jl[i_].url, 653, '˟'), url_, 125, 75))
                    return i_;

                i_++;
            }

            return -1;
        }

        public Int32 IndexOfJob(JobType jt_)
        {
            return __jl.IndexOf(jt_);
        }

        /// <summary>
        /// Empties all three parallel lists and puts the cursor back to -1.
        /// </summary>
        public void ClearAll()
        {
            __jl.Clear();
            __sl.Clear();
            ParsedLinkSets.Clear();
            currentJobIndex = -1;
        }

        public JobType FindJobByUrl(String url_)
        {
            Int32 i_ = IndexOfUrl(url_);

            if (i_ == -1)
                return null;
            else
                return __jl[i_];
        }

        public JobType GetJob(String url_) { return FindJobByUrl(url_); }

        public JobType[] ToJobArray()
        {
            JobType[] jt_;

            // Otherwise copies into a new array, so changing the array does not change the list.
            if (__jl == null)
                return null;
            else
            {
                jt_ = new JobType[__jl.Count];

                Int32 i_ = 0;

                while (i_ < __jl.Count)
                {
                    jt_[i_] = __jl[i_];
                    i_++;
                }

                return jt_;
            }
        }

        public JobType[] N() { return ToJobArray(); }

        public String[] GetUrls()
        {
            String[] ss_;
            // Returns null, not an empty array, when there are no jobs.
            if (__jl.Count > 0)
            {
                ss_ = new String[__jl.Count];

                Int32 i_ = 0;

                while (i_ < __jl.Count)
                {
                    ss_[i_] = __jl[i_].url;
                    i_++;
                }

                return ss_;
            }

            return null;
        }

        public String[] H() { return GetUrls(); }

        public Int32 GetJobCount()
        {
            if (__jl != null)
                return __jl.Count;

            return 0;
        }

        public Int32 r() { return GetJobCount(); }

        public String[] GetProcessedUrls()
        {
            // Returns the URLs of jobs 0 through the cursor, clipped to the job count. With five
            // jobs, a cursor of 2 gives three URLs and a cursor of 7 gives five.
            if (currentJobIndex == -1)
                return null;
            else
            {
                String[] ss_ = new String[Math.Min(currentJobIndex + 1, __jl.Count)];
                Int32 i_ = 0;

                while (i_ < ss_.Length)
                {
                    ss_[i_] = __jl[i_].url;
                    i_++;
                }

                return ss_;
            }
        }

        public JobType GetCurrentJob()
        {
            // Null before the first job, and again after AdvanceIndex has moved past the last one.
            if (currentJobIndex == -1)
                return null;

            if (currentJobIndex >= __jl.Count)
                return null;

            return __jl[currentJobIndex];
        }

        public MainJobStatistics GetCurrentStatistics()
        {
            if (currentJobIndex == -1)
                return null;
            else if (currentJobIndex >= __sl.Count)
                return null;

            return (MainJobStatistics) __sl[currentJobIndex];
        }

        public void Reset()
        {
            // Restarts from the beginning. The link sets are emptied but kept, so their indexes
            // stay aligned with the jobs.
            currentJobIndex = -1;

            foreach (JobType j_ in __jl)
                if (j_ is Job2)
                    ((Job2) j_).lastModified = null;

            foreach (MainJobStatistics mjs_ in __sl)
                mjs_.Reset();

            foreach (HashSet<String> h_ in ParsedLinkSets)
                h_.Clear();
        }

        public void ClearCurrent()
        {
            if (currentJobIndex == -1)
                return;

            // This check runs before the clamp, so when the cursor is past the end, no job's
            // lastModified is cleared.
            if (GetCurrentJob() is Job2)
                ((Job2) GetCurrentJob()).lastModified = null;

            // Clamps the cursor: with four jobs, a cursor of 4 becomes 3, and the statistics and
            // link set at 3 are then reset.
            if (currentJobIndex >= __jl.Count)
                currentJobIndex = __jl.Count - 1;

            GetCurrentStatistics().Reset();
            GetCurrentLinkSet().Clear();
        }

        /// <summary>
        /// With byTree_, walks up from the job's TreeNode to the root and returns the job in the
        /// root's Tag, throwing if that job is not in this list. Otherwise returns the first job
        /// whose link set already contains the normalized URL of jt_.
        /// </summary>
        public JobType FindNextJob(JobType jt_, Boolean byTree_)
        {
            if (byTree_)
            {
                TreeNode tn_;

                if (jt_ == null)
                    return null;

                if (jt_.treeNode == null)
                    return null;
                else
                    tn_ = jt_.treeNode;

                while (tn_.Parent != null)
                    tn_ = tn_.Parent;

                if (tn_.Tag == null)
                    return null;

                if (IndexOfJob((JobType) tn_.Tag) == -1)
                    throw new Exception(Util.GetMessage(0xC3));

                return (JobType) tn_.Tag;
            }
            else
            {
                Int32 i_ = 0;
                HashSet<String> hs_;
                String url1_;

                while (i_ < ParsedLinkSets.Count)
                {
                    hs_ = ParsedLinkSets[i_];
                    // On this branch jt_ must not be null, because its url is read on every pass.
                    url1_ = CrawlController.NormalizeUrl(jt_.url);

                    // SetContains takes no lock.
                    if (SetContains(hs_, ref url1_))
                        return __jl[i_];

                    i_++;
                }

                return null;
            }
        }

        public JobType Q(JobType jt_, Boolean byTree_) { return FindNextJob(jt_, byTree_); }

        public JobType NextJob()
        {
            // Moves the cursor forward one and returns that job. Otherwise returns null and leaves
            // the cursor where it is. HasNextJob locks the same object again, which Monitor allows
            // on the same thread.
            lock (this)
            {
                if (HasNextJob())
                    currentJobIndex++;
                else
                    return null;

                return __jl[currentJobIndex];
            }
        }

        public void AdvanceIndex()
        {
            lock (this)
            {
                // Lets the cursor reach __jl.Count, one past the last job. With three jobs, 2
                // becomes 3, and further calls stay at 3.
                if (currentJobIndex < __jl.Count)
                    currentJobIndex++;
            }
        }

        public void RetreatIndex()
        {
            lock (this)
            {
                // The cursor never drops below -1.
                if (currentJobIndex <= -1)
                    return;
                else                
                    currentJobIndex--;
            }
        }

        public Boolean HasNextJob()
        {
            lock (this)
            {
                // With no jobs, Count - 1 is -1, so nothing is next even at cursor -1.
                if (currentJobIndex < (__jl.Count - 1))
                    return true;
            }

            return false;
        }

        public Boolean ContainsUrl(String url_)
        {
            if (IndexOfUrl(url_) != -1)
                return true;

            return false;
        }

        public Boolean ContainsJob(JobType jt_)
        {
            return __jl.Contains(jt_);
        }

        public Boolean Contains(JobType jt_) { return ContainsJob(jt_); }

        public Boolean I(JobType jt_) { return ContainsJob(jt_); }

        public Boolean ReplaceJob(JobType jt_, JobType replacement_)
        {
            // Returns true without doing anything when either argument is null, and false when jt_
            // is not listed.
            if (jt_ == null)
                return true;

            if (replacement_ == null)
                return true;

            if (!ContainsJob(jt_))
                return false;

            // The replacement takes the same index, so it keeps the old job's statistics and link
            // set.
            Int32 ji_ = __jl.IndexOf(jt_);
            __jl.RemoveAt(ji_);
            __jl.Insert(ji_, replacement_);
            return true;
        }

        public Boolean UpdateOne(JobType jt_, JobType replacement_) { return ReplaceJob(jt_, replacement_); }

        public TimeSpan GetTotalElapsed()
        {
            TimeSpan totalTime_ = new TimeSpan(0, 0, 0);

            // Sums every statistics entry, not only those up to the cursor. The three byte totals
            // below work the same way.
            foreach (MainJobStatistics jsjs_ in __sl)
                totalTime_ = totalTime_ + jsjs_.totalElapsedTime;

            return totalTime_;
        }

        public TimeSpan OU() { return GetTotalElapsed(); }

        public Int64 GetTotalBytesRead()
        {
            Int64 totalBytesRead_ = 0;

            foreach (MainJobStatistics jsjs_ in __sl)
                totalBytesRead_ += jsjs_.totalBytesRead;

            return totalBytesRead_;
        }

        public Int64 GetTotalParsedBytes()
        {
            Int64 totalBytesRead_ = 0;

            foreach (MainJobStatistics jsjs_ in __sl)
                totalBytesRead_ += jsjs_.totalCompletedParsingBytes;

            return totalBytesRead_;
        }

        public Int64 GetTotalDownloadedBytes()
        {
            Int64 totalBytesRead_ = 0;

            foreach (MainJobStatistics jsjs_ in __sl)
                totalBytesRead_ += jsjs_.totalCompletedDownloadBytes;

            return totalBytesRead_;
        }

        public HashSet<String> GetCurrentLinkSet()
        {
            if (currentJobIndex == -1)
                return null;
            else
            {
                if (currentJobIndex >= ParsedLinkSets.Count)
                    return null;

                return ParsedLinkSets[currentJobIndex];
            }
        }

        public Boolean CurrentSetContains(ref String path_)
        {
            // The cursor must index an existing link set, or the list indexer throws. Only the
            // lookup runs under the lock, and path_ is passed by ref but never changed.
            HashSet<String> hs_ = ParsedLinkSets[currentJobIndex];
            
            lock (SyncRoot)
                return hs_.Contains(path_);
        }

        public Boolean ContainsLinkInAnySet(ref String path_)
        {
            // Holds SyncRoot for the whole scan and returns on the first set that contains the
            // path.
            lock (SyncRoot)
                foreach (HashSet<String> hs_ in ParsedLinkSets)
                    if (hs_.Contains(path_))
                        return true;

            return false;
        }

        /// <summary>
        /// Static and takes no lock, unlike the instance lookups.
        /// </summary>
        public static Boolean SetContains(HashSet<String> hs_, ref String path_)
        {
            return hs_.Contains(path_);
        }

        public void AddToSetLocked(HashSet<String> hs_, ref String path_)
        {
            lock (SyncRoot)
                hs_.Add(path_);
        }

        internal void AddLinkSet(HashSet<String> hs_)
        {
            // Creates the list on first use, for example when the constructor has not run.
            if (ParsedLinkSets == null)
                ParsedLinkSets = new List<HashSet<String>>();

            ParsedLinkSets.Add(hs_);
        }

        internal void va(HashSet<String> hs_) { AddLinkSet(hs_); }

        internal HashSet<String> GetFirstLinkSet()
        {
            // Creates the list and a first empty set when they are absent, so index 0 always
            // exists.
            if (ParsedLinkSets == null)
                ParsedLinkSets = new List<HashSet<String>>();
            
            if (ParsedLinkSets.Count == 0)
                ParsedLinkSets.Add(new HashSet<String>());

            return ParsedLinkSets[0];
        }

        internal HashSet<String> Ox() { return GetFirstLinkSet(); }

        public void AddLinkToCurrent(ref String path_)
        {
            // Same precondition as CurrentSetContains: the cursor must index an existing set.
            HashSet<String> hs_ = ParsedLinkSets[currentJobIndex];

            lock (SyncRoot)
                hs_.Add(path_);
        }

        public void AddLinkToJob(ref String path_, JobType jt_)
        {
            // jt_ must be in the job list; otherwise IndexOfJob returns -1 and the indexer throws.
            // The same holds for the other per-job link-set methods below.
            HashSet<String> hs_ = ParsedLinkSets[IndexOfJob(jt_)];

            lock (SyncRoot)
                hs_.Add(path_);
        }

        public void J(ref String path_, JobType jt_) { AddLinkToJob(ref path_, jt_); }

        public void RemoveLinkFromCurrent(ref String path_)
        {
            HashSet<String> hs_ = ParsedLinkSets[currentJobIndex];

            lock (SyncRoot)
                hs_.Remove(path_);
        }

        public HashSet<String> GetLinkSetForJob(JobType jt_)
        {
            return ParsedLinkSets[IndexOfJob(jt_)];
        }

        public void RemoveLinkFromJob(ref String path_, JobType jt_)
        {
            HashSet<String> hs_ = GetLinkSetForJob(jt_);

            lock (SyncRoot)
                hs_.Remove(path_);
        }

        public void P(ref String path_, JobType jt_) { RemoveLinkFromJob(ref path_, jt_); }

        public void ClearLinkSetForJob(JobType jt_)
        {
            HashSet<String> hs_ = ParsedLinkSets[IndexOfJob(jt_)];

            lock (SyncRoot)
                hs_.Clear();
        }

        public void ClearAllLinkSets()
        {
            if (ParsedLinkSets == null)
                return;

            // The lock is taken once per set rather than for the whole loop, so other SyncRoot
            // users can run between sets.
            foreach (HashSet<String> hs_ in ParsedLinkSets)
                lock (SyncRoot)
                    hs_.Clear();
        }
    }
}

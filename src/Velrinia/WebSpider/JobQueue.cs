using System;
using System.Collections;
using System.Collections.Generic;
using Velrinia.WebSpider;
using System.Windows.Forms;
using Utilities;

namespace Velrinia.WebSpider {
    [Serializable]
    public class JobQueue : IEnumerable<JobType>, IEnumerator<JobType> {
        public short jobType;
        public short jobStatus;

        object IEnumerator.Current {
            get {
                return current;
            }
        }

        JobType IEnumerator<JobType>.Current {
            get {
                return current;
            }
        }

        protected int size = 0;
        protected JobType head = null;
        protected JobType tail = null;
        protected JobType current = null;
        public object tag = null;

        /// <summary>
        /// Gets the current JobType.
        /// </summary>
        public JobType CurrentJob {
            get {
                return current;
            }
        }

        public JobType h {
            get {
                return CurrentJob;
            }
        }

        /// <summary>
        /// Gets an enumerator for this queue.
        /// </summary>
        /// <returns>An enumerator for this queue.</returns>
        public IEnumerator<JobType> GetEnumerator() {
            // The queue is its own enumerator, so two enumerations at once share one cursor and
            // each call restarts the other.
            Reset();
            return this;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// Ends the current enumeration and releases the cursor; the jobs stay in the queue.
        /// </summary>
        void IDisposable.Dispose() {
            this.current = null;
        }

        /// <summary>
        /// Moves the enumerator to the next JobType in this queue.
        /// </summary>
        /// <returns>True if the enumerator was successfully moved to the next JobType.</returns>
        public bool MoveNext() {
            // A null cursor means enumeration already ran past the tail; it stays false until
            // Reset.
            if (current == null) return false;
            current = current.next;
            if (current == null) return false;
            return true;
        }

        /// <summary>
        /// Sets the enumerator to the beginning of the queue.
        /// </summary>
        public void Reset() {
            // The sentinel is a throwaway job whose next points at head, so the first MoveNext
            // lands on head; on an empty queue MoveNext returns false at once.
            current = new Job2(-1, null, null, null);
            current.next = head;
        }

        public JobQueue(short jobType, short jobStatus) {
            this.head = null; this.tail = null; this.size = 0;
            this.jobType = jobType; this.jobStatus = jobStatus;
        }

        /// <summary>
        /// For serializing purposes
        /// </summary>
        private JobQueue() {
            this.head = null; this.tail = null; this.size = 0;
        }

        public void Add(JobType j) {
            AppendLocked(j);
        }

        public void AppendLocked(JobType j) {
            if (j == null) return;
            lock (this) {
                // A job belongs to at most one queue, so it is first unlinked from whichever queue
                // holds it, which may be this one.
                if (j.queue != null) j.queue.Unlink(j);
                if (head == null) head = j;
                else {
                    tail.next = j;
                    j.previous = tail;
                }
                // Appending sets the job's queue last; Unlink relies on that field to find the
                // owning queue.
                tail = j; size++; j.queue = this;
            }
        }

        public void X(JobType j) {
            AppendLocked(j);
        }

        public void EnqueueEntries(short type, System.Collections.Generic.List<ConfigEntry> jqs) {
            // The lock is taken again inside AppendLocked; C# monitors are reentrant on the same
            // thread, so this nests rather than deadlocks.
            lock (this) {
                int s = jqs.Count;
                for (int i = 0; i < s; i++) {
                    ConfigEntry jq = jqs[i];
                    AppendLocked(new Job2(type, jq.Name, jq.Value, null));
                }
            }
        }

        /// <summary>
        /// Returns the item at the head of the queue and remove it.
        /// Returns null if queue is empty.
        /// </summary>
        public JobType Dequeue() {
            JobType j;
            lock (this) {
                if (head == null) return null;
                j = head;
                head = head.next;
                if (head == null) tail = null;
                else head.previous = null;
                // Cutting both links stops a dequeued job from keeping its neighbours reachable or
                // being walked as part of the queue.
                j.previous = null;
                j.next = null;
                size--;
                j.queue = null;
            }
            return j;
        }

        /// <summary>
        /// Gets the item at the head of the queue without removing it from the queue.
        /// </summary>
        /// <returns>The item at the front of the queue. Null if empty.</returns>
        public JobType Peek() {
            JobType h;
            lock (this) {
                h = head;
            }
            return h;
        }

        /// <summary>
        /// Gets the number of items in the queue.
        /// </summary>
        /// <returns>The number of items in the queue.</returns>
        public int GetCount() {
            int result;
            lock (this) {
                result = size;
            }
            return result;
        }

        public int H() {
            return GetCount();
        }

        public int N() {
            return GetCount();
        }

        /// <summary>
        /// Reads size without taking the lock, so a concurrent add or remove may not be seen yet.
        /// </summary>
        public int ReadSize() {
            return size;
        }

        public void Clear() {
            lock (this) {
                JobType j;
                JobType t = head;
                while (t != null) {
                    // The next link is saved first because Reset on the job may clear it.
                    j = t.next;
                    t.Reset();
                    t = j;
                }
                head = null;
                tail = null;
                size = 0;
            }
        }

        public void Y() {
            Clear();
        }

        /// <summary>
        /// Removes a specified job from the queue and detaches its tree node
        /// </summary>
        /// <param name="j">A specified job</param>
        public void Remove(JobType j) {
            if (j == null) return;
            this.Unlink(j);
            // Detaches the job's tree node as well, which the plain Unlink leaves in place.
            if (j.treeNode != null) j.treeNode.Remove();
            j.Reset();
        }

        /// <summary>
        /// Removes a specified job from the queue
        /// </summary>
        /// <param name="j">A specified job</param>
        public void Unlink(JobType j) {
            if (j == null) return;
            lock (this) {
                // The head is handed to Dequeue so head, tail and size stay consistent in one
                // place.
                if (j == this.head) {
                    this.Dequeue();
                    return;
                }
                // The job is assumed to belong to this queue; a job held by another queue would
                // have its links cut there while this queue's size and tail change.
                if (j.previous != null) j.previous.next = j.next;
                if (j.next != null) j.next.previous = j.previous;
                else tail = j.previous;
                j.previous = null; j.next = null;
                j.queue = null; size--;
            }
        }

        /// <summary>
        /// Replaces the oldJob with the newJob in the queue
        /// </summary>
        /// <param name="oldJob">The currently-held job</param>
        /// <param name="newJob">The new job that will take the place of the old job</param>
        public void Replace(JobType oldJob, JobType newJob) {
            if (oldJob == null || newJob == null) return;
            lock (this) {
                // The new job takes over the old job's links; size is unchanged because one job
                // swaps for one.
                newJob.previous = oldJob.previous;
                newJob.next = oldJob.next;
                if (head == oldJob) {
                    head = newJob;
                    if (newJob.next != null) newJob.next.previous = newJob;
                    else tail = newJob;
                }
                else if (tail == oldJob) {
                    tail = newJob;
                    if (newJob.previous != null) newJob.previous.next = newJob;
                    else head = newJob;
                }
                else {
                    // A middle job has both neighbours, so neither link can be null here.
                    newJob.next.previous = newJob;
                    newJob.previous.next = newJob;
                }
                // Repoints the tree node so the UI maps to the job now in the queue.
                if (newJob.treeNode != null) newJob.treeNode.Tag = newJob;
                oldJob.Reset();
            }
        }

        internal void Traverse(bool disableAll) {
            uint i = 0;
            lock (this) {
                this.Reset(); // resets current to head
                while (this.MoveNext()) {
                    // With disableAll set, only level-0 jobs are numbered, but i still counts
                    // every job, so numbers follow queue position. For example, levels 0, 1, 0
                    // give sequences 0 and 2.
                    if (!disableAll || current.level == 0) this.current.Sequence = i;
                    i++;
                }
            }
        }

        internal JobType ItemAt(uint location) {
            JobType j;
            lock (this) {
                j = this.head;
                while (location-- > 0) j = j.next;
            }
            return j;
        }
    }
}

/*
 * Keeps a pool of download workers, each on its own background thread, and drives the pool from
 * the ManagerState passed to Execute. The worker list stays null until ValidateWorkers builds it
 * through CreateWorkers, which sizes it from the project's connection count. AddWorker and
 * StartThread only prepare threads, and each caller decides when to start them. Any worker being
 * stopped goes through AbortThread, which hands its unfinished job to the project's suspended
 * download jobs before ending its thread. UpdateStatus and CanDownload write the project's
 * downloadStatus flag, and the static helpers at the end wrap string, expression and registry
 * calls.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Web;
using System.Threading;

using System.Windows.Forms;
using Microsoft.Win32;


using Velrinia.WebSpider;

namespace Utilities {
 public class DownloadManager : WorkerBase {
  /// <summary>
  /// Null until CreateWorkers runs and again after DiscardWorkers; its items are cast to
  /// DownloadWorker wherever they are used.
  /// </summary>
  private List< ControlHelpers3 > workers;
  private HostBase host;
  
  public DownloadManager(HostBase a) {
   host=a;
  }


  /// <summary>
  /// The lock keeps one state change from running while another rebuilds or clears the list; the
  /// enum's alias names share values with named members, so they land on the same cases.
  /// </summary>
  public void Execute(ManagerState a) {
   lock(this) {
    switch(a) {
    case ManagerState.Idle:
    ValidateWorkers();
    break;
    case ManagerState.Starting:
    RestartEach();
    break;
    case ManagerState.Running:
    RestartEach();
    break;
    case ManagerState.Pausing:
    ReleaseEach();
    break;
    case ManagerState.Aborting:
    AbortEach();
    break;
    case ManagerState.Stopped:
    ResetWorkers();
    break;
    case ManagerState.Failed:
    StopEach();
    break;
    case ManagerState.Adding:
    StartFirst();
    break;
    case ManagerState.Removing:
    RemoveLastWorker();
    break;
    case ManagerState.Canceled:
    Completed();
    break;
}}}
  
  public List< ControlHelpers3 > GetWorkers() {
     return workers;
  }
  
  public void StartAll() {
   StartFirst();
  }
  
  public void RemoveLast() {
   RemoveLastWorker();
  }

  /// <summary>
  /// These overrides forward the base class entry points to StartAll, RemoveLast and GetWorkers.
  /// </summary>
  public override void yt() {
   StartAll();
  }

  public override void yL() {
   RemoveLast();
  }

  public override object yK() {
   return GetWorkers();
  }


  protected void StopEach() {
   if(workers!=null) {
    foreach(DownloadWorker worker in this.workers)worker.ReinitializeSafely();
    }
  }


  /// <summary>
  /// An existing list is aborted and emptied rather than replaced, so the suspended jobs are saved
  /// before the new workers are added.
  /// </summary>
  protected void CreateWorkers() {
   if(this.workers!=null) {
     this.AbortEach();
     this.workers.Clear();
    }else this.workers= new List< ControlHelpers3 >();
   int a=host.GetProjectContext().preferences.downloadPreference.connectionNumber;
   // A count above Limits.PageSize is replaced by Limits.DefaultRetries and written back to
   // preferences; a count of zero or less adds no workers.
   if(a>Limits.PageSize)a=Limits.DefaultRetries;
   host.GetProjectContext().preferences.downloadPreference.connectionNumber=a;
   for(int i=0;i<a;AddWorker(),i++);
  }


  protected DownloadWorker AddWorker() {
   int a;
   // Ids run from 1 in order of adding, so with two workers the next one gets id 3.
   a=workers.Count;
   DownloadWorker u=new DownloadWorker(a+1,this,host);
   workers.Add(u);
   StartThread(u);
   return u;
  }


  /// <summary>
  /// The thread is built but not started; any earlier thread of this worker goes through
  /// AbortThread first, so its job is suspended.
  /// </summary>
  protected void StartThread(DownloadWorker a) {
   if(a==null)return;
   AbortThread(a);
   Thread u = new Thread(new ThreadStart(a.Run));
   u.IsBackground = true;
   u.SetApartmentState(ApartmentState.MTA);
   u.Name ="__Velrinia.WebSpider_downloadWorker (" +a.WorkerId+"/"+host.GetProjectContext().totalThreadsString + ")";
   u.Priority = host.GetProjectContext().preferences.downloadPreference.threadPriority;
   a.WorkerThread=u;
  }


  protected void StartFirst() {
   DownloadWorker u=AddWorker();
   // The thread is started only while the project is in a terminal state, as in
   // ParsingCoordinator.StartAllJobs; otherwise it stays unstarted.
   if(host.GetProjectContext().IsInTerminalState())u.WorkerThread.Start();
  }

  public void UpdateStatus() {
   if(workers!=null) {
    // The first unfinished worker sets the flag to false and returns early; a null or empty list
    // counts as all finished and fires the completion handler.
    for(int a=0;a<workers.Count;a++)if(!((DownloadWorker)workers[a]).GetIsFinished()) {
     host.GetProjectContext().downloadStatus=false;return;
    }
   }
   host.GetProjectContext().downloadStatus=true;
   host.Invoke(host.GetCompletionHandler());
  }
  
  public bool HasActive() {
   if(workers!=null) {
    // Returns true only when every worker is paused, and also when the list is null or empty.
    for(int a=0;a<workers.Count;a++)if(!((DownloadWorker)workers[a]).GetIsPaused())return false;
   }
   return true;
  }
  
  public void SetEachPaused(bool a) {
   if(workers!=null) {
    for(int m=0;m<workers.Count;m++)((DownloadWorker)workers[m]).SetPaused(a);
   }
  }

  public void Update() {
   UpdateStatus();
  }

  public bool IsReady() {
   return HasActive();
  }

  public void SetEnabled(bool a) {
   SetEachPaused(a);
  }


  /// <summary>
  /// A manager whose workers are not made yet has none to remove.
  /// </summary>
  protected void RemoveLastWorker() {
   if(workers==null || workers.Count==0)return;
   int i=workers.Count-1;
   DownloadWorker n = (DownloadWorker)workers[i];
   // The thread is ended and its job suspended before the worker leaves the list, so the job is
   // kept.
   AbortThread(n);
   workers.Remove(n);
  }
  
  protected void AbortThread(DownloadWorker a) {
   if(a==null)return;
   if(a.WorkerThread==null)return;
   // Each step has its own try, so a failing stop or job save does not skip the thread shutdown.
   try {
    a.Stop();
   }catch {}
   try {
      if (a.Job != null) {
       // A Job2 is kept as is with its savePath set to the worker's TargetPath; any other job is
       // wrapped by RetryJob.CreateRetry before being handed to suspendedDownloadJobs.X.
       if (a.Job is Job2) {
        ((Job2)a.Job).savePath = a.TargetPath;
        host.GetProjectContext().suspendedDownloadJobs.X(a.Job);
       }else {
       JobType job=RetryJob.CreateRetry(a.Job,a.TargetPath,host.GetProjectContext(),true);
       host.GetProjectContext().suspendedDownloadJobs.X(job);
       }
      }
   }catch{}
   try {
    try {
    // Interrupt is used only when the thread is blocked in a wait, sleep or join.
    if((a.WorkerThread.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0)a.WorkerThread.Interrupt();
    }catch {}
     try {
            // A worker that the stop and the interrupt have ended is let finish first: under Mono,
            // aborting it as it ended left a thread that the runtime failed on at exit
            // (mono_os_mutex_destroy ... busy). The abort remains for one that does not end.
            try {
             a.WorkerThread.Join(250);
            }catch {}
            a.WorkerThread.Abort();
      }catch {}   
    try {
    // With the thread cleared, a later AbortThread on this worker returns at its second check.
    a.WorkerThread=null;   
    }catch {}
   }catch {}
  }


  protected void Completed() {
    DiscardWorkers();
    ValidateWorkers();
  }


  protected void ResetWorkers() {
   Completed();
  }
  
  /// <summary>
  /// With connectionNumber 4, pendingDownloadJobQueue.N() at 0 and suspendedDownloadJobs.N() at 2,
  /// this returns false; a missing context or a count below 1 returns true.
  /// </summary>
  internal bool CanDownload() {
   object a;
   a=host.GetProjectContext();
   ProjectContext pc = (ProjectContext)a;
   if (pc == null)
    return true;
   else {
   if ((a as ProjectContext).preferences.downloadPreference.connectionNumber < 1)
    return true;
   else {
   if ((a as ProjectContext).pendingDownloadJobQueue.N() >= 1)
    return false;
   }}
   return (a as ProjectContext).suspendedDownloadJobs.N() < 1;
  }

  
  protected void ValidateWorkers() {
   object a;
   a=host.GetProjectContext();
   if (!(a is ProjectContext))
    return;
   (a as ProjectContext).downloadStatus=CanDownload();
   if (workers != null && workers.Count != 0) {
     RestartEach();
   } else {
     // A fresh list is created and each thread still unstarted is started; a failure on one thread
     // does not stop the others.
     this.CreateWorkers();
     for(int i=0;i<workers.Count;i++)
      try {
       Thread t=((DownloadWorker)workers[i]).WorkerThread;
       if ((t.ThreadState & System.Threading.ThreadState.Unstarted) != 0)t.Start();
  }catch{}
    }
  }


  protected void ReleaseEach() {
   if(workers!=null) {
   foreach(DownloadWorker worker in this.workers)worker.Abort();
    }
  }
  
  protected void AbortEach() {
   if(workers!=null) {
   // All are stopped before any job is suspended, so no worker takes a job another's stop suspended.
   foreach(DownloadWorker worker in this.workers)worker.IsAborted=true;
   foreach(DownloadWorker worker in this.workers)AbortThread(worker);
    }
  }


  protected void RestartEach() {
   object a;
   a=host.GetProjectContext();
   if ((ProjectContext)a != null)
    ((ProjectContext)a).downloadStatus=CanDownload();
   if (workers != null) {
    // Each worker gets a new thread from StartThread, which first suspends its current job, and
    // the new thread is started at once.
    for(int i=0;i<workers.Count;i++) {DownloadWorker k=(DownloadWorker)workers[i];StartThread(k);k.WorkerThread.Start();
    }
    }
  }


  protected void DiscardWorkers() {
   if(workers!=null) {
    AbortEach();
    workers.Clear();
   }workers=null;
  }
  
  public List< ControlHelpers3 > WorkerSnapshot() {
   // Returns the field itself, so callers see later additions and removals.
   return workers;
  }

  internal static int FindCharIndex<T0>(T0 text, char value, int key1, char key2) where T0 : class {
   // The value is cast to string; the result is the first index of the char, or -1 if it does not
   // occur.
   return ((string)(object)text).IndexOf(value);
  }

  internal static MemberExpression MakeFieldAccess<T0, T1>(T1 expression, T0 field, int key1, int key2) where T0 : FieldInfo where T1 : Expression {
   return Expression.Field(expression, field);
  }

  internal static RegistryKey OpenRegistryKey<T0, T1>(T1 key, T0 name, bool writable, int key1, int key2) where T0 : class where T1 : class {
   // OpenSubKey returns null when the subkey does not exist.
   return ((RegistryKey)(object)key).OpenSubKey((string)(object)name, writable);
  }

  internal static RegistryKey n<T0, T1>(T1 key, T0 name, bool writable, int key1, int key2) where T0 : class where T1 : class {
   return OpenRegistryKey<T0, T1>(key, name, writable, key1, key2);
  }
  /// <summary>
  /// The single-letter names are aliases; i and b both equal Aborting, so Execute treats them
  /// alike.
  /// </summary>
  public enum ManagerState {Idle, Starting, Running, Pausing, Aborting, Stopped, Failed, Adding, Removing, Canceled, q = Idle, i = Aborting, f = Pausing, L = Failed, e = Removing, A = Stopped, M = Canceled, b = Aborting}}}

/*
 * Keeps a worker-state record for one project. The constructor seeds that record's fields, derives
 * a retry count reduced modulo 60 from the project's main job time and a timestamp, and sets the
 * cancel flag from the project mode. UpdateProject swaps in a new context and repeats the same
 * derivation and mode check; given null instead, it stops and clears any worker thread. The static
 * generic helpers at the end do not touch that state: each casts or forwards its argument and
 * ignores its extra integer or character parameters.
 */
using System;
using System.Xml;

namespace Utilities
{

    internal sealed class ProjectRunner
    {
        private Velrinia.WebSpider.ProjectContext projectContext;

        /// <summary>
        /// Shared state read and written by the constructor, UpdateProject, closeMainThread and
        /// abortRunawayJobs.
        /// </summary>
        private XmlObjectSerializer.WorkerState myRuntimeData;

        private ProjectHost myBrowserPreferences;

        /// <summary>
        /// Divisor for the timestamp seconds term; both retry-count formulas test it against zero
        /// before using it with %, because a zero divisor would throw DivideByZeroException.
        /// </summary>
        private int SEED2 = 11;


        /// <summary>
        /// projectContext must be non-null here, because its mainJobAdapter is read with no null
        /// check, unlike in UpdateProject.
        /// </summary>
        internal ProjectRunner (ProjectHost browserPreferences, Velrinia.WebSpider.ProjectContext projectContext)
        {
            this.myRuntimeData = new XmlObjectSerializer.WorkerState ();

            this.myRuntimeData.IsRunning = true;
            this.myRuntimeData.IsCancelled = true;
            this.myRuntimeData.RetryCount = 10;
            this.myRuntimeData.Index = 10;
            this.myRuntimeData.Limit = 8211;

            this.projectContext = projectContext;
            this.myBrowserPreferences = browserPreferences;

            // Overrides the Index of 10 set above, so the retry-count formula below adds 13.
            this.myRuntimeData.Index = 13;
            this.SEED2 = 11;
            this.myRuntimeData.IsRunning = H ();

            DateTime timestamp = CrawlController.GetTimestamp (201, '\u0081');

            // Example: with OU() at 100 seconds, Index 13 and a seconds part of 25, the sum is 100
            // + 13 + (25 % 11 = 3) = 116, and the next lines store 116 % 60 = 56. A negative sum
            // would give a negative remainder, since C# % keeps the sign of the dividend.
            int runDuration = (int)this.projectContext.mainJobAdapter.OU ().TotalSeconds + this.myRuntimeData.Index + (SEED2 != 0 ? (int)MessageDialog.GetSecondsPart (ref timestamp, 194, 146) % SEED2: 0);

            this.myRuntimeData.RetryCount = runDuration;
            this.myRuntimeData.RetryCount %= 60;

            // Runs after projectContext is assigned, because the mode check reads that field.
            abortRunawayJobs ();
        }

        /// <summary>
        /// With a non-null context, recomputes RetryCount the same way as the constructor, using
        /// the Index already stored. With null, it stops an existing worker; abortRunawayJobs is
        /// then skipped, so IsCancelled keeps its last value.
        /// </summary>
        internal void UpdateProject (Velrinia.WebSpider.ProjectContext projectContext)
        {
            this.projectContext = projectContext;

            if (projectContext != null)
            {
                int runDuration = (int)this.projectContext.mainJobAdapter.OU ().TotalSeconds;

                DateTime timestamp = CrawlController.GetTimestamp (639, '\u0237');

                this.myRuntimeData.RetryCount = runDuration + this.myRuntimeData.Index + (SEED2 != 0? (int)MessageDialog.GetSecondsPart (ref timestamp, 441, 489) % SEED2: 0);
                this.myRuntimeData.RetryCount %= 60;

                abortRunawayJobs ();
            }
            else if (null != this.myRuntimeData.Worker)
            {
                closeMainThread ();
            }
        }

        /// <summary>
        /// Each step has its own empty catch, so a failure while resuming or aborting still lets
        /// the later steps run, and Worker always ends up null. The caller checks that Worker is
        /// non-null before calling.
        /// </summary>
        private void closeMainThread ()
        {
            try
            {
                // ThreadState is a flags value, so the WaitSleepJoin bit is tested with & instead
                // of ==.
                if ((this.myRuntimeData.Worker.ThreadState & (System.Threading.ThreadState.WaitSleepJoin)) != 0)
                {
                    this.myRuntimeData.Worker.Resume ();
                }
            }
            catch { }

            try
            {
                this.myRuntimeData.Worker.Abort ();
            }
            catch { }

            try
            {
                this.myRuntimeData.Worker = null;
            }
            catch { }
        }

        /// <summary>
        /// Sets IsCancelled to false only for the two listed modes; any other mode, or a missing
        /// PROJECT_MODE property, sets it to true. With a null context nothing changes.
        /// </summary>
        private void abortRunawayJobs ()
        {
            if (projectContext != null)
            {
               if (projectContext.GetAdditionalProperty (Velrinia.WebSpider.ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE) != null)
               {
                   // The property is fetched a second time for the cast, after the null check
                   // above; a value that is not a PROJECT_MODE_ENUM would throw
                   // InvalidCastException here.
                   Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM projectMode =
                       (Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM)
                       projectContext.GetAdditionalProperty (Velrinia.WebSpider.ProjectContext.ADDITIONAL_PROPERTY_ID_ENUM.PROJECT_MODE);

                    switch(projectMode)
                    {
                        case Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM.CRAWL_WEBSITE_FOR_FILES:
                        {
                            this.myRuntimeData.IsCancelled = false;
                            break;
                        }
                        case Velrinia.WebSpider.ProjectContext.PROJECT_MODE_ENUM.DOWNLOAD_FILES_AT_KNOWN_ADDRESSES:
                        {
                            this.myRuntimeData.IsCancelled = false;
                            break;
                        }
                        default:
                        {
                            this.myRuntimeData.IsCancelled = true;
                            break;
                        }
                    }
                }
               else
               {
                   this.myRuntimeData.IsCancelled = true;
               }
            }
        }


        /// <summary>
        /// Returns true only when MainForm2.LocalMachineKey is non-null and MessageDialog.i returns
        /// a non-null result for the name "MY_PRODUCT_ID_HASH". The result becomes IsRunning in the
        /// constructor.
        /// </summary>
        private bool H ()
        {
            if (MainForm2.LocalMachineKey != null && MessageDialog.i (MainForm2.LocalMachineKey, "MY_PRODUCT_ID_HASH", '±', 201) != null)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// biasF and biasS are ignored; the method just returns reader.ReadString().
        /// </summary>
        internal static string ReadElementText<T> (T reader, int biasF, short biasS) where T: XmlReader
        {
            return reader.ReadString ();
        }

        /// <summary>
        /// The argument must actually be a System.Version, or the cast throws InvalidCastException;
        /// the char parameters are ignored.
        /// </summary>
        internal static int R<T> (T version, char biasF, char biasS) where T: class
        {
            return ((Version)(object)version).Major;
        }

        /// <summary>
        /// Subscribes handler to the menu item's Click event. The cast throws InvalidCastException
        /// unless handler is an EventHandler, and the int parameters are ignored.
        /// </summary>
        internal static void f<T, U> (T item, U handler, int biasF, int biasS) where T: System.Windows.Forms.MenuItem where U: class
        {
            item.Click += (EventHandler)(object)handler;
        }
    }
}

using System;
using System.ComponentModel;
using System.Threading;

namespace ZenroLor
{
    public class BrironexBackGroundWorker : BackgroundWorker
    {
        Thread WorkerThread;
        /// <summary>
        /// Records the thread running DoWork so AbortWorker can abort it, and forgets it when DoWork
        /// ends, so a finished worker never aborts the pool thread's next job.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            WorkerThread = Thread.CurrentThread;
            try { base.OnDoWork(e); }
            catch (System.Exception ex) { e.Cancel = true; throw ex; }
            finally { WorkerThread = null; }
        }
        /// <summary>
        /// Requires DoWork to be running. WorkerThread is null before work starts, after DoWork
        /// ends and after an abort, and then this throws.
        /// </summary>
        public void AbortWorker()
        {
            WorkerThread.Abort();
            WorkerThread = null;
        }
    }
}

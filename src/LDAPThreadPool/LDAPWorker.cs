/*
 * Runs one background thread that takes tasks from the pool and runs them over a connection the
 * worker opens in Init. Init connects on the caller's thread and starts the thread only if that
 * worked; otherwise it reports the error to the pool and no thread is started. The thread waits on
 * its own close event and on the pool's shared task event, and on each wake asks the pool for a
 * task. The pool shuts a worker down with two calls: CloseDBConnection disposes the connection,
 * then Close cancels any running task and joins the thread, each setting its event when done.
 */
using System;
using System.DirectoryServices.Protocols;
using System.Threading;
using CALBEREL.Atlas.Log;
using CALBEREL.Atlas.Resource;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.LDAPThreadPool
{
    /// <summary>
    /// One background thread with its own bound connection; it takes one task from the pool each
    /// time the pool's event wakes it.
    /// </summary>
    public class LDAPWorker : ILDAPWorker
    {
        private readonly IATLoggingEx       m_logger;
        /// <summary>
        /// A ManualResetEvent, so once set it stays set and every later wait in the loop sees it.
        /// </summary>
        private readonly ManualResetEvent   m_eventClose;
        private ILDAPThreadPool             m_threadPool;
        /// <summary>
        /// Owned by the pool and shared with the other workers.
        /// </summary>
        private AutoResetEvent              m_eventTaskAdded;
        private LdapConnection              m_connection;
        private Thread                      m_thread;
        /// <summary>
        /// Holds a task only while it runs, so Close knows what to cancel.
        /// </summary>
        private ILDAPTask                   m_runningTask;

        public LDAPWorker(int a_workerNr, IATLoggingEx a_logger)
        {
            WorkerNr                = a_workerNr;
            m_logger                = a_logger;
            m_eventClose            = new ManualResetEvent(false);
            EventThreadClosed       = new AutoResetEvent(false);
            EventDBConnectionClosed = new AutoResetEvent(false);
        }

        public LDAPWorkerStates State { get; private set; }
        public AutoResetEvent EventThreadClosed { get; }
        public AutoResetEvent EventDBConnectionClosed { get; }
        public Exception OccuredException { get; private set; }
        public int WorkerNr { get; }

        public void Init(ILDAPThreadPool threadPool, IConnectionParams config, AutoResetEvent eventTaskAdded)
        {
            m_threadPool     = threadPool;
            m_eventTaskAdded = eventTaskAdded;
            State            = LDAPWorkerStates.Initializing;
            Log(ResX.Log_WorkerInitStartObj(WorkerNr));
            try
            {
                // Connects on the caller's thread; any exception becomes this worker's error.
                m_connection = new LdapConnectionFactory().Create(config);
            }
            catch (Exception ex)
            {
                // The error is reported to the pool and no thread is started, so Close later finds
                // m_thread null.
                SetError(ex);
                return;
            }
            State    = LDAPWorkerStates.Initialized;
            m_thread = new Thread(ThreadProc) { IsBackground = true, Name = "LDAPWorker " + WorkerNr };
            m_thread.Start();
            Log(ResX.Log_WorkerInitFinishedObj(WorkerNr));
        }

        /// <summary>
        /// Asks a running task to stop, ends the thread and then sets EventThreadClosed.
        /// </summary>
        public void Close()
        {
            State = LDAPWorkerStates.ShuttingDown;
            Log(ResX.Log_WorkerNotifiedToStartClosingObj(WorkerNr));
            // Read once into a local because the worker thread clears the field when its task
            // ends.
            ILDAPTask runningTask = m_runningTask;
            if (runningTask != null)
            {
                Log(ResX.Log_WorkerTaskCancelObj(WorkerNr));
                try
                {
                    // Lets a long task return early so the Join below need not wait for it; an
                    // exception here is only logged.
                    runningTask.CancelOperation();
                }
                catch (Exception ex)
                {
                    Log(ResX.Log_WorkerExceptionInCancelTaskObj(WorkerNr, ex));
                }
            }
            // Ends the loop at its next wait; a task already running finishes first.
            m_eventClose.Set();
            // Null when Init could not connect; then there is nothing to join.
            m_thread?.Join();
            Log(ResX.Log_WorkerSetsWaitHandleObj(WorkerNr));
            EventThreadClosed.Set();
        }

        public void CloseDBConnection()
        {
            Log(ResX.Log_WorkerNotifiedToCloseConnectionObj(WorkerNr));
            // Disposing the connection does not stop the thread; the pool calls Close afterwards
            // for that.
            m_connection?.Dispose();
            m_connection = null;
            Log(ResX.Log_WorkerClosedDBConnectionObj(WorkerNr, m_threadPool.AdapterName));
            EventDBConnectionClosed.Set();
        }

        private void ThreadProc()
        {
            Log(ResX.Log_WorkerThreadStartedObj(WorkerNr));
            // The first task this worker runs gets First, and after a successful run every later
            // one gets FurtherExecution.
            ExecutionInfos executionInfo = ExecutionInfos.First;
            // The close signal comes first, so WaitAny prefers it and leaves the task event to the
            // other workers.
            while (WaitHandle.WaitAny(new WaitHandle[] { m_eventClose, m_eventTaskAdded }) != 0)
            {
                Log(ResX.Log_WorkerCheckOnNewLDAPTasksObj(WorkerNr));
                // Another worker may have taken the task; the loop then waits again.
                if (!m_threadPool.TryGetTask(WorkerNr, out ILDAPTask task))
                    continue;
                m_runningTask = task;
                State = LDAPWorkerStates.Working;
                Log(ResX.Log_WorkerTaskExecutionStartObj(WorkerNr));
                try
                {
                    // Runs on this thread with the worker's own connection, so tasks on one worker
                    // never overlap.
                    task.Execute(m_connection, executionInfo);
                }
                catch (Exception ex)
                {
                    Log(ResX.Log_WorkerExceptionInThreadProcObj(WorkerNr, ex));
                    m_runningTask = null;
                    // After an error the thread ends and this worker takes no more tasks, while
                    // the pool goes to Error.
                    SetError(ex);
                    return;
                }
                m_runningTask = null;
                executionInfo = ExecutionInfos.FurtherExecution;
                // Back to Initialized, the idle state between tasks.
                State = LDAPWorkerStates.Initialized;
                Log(ResX.Log_WorkerTaskExecutionFinishedObj(WorkerNr));
            }
        }

        private void SetError(Exception a_exception)
        {
            OccuredException = a_exception;
            State            = LDAPWorkerStates.Error;
            // Reached from Init on the caller's thread or from ThreadProc on the worker's thread.
            m_threadPool.ErrorInLDAPWorker(this);
        }

        private void Log(ATResourceString a_message)
        {
            if (m_logger.IsLogEnabled(ATLogLevel.DEBUGHIGH))
                m_logger.LOG_DEBUGHIGH(nameof(LDAPWorker), new VDFormatStringWithPrefix(a_message, () => m_threadPool.AdapterName));
        }
    }
}

/*
 * Keeps a queue of tasks and a fixed set of workers that take tasks from it, each worker with its
 * own connection. Init creates and connects the workers one after another on the caller's thread,
 * then moves to Working unless a worker reported an error meanwhile. AddTask queues a task and
 * sets the shared AutoResetEvent, and a woken worker dequeues it through TryGetTask. Worker errors
 * arrive through ErrorInLDAPWorker and put the pool in Error. Close tears everything down and
 * returns to Created, after which Init must run again before tasks are accepted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CALBEREL.Atlas.Log;
using CALBEREL.Atlas.Resource;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.LDAPThreadPool
{
    /// <summary>
    /// Runs the caller's tasks on a fixed number of workers, each with its own bound connection.
    /// Workers wait on one shared AutoResetEvent; each Set wakes one of them.
    /// </summary>
    public class LDAPThreadPool : ILDAPThreadPool
    {
        private readonly int                m_countOfWorkers;
        private readonly IATLoggingEx       m_logger;
        private readonly List<ILDAPWorker>  m_workers;
        private readonly Queue<ILDAPTask>   m_tasks;
        /// <summary>
        /// Guards only the compare and assign in the State setter; the queue is locked on itself.
        /// </summary>
        private readonly object             m_stateLock;
        /// <summary>
        /// Shared with every worker: each Set releases one waiting worker, and a Set while it is
        /// already signaled adds nothing.
        /// </summary>
        private readonly AutoResetEvent     m_eventTaskAdded;
        private LDAPThreadPoolStates        m_state;

        public event ThreadPoolStateChanged OnThreadPoolStateChanged;

        public LDAPThreadPool(int a_countOfWorkers, IATLoggingEx a_logger)
        {
            m_countOfWorkers = a_countOfWorkers;
            m_logger         = a_logger;
            m_workers        = new List<ILDAPWorker>();
            m_tasks          = new Queue<ILDAPTask>();
            m_stateLock      = new object();
            m_eventTaskAdded = new AutoResetEvent(false);
        }

        public LDAPThreadPoolStates State
        {
            get { return m_state; }
            private set
            {
                lock (m_stateLock)
                {
                    // Setting the same state again logs nothing and raises no event.
                    if (m_state == value)
                        return;
                    // Logs the old and new state with the HResult of the last exception, or 0 when
                    // there is none.
                    Log(ResX.Log_ThreadPoolStateChangedObj(m_state, value, OccuredException?.HResult ?? 0));
                    m_state = value;
                }
                // Raised after the lock is released, carrying only the new state.
                OnThreadPoolStateChanged?.Invoke(value);
            }
        }

        public Exception OccuredException { get; private set; }

        public string AdapterName { get; private set; }

        /// <summary>
        /// A worker that cannot connect puts the pool into Error, and it stays there.
        /// </summary>
        public void Init(IConnectionParams config, string adapterName)
        {
            AdapterName      = adapterName;
            // A new Init starts without the previous exception.
            OccuredException = null;
            Log(ResX.Log_ThreadPoolInitStartObj);
            State = LDAPThreadPoolStates.Initializing;
            for (int i = 0; i < m_countOfWorkers; i++)
            {
                // Workers connect in sequence, so Init blocks until each connection is made or has
                // failed.
                var worker = new LDAPWorker(i, m_logger);
                m_workers.Add(worker);
                // A worker that fails calls ErrorInLDAPWorker from inside this call, setting State
                // to Error before the loop continues.
                worker.Init(this, config, m_eventTaskAdded);
            }
            // Only an Initializing pool becomes Working; an Error set by a worker is kept.
            if (State == LDAPThreadPoolStates.Initializing)
                State = LDAPThreadPoolStates.Working;
            Log(ResX.Log_ThreadPoolInitFinishedObj(State));
        }

        /// <summary>
        /// Closes each worker's connection and thread, waiting for each; then the pool is Created
        /// again.
        /// </summary>
        public void Close()
        {
            Log(ResX.Log_ThreadPoolClosePoolStartObj(AdapterName));
            State = LDAPThreadPoolStates.Deinitializing;
            Log(ResX.Log_ThreadPoolCloseDBConnectionsStartObj(m_workers.Count));
            foreach (var worker in m_workers)
            {
                // The connection is disposed before the thread is closed; both events are set at
                // the end of their calls, so each wait returns once that call has finished.
                worker.CloseDBConnection();
                worker.EventDBConnectionClosed.WaitOne();
                Log(ResX.Log_ThreadPoolCloseOpenConnectionsRequiredObj);
                worker.Close();
                worker.EventThreadClosed.WaitOne();
            }
            Log(ResX.Log_ThreadPoolCloseDBConnectionsFinishedObj(m_workers.Count));
            // Emptying the list lets a later Init start with no workers.
            m_workers.Clear();
            lock (m_tasks)
            {
                // Tasks that no worker took are dropped without being run.
                m_tasks.Clear();
            }
            State = LDAPThreadPoolStates.Created;
            Log(ResX.Log_ThreadPoolClosePoolFinishedObj(AdapterName));
        }

        public void ErrorInLDAPWorker(ILDAPWorker worker)
        {
            Log(ResX.Log_ThreadPoolErrorInLDAPWorkerObj(worker.WorkerNr, worker.OccuredException, worker.State));
            // When several workers fail, the last one's exception is kept.
            OccuredException = worker.OccuredException;
            State = LDAPThreadPoolStates.Error;
        }

        public bool AddTask(ILDAPTask a_task)
        {
            // Tasks are refused in every state but Working, including Error and Created.
            if (State != LDAPThreadPoolStates.Working)
                return false;
            lock (m_tasks)
            {
                m_tasks.Enqueue(a_task);
            }
            Log(ResX.Log_ThreadPoolAddTaskAndNotifyLDAPWorkerObj);
            m_eventTaskAdded.Set();
            return true;
        }

        /// <summary>
        /// Sets the event again while tasks remain, so that another worker wakes for the next one.
        /// </summary>
        public bool TryGetTask(int a_workerNr, out ILDAPTask a_task)
        {
            lock (m_tasks)
            {
                // A woken worker can find the queue empty when another worker took the task first;
                // it then goes back to waiting.
                if (m_tasks.Count == 0)
                {
                    a_task = null;
                    Log(ResX.Log_ThreadPoolTryGetTaskNoMoreTasksObj(a_workerNr));
                    return false;
                }
                a_task = m_tasks.Dequeue();
                // Example: two tasks added before any worker wakes leave the event set only once;
                // the first worker takes one, sees one left and sets the event again for the
                // second.
                if (m_tasks.Count > 0)
                    m_eventTaskAdded.Set();
            }
            Log(ResX.Log_ThreadPoolTryGetTaskOneTaskDequeuedObj(a_workerNr));
            return true;
        }

        private void Log(ATResourceString a_message)
        {
            // The message is built only when DEBUGHIGH is enabled; the prefix lambda reads
            // AdapterName when the line is written.
            if (m_logger.IsLogEnabled(ATLogLevel.DEBUGHIGH))
                m_logger.LOG_DEBUGHIGH(nameof(LDAPThreadPool), new VDFormatStringWithPrefix(a_message, () => AdapterName));
        }
    }
}

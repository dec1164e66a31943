/*
 * Describes one numbered pool worker and its lifecycle states; Init binds it to a pool, connection
 * settings and a shared task-added event, and two AutoResetEvents signal when its thread and
 * connection have closed.
 */
using System;
using System.Threading;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.LDAPThreadPool
{
    public enum LDAPWorkerStates
    {
        Created,
        Initializing,
        Initialized,
        Working,
        ShuttingDown,
        Error        
    }

    public interface ILDAPWorker
    {
        LDAPWorkerStates State { get; }
        AutoResetEvent EventThreadClosed { get; }
        AutoResetEvent EventDBConnectionClosed { get; }
        void Init(ILDAPThreadPool threadPool, IConnectionParams config, AutoResetEvent eventTaskAdded);
        Exception OccuredException { get; }
        void Close();
        void CloseDBConnection();
        int WorkerNr { get; }
    }
}

/*
 * Contract for a pool of queued ILDAPTask items: Init prepares it with settings and adapter name,
 * AddTask enqueues, TryGetTask hands a task to a numbered worker, and ErrorInLDAPWorker reports a
 * failed worker.
 */
using System;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.LDAPThreadPool
{
    public interface ILDAPThreadPool
    {
        event ThreadPoolStateChanged OnThreadPoolStateChanged;
        LDAPThreadPoolStates State { get; }
        void Init(IConnectionParams config, string adapterName);
        void Close();
        void ErrorInLDAPWorker(ILDAPWorker worker);
        bool AddTask(ILDAPTask a_task);
        bool TryGetTask(int a_workerNr, out ILDAPTask a_task);
        Exception OccuredException { get; }
        string AdapterName { get; }
    }

    public delegate void ThreadPoolStateChanged(LDAPThreadPoolStates a_state);
}

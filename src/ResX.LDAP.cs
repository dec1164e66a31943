/*
 * Gives each log and exception message of the LDAP adapter a static member that looks up its text
 * by a fixed key in one of two resource sets: VDirAdapterLDAPEngineCommon for the engine log
 * entries, and VDirAdapterLDAPCltExport for the later exception, warning and certificate texts.
 * Each message has a pair of members. The plain member returns a string through
 * ATResourceServices.Format, or through GetString when there are no arguments. The Obj member
 * passes the same set, key and arguments to a new ATResourceString. Arguments go into an object
 * array in parameter order, and the class keeps no state.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    using System.Resources;

    /// <summary>
    /// Represents a strong typed ResourceAccessor and is used to access the underlying culture specific resources.
    /// </summary>
    internal sealed class ResX
    {
        /// <summary>
        /// Formats the log_ErrorCheckPagingCtrl entry with a one-element array, so arg0 is element
        /// 0. The set name and key are plain string literals, so the compiler cannot catch a
        /// misspelt key.
        /// </summary>
        public static string Log_ErrorCheckPagingCtrl(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ErrorCheckPagingCtrl", new object[] {
                        arg0});
        }
        /// <summary>
        /// Passes the same set, key and single argument as Log_ErrorCheckPagingCtrl to the
        /// ATResourceString constructor and returns that object, not a string. Change both members
        /// together so they keep the same key.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ErrorCheckPagingCtrlObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ErrorCheckPagingCtrl", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_ErrorGetData4Preview with arg0 as the only element of the argument array
        /// passed to Format.
        /// </summary>
        public static string Log_ErrorGetData4Preview(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ErrorGetData4Preview", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_ErrorGetData4Preview. Every call constructs a new ATResourceString
        /// and a new one-element array; neither is reused between calls.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ErrorGetData4PreviewObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ErrorGetData4Preview", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_ErrorGetSchema from the engine set with one argument. The export set has its
        /// own ids_ex_GetSchema entry further down, which is a separate key.
        /// </summary>
        public static string Log_ErrorGetSchema(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ErrorGetSchema", new object[] {
                        arg0});
        }
        /// <summary>
        /// Builds an ATResourceString for log_ErrorGetSchema from the same one-element array that
        /// the string form uses.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ErrorGetSchemaObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ErrorGetSchema", new object[] {
                        arg0});
        }
        /// <summary>
        /// Takes two arguments, packed as { arg0, arg1 }. Swapping them at a call site swaps their
        /// positions in the array that Format receives.
        /// </summary>
        public static string Log_Error_DNReader_GetEntryDN(object arg0, object arg1)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_Error_DNReader_GetEntryDN", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Object form of Log_Error_DNReader_GetEntryDN. Its two arguments sit in the same array
        /// order as in the string form.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_Error_DNReader_GetEntryDNObj(object arg0, object arg1)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_Error_DNReader_GetEntryDN", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Formats log_Error_DNReader_GetSubDNs with a two-element array. Both parameters are typed
        /// object, so value-type arguments are boxed.
        /// </summary>
        public static string Log_Error_DNReader_GetSubDNs(object arg0, object arg1)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_Error_DNReader_GetSubDNs", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Hands the set, the key and { arg0, arg1 } for log_Error_DNReader_GetSubDNs to a new
        /// ATResourceString.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_Error_DNReader_GetSubDNsObj(object arg0, object arg1)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_Error_DNReader_GetSubDNs", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Formats log_Error_SubDN_GetSubDNsByPagingControl with two arguments, placed in the array
        /// in the order they are passed.
        /// </summary>
        public static string Log_Error_SubDN_GetSubDNsByPagingControl(object arg0, object arg1)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_Error_SubDN_GetSubDNsByPagingControl", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Object form of Log_Error_SubDN_GetSubDNsByPagingControl, using the same two-element
        /// array and the same key.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_Error_SubDN_GetSubDNsByPagingControlObj(object arg0, object arg1)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_Error_SubDN_GetSubDNsByPagingControl", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Formats log_GetLDAPServerVersion with arg0 as its single argument.
        /// </summary>
        public static string Log_GetLDAPServerVersion(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_GetLDAPServerVersion", new object[] {
                        arg0});
        }
        /// <summary>
        /// Returns a new ATResourceString for log_GetLDAPServerVersion in place of a string, built
        /// from the same set, key and argument.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_GetLDAPServerVersionObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_GetLDAPServerVersion", new object[] {
                        arg0});
        }
        /// <summary>
        /// This entry takes no arguments, so it is a property and calls GetString instead of
        /// Format, with no argument array built. Each read calls GetString again.
        /// </summary>
        public static string Log_ThreadPoolAddTaskAndNotifyLDAPWorker
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolAddTaskAndNotifyLDAPWorker");
            }
        }
        /// <summary>
        /// Property form of the object accessor. The ATResourceString is built from the set and key
        /// only, through the constructor that takes no argument array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolAddTaskAndNotifyLDAPWorkerObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolAddTaskAndNotifyLDAPWorker");
            }
        }
        /// <summary>
        /// Formats log_ThreadPoolCloseDBConnectionsFinished with one argument. It pairs with
        /// Log_ThreadPoolCloseDBConnectionsStart, which also takes one argument.
        /// </summary>
        public static string Log_ThreadPoolCloseDBConnectionsFinished(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolCloseDBConnectionsFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_ThreadPoolCloseDBConnectionsFinished. It uses the same set, key and
        /// one-element array, so callers can choose either form.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolCloseDBConnectionsFinishedObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolCloseDBConnectionsFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_ThreadPoolCloseDBConnectionsStart with arg0 in element 0.
        /// </summary>
        public static string Log_ThreadPoolCloseDBConnectionsStart(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolCloseDBConnectionsStart", new object[] {
                        arg0});
        }
        /// <summary>
        /// Builds a new ATResourceString for log_ThreadPoolCloseDBConnectionsStart from the engine
        /// set and a one-element array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolCloseDBConnectionsStartObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolCloseDBConnectionsStart", new object[] {
                        arg0});
        }
        /// <summary>
        /// Argument-free entry read through GetString, so no caller values are supplied for the
        /// text.
        /// </summary>
        public static string Log_ThreadPoolCloseOpenConnectionsRequired
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolCloseOpenConnectionsRequired");
            }
        }
        /// <summary>
        /// Object form built with the set-and-key constructor and no argument array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolCloseOpenConnectionsRequiredObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolCloseOpenConnectionsRequired");
            }
        }
        /// <summary>
        /// Formats log_ThreadPoolClosePoolFinished with one argument. It is the counterpart of
        /// Log_ThreadPoolClosePoolStart.
        /// </summary>
        public static string Log_ThreadPoolClosePoolFinished(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolClosePoolFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_ThreadPoolClosePoolFinished with the same single argument in element
        /// 0.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolClosePoolFinishedObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolClosePoolFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_ThreadPoolClosePoolStart with arg0 as the only array element.
        /// </summary>
        public static string Log_ThreadPoolClosePoolStart(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolClosePoolStart", new object[] {
                        arg0});
        }
        /// <summary>
        /// Constructs an ATResourceString for log_ThreadPoolClosePoolStart. Each call allocates
        /// both a new array and a new object.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolClosePoolStartObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolClosePoolStart", new object[] {
                        arg0});
        }
        /// <summary>
        /// Three arguments are packed as { arg0, arg1, arg2 }, so arg2 lands in element 2 of the
        /// array that Format receives.
        /// </summary>
        public static string Log_ThreadPoolErrorInLDAPWorker(object arg0, object arg1, object arg2)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolErrorInLDAPWorker", new object[] {
                        arg0,
                        arg1,
                        arg2});
        }
        /// <summary>
        /// Object form of Log_ThreadPoolErrorInLDAPWorker. Its parameter list wraps onto a second
        /// line but keeps the same three arguments in the same order.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolErrorInLDAPWorkerObj(
                object arg0, object arg1, object arg2)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolErrorInLDAPWorker", new object[] {
                        arg0,
                        arg1,
                        arg2});
        }
        /// <summary>
        /// Formats log_ThreadPoolInitFinished with one argument, whereas the matching
        /// Log_ThreadPoolInitStart entry takes none.
        /// </summary>
        public static string Log_ThreadPoolInitFinished(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolInitFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_ThreadPoolInitFinished, built from the engine set and a one-element
        /// array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolInitFinishedObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolInitFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// A property because log_ThreadPoolInitStart takes no arguments. Each read calls
        /// GetString.
        /// </summary>
        public static string Log_ThreadPoolInitStart
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolInitStart");
            }
        }
        /// <summary>
        /// Returns a new ATResourceString for log_ThreadPoolInitStart on every read, built from the
        /// set and key only.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolInitStartObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolInitStart");
            }
        }
        /// <summary>
        /// Formats log_ThreadPoolStateChanged with three arguments, placed in the array in
        /// parameter order.
        /// </summary>
        public static string Log_ThreadPoolStateChanged(object arg0, object arg1, object arg2)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolStateChanged", new object[] {
                        arg0,
                        arg1,
                        arg2});
        }
        /// <summary>
        /// Object form of Log_ThreadPoolStateChanged with the same three-element array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolStateChangedObj(
                object arg0, object arg1, object arg2)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolStateChanged", new object[] {
                        arg0,
                        arg1,
                        arg2});
        }
        /// <summary>
        /// Formats log_ThreadPoolTryGetTaskException with one argument.
        /// </summary>
        public static string Log_ThreadPoolTryGetTaskException(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolTryGetTaskException", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_ThreadPoolTryGetTaskException. Each call wraps the single argument in
        /// a new array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolTryGetTaskExceptionObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolTryGetTaskException", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_ThreadPoolTryGetTaskNoMoreTasks with arg0 in element 0.
        /// </summary>
        public static string Log_ThreadPoolTryGetTaskNoMoreTasks(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolTryGetTaskNoMoreTasks", new object[] {
                        arg0});
        }
        /// <summary>
        /// Constructs an ATResourceString for log_ThreadPoolTryGetTaskNoMoreTasks with one
        /// argument.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolTryGetTaskNoMoreTasksObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolTryGetTaskNoMoreTasks", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_ThreadPoolTryGetTaskOneTaskDequeued with a single argument.
        /// </summary>
        public static string Log_ThreadPoolTryGetTaskOneTaskDequeued(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolTryGetTaskOneTaskDequeued", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_ThreadPoolTryGetTaskOneTaskDequeued, keeping the same set and key
        /// literals as the string form.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolTryGetTaskOneTaskDequeuedObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolTryGetTaskOneTaskDequeued", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_ThreadPoolWorkerStarted with one argument.
        /// Log_ThreadPoolWorkerStartedWithoutAdapterName below is a separate key that takes none.
        /// </summary>
        public static string Log_ThreadPoolWorkerStarted(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_ThreadPoolWorkerStarted", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_ThreadPoolWorkerStarted, with arg0 as its only element.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolWorkerStartedObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolWorkerStarted", new object[] {
                        arg0});
        }
        /// <summary>
        /// Argument-free property read through GetString. It is a distinct key from
        /// log_ThreadPoolWorkerStarted, not an overload of it.
        /// </summary>
        public static string Log_ThreadPoolWorkerStartedWithoutAdapterName
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolWorkerStartedWithoutAdapterName");
            }
        }
        /// <summary>
        /// Object form built from the set and key only, without an argument array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ThreadPoolWorkerStartedWithoutAdapterNameObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_ThreadPoolWorkerStartedWithoutAdapterName");
            }
        }
        /// <summary>
        /// Formats log_WorkerCheckOnNewLDAPTasks with one argument.
        /// </summary>
        public static string Log_WorkerCheckOnNewLDAPTasks(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerCheckOnNewLDAPTasks", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_WorkerCheckOnNewLDAPTasks. A new instance is constructed on each
        /// call.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerCheckOnNewLDAPTasksObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerCheckOnNewLDAPTasks", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_WorkerClosedDBConnection with two arguments: arg0 goes in element 0 and arg1
        /// in element 1.
        /// </summary>
        public static string Log_WorkerClosedDBConnection(object arg0, object arg1)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerClosedDBConnection", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Object form of Log_WorkerClosedDBConnection with the same two-element array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerClosedDBConnectionObj(
                object arg0, object arg1)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerClosedDBConnection", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Formats log_WorkerExceptionInCancelTask with two arguments in parameter order.
        /// </summary>
        public static string Log_WorkerExceptionInCancelTask(object arg0, object arg1)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerExceptionInCancelTask", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Object form of Log_WorkerExceptionInCancelTask. Its argument order must stay in step
        /// with the string form.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerExceptionInCancelTaskObj(
                object arg0, object arg1)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerExceptionInCancelTask", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Formats log_WorkerExceptionInThreadProc with two arguments.
        /// </summary>
        public static string Log_WorkerExceptionInThreadProc(object arg0, object arg1)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerExceptionInThreadProc", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Object form of Log_WorkerExceptionInThreadProc, with arg0 and arg1 in the same array
        /// positions.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerExceptionInThreadProcObj(
                object arg0, object arg1)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerExceptionInThreadProc", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Formats log_WorkerInitFinished with one argument. It pairs with Log_WorkerInitStart,
        /// which also takes one.
        /// </summary>
        public static string Log_WorkerInitFinished(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerInitFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_WorkerInitFinished, built from the engine set and a one-element
        /// array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerInitFinishedObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerInitFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_WorkerInitStart with arg0 as the only element.
        /// </summary>
        public static string Log_WorkerInitStart(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerInitStart", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_WorkerInitStart, built from the engine set.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerInitStartObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerInitStart", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_WorkerNotifiedToCloseConnection with one argument.
        /// </summary>
        public static string Log_WorkerNotifiedToCloseConnection(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerNotifiedToCloseConnection", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_WorkerNotifiedToCloseConnection. The set and key literals are
        /// repeated here rather than shared, so both forms must be edited together.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerNotifiedToCloseConnectionObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerNotifiedToCloseConnection", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_WorkerNotifiedToStartClosing with one argument.
        /// </summary>
        public static string Log_WorkerNotifiedToStartClosing(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerNotifiedToStartClosing", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_WorkerNotifiedToStartClosing with the same single argument.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerNotifiedToStartClosingObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerNotifiedToStartClosing", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_WorkerSetsWaitHandle with one argument.
        /// </summary>
        public static string Log_WorkerSetsWaitHandle(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerSetsWaitHandle", new object[] {
                        arg0});
        }
        /// <summary>
        /// Constructs an ATResourceString for log_WorkerSetsWaitHandle with a one-element array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerSetsWaitHandleObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerSetsWaitHandle", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_WorkerStarted with two arguments. Log_WorkerThreadStarted further down is a
        /// separate entry that takes one argument.
        /// </summary>
        public static string Log_WorkerStarted(object arg0, object arg1)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerStarted", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Object form of Log_WorkerStarted, built with { arg0, arg1 }.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerStartedObj(object arg0, object arg1)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerStarted", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Formats log_WorkerTaskCancel with one argument.
        /// </summary>
        public static string Log_WorkerTaskCancel(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerTaskCancel", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_WorkerTaskCancel, using the same set, key and one-element array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerTaskCancelObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskCancel", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_WorkerTaskExecutionFinished with one argument. It is the counterpart of
        /// Log_WorkerTaskExecutionStart.
        /// </summary>
        public static string Log_WorkerTaskExecutionFinished(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerTaskExecutionFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_WorkerTaskExecutionFinished, with arg0 in element 0.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerTaskExecutionFinishedObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskExecutionFinished", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_WorkerTaskExecutionStart with arg0 as the only element.
        /// </summary>
        public static string Log_WorkerTaskExecutionStart(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerTaskExecutionStart", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_WorkerTaskExecutionStart, built from the engine set.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerTaskExecutionStartObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskExecutionStart", new object[] {
                        arg0});
        }
        /// <summary>
        /// Takes four arguments, the most of any member here, packed as { arg0, arg1, arg2, arg3 }
        /// so that arg3 is element 3. The three argument-free log_WorkerTaskNotExecuted properties
        /// below are separate keys read through GetString.
        /// </summary>
        public static string Log_WorkerTaskNotExecuted(object arg0, object arg1, object arg2, object arg3)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerTaskNotExecuted", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg3});
        }
        /// <summary>
        /// Object form of Log_WorkerTaskNotExecuted, with the same four-element array in the same
        /// order.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerTaskNotExecutedObj(
                object arg0, object arg1, object arg2, object arg3)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskNotExecuted", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg3});
        }
        /// <summary>
        /// Argument-free property that calls GetString each time it is read.
        /// </summary>
        public static string Log_WorkerTaskNotExecutedFieldAvailable
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskNotExecutedFieldAvailable");
            }
        }
        /// <summary>
        /// Object form built from the set and key only.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerTaskNotExecutedFieldAvailableObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskNotExecutedFieldAvailable");
            }
        }
        /// <summary>
        /// Reads log_WorkerTaskNotExecutedFieldNotAvailable through GetString. It is a separate key
        /// from the FieldAvailable entry above.
        /// </summary>
        public static string Log_WorkerTaskNotExecutedFieldNotAvailable
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskNotExecutedFieldNotAvailable");
            }
        }
        /// <summary>
        /// Object form built from the set and key, with no argument array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerTaskNotExecutedFieldNotAvailableObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskNotExecutedFieldNotAvailable");
            }
        }
        /// <summary>
        /// Reads log_WorkerTaskNotExecutedLdapConnectionState through GetString with no arguments.
        /// </summary>
        public static string Log_WorkerTaskNotExecutedLdapConnectionState
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskNotExecutedLdapConnectionState");
            }
        }
        /// <summary>
        /// Object form of the same key, built with the set-and-key constructor.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerTaskNotExecutedLdapConnectionStateObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerTaskNotExecutedLdapConnectionState");
            }
        }
        /// <summary>
        /// Formats log_WorkerThreadStarted with one argument. It is the last entry taken from the
        /// engine set.
        /// </summary>
        public static string Log_WorkerThreadStarted(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPEngineCommon", "log_WorkerThreadStarted", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_WorkerThreadStarted, with arg0 in element 0.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WorkerThreadStartedObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPEngineCommon", "log_WorkerThreadStarted", new object[] {
                        arg0});
        }
        public static string Ids_Ex_DNReader_GetLDAPServerStructure(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPCltExport", "Ids_ex_DNReader_GetLDAPServerStructure", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Ids_Ex_DNReader_GetLDAPServerStructure, using the same capitalised key.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_Ex_DNReader_GetLDAPServerStructureObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "Ids_ex_DNReader_GetLDAPServerStructure", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats ids_ex_GetSchema from the export set. It is distinct from log_ErrorGetSchema in
        /// the engine set, even though both take one argument.
        /// </summary>
        public static string Ids_Ex_GetSchema(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPCltExport", "ids_ex_GetSchema", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Ids_Ex_GetSchema, using the export set and a one-element array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_Ex_GetSchemaObj(object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_ex_GetSchema", new object[] {
                        arg0});
        }
        /// <summary>
        /// Argument-free property read through GetString from the export set.
        /// </summary>
        public static string Ids_Ex_InvalidMapping
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPCltExport", "ids_ex_InvalidMapping");
            }
        }
        /// <summary>
        /// Object form built from the export set and key only.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_Ex_InvalidMappingObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_ex_InvalidMapping");
            }
        }
        /// <summary>
        /// Formats ids_ex_LdapConnectionFactoryCreate with two arguments in parameter order.
        /// </summary>
        public static string Ids_Ex_LdapConnectionFactoryCreate(object arg0, object arg1)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPCltExport", "ids_ex_LdapConnectionFactoryCreate", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Object form of Ids_Ex_LdapConnectionFactoryCreate, with the same two-element array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_Ex_LdapConnectionFactoryCreateObj(
                object arg0, object arg1)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_ex_LdapConnectionFactoryCreate", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Formats log_ErrorDeserializingConfiguration. Despite its log_ prefix, this key is looked
        /// up in the export set, because the set name decides where each key is read, not the
        /// prefix.
        /// </summary>
        public static string Log_ErrorDeserializingConfiguration(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPCltExport", "log_ErrorDeserializingConfiguration", new object[] {
                        arg0});
        }
        /// <summary>
        /// Object form of Log_ErrorDeserializingConfiguration, also pointing at the export set.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_ErrorDeserializingConfigurationObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "log_ErrorDeserializingConfiguration", new object[] {
                        arg0});
        }
        /// <summary>
        /// Formats log_ex_PagingControl_SizeLimitExceeded with one argument from the export set.
        /// </summary>
        public static string Log_Ex_PagingControl_SizeLimitExceeded(object arg0)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPCltExport", "log_ex_PagingControl_SizeLimitExceeded", new object[] {
                         arg0});
        }
        /// <summary>
        /// Object form of Log_Ex_PagingControl_SizeLimitExceeded, with arg0 in element 0.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_Ex_PagingControl_SizeLimitExceededObj(
                object arg0)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "log_ex_PagingControl_SizeLimitExceeded", new object[] {
                        arg0});
        }
        /// <summary>
        /// Argument-free warning read through GetString from the export set.
        /// </summary>
        public static string Log_WarningNoMappingConfigured
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPCltExport", "log_WarningNoMappingConfigured");
            }
        }
        /// <summary>
        /// Object form of the warning, built from the set and key only.
        /// </summary>
        public static Atlas.Resource.ATResourceString Log_WarningNoMappingConfiguredObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "log_WarningNoMappingConfigured");
            }
        }
        /// <summary>
        /// Argument-free exception text read through GetString.
        /// </summary>
        public static string Ids_Ex_PreviewImpossible
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPCltExport", "ids_ex_PreviewImpossible");
            }
        }
        /// <summary>
        /// Object form of ids_ex_PreviewImpossible, with no argument array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_Ex_PreviewImpossibleObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_ex_PreviewImpossible");
            }
        }
        /// <summary>
        /// Reads ids_ex_Configuration_host_missing with no arguments. The underscored key is passed
        /// exactly as written.
        /// </summary>
        public static string Ids_Ex_Configuration_host_missing
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPCltExport", "ids_ex_Configuration_host_missing");
            }
        }
        /// <summary>
        /// Object form of the host_missing text, built from the set and key.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_Ex_Configuration_host_missingObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_ex_Configuration_host_missing");
            }
        }
        /// <summary>
        /// Reads ids_ex_SearchRoot_missing with no arguments.
        /// </summary>
        public static string Ids_Ex_SearchRoot_missing
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPCltExport", "ids_ex_SearchRoot_missing");
            }
        }
        /// <summary>
        /// Object form of the SearchRoot_missing text, built from the set and key.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_Ex_SearchRoot_missingObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_ex_SearchRoot_missing");
            }
        }
        /// <summary>
        /// The first of the certificate-check texts. It takes no arguments, so it is read through
        /// GetString.
        /// </summary>
        public static string Ids_CertCheck_ChainInvalid
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPCltExport", "ids_CertCheck_ChainInvalid");
            }
        }
        /// <summary>
        /// Object form of ids_CertCheck_ChainInvalid, built from the export set and key.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_CertCheck_ChainInvalidObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_CertCheck_ChainInvalid");
            }
        }
        /// <summary>
        /// Reads ids_CertCheck_NotJetValid through GetString. The key's spelling must match the
        /// resource entry exactly.
        /// </summary>
        public static string Ids_CertCheck_NotJetValid
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPCltExport", "ids_CertCheck_NotJetValid");
            }
        }
        /// <summary>
        /// Object form of ids_CertCheck_NotJetValid, with no argument array.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_CertCheck_NotJetValidObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_CertCheck_NotJetValid");
            }
        }
        /// <summary>
        /// Reads ids_CertCheck_NotLongerValid through GetString.
        /// </summary>
        public static string Ids_CertCheck_NotLongerValid
        {
            get
            {
                return Atlas.Resource.ATResourceServices.GetString("VDirAdapterLDAPCltExport", "ids_CertCheck_NotLongerValid");
            }
        }
        /// <summary>
        /// Object form of ids_CertCheck_NotLongerValid, built from the set and key.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_CertCheck_NotLongerValidObj
        {
            get
            {
                return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_CertCheck_NotLongerValid");
            }
        }
        /// <summary>
        /// The only certificate-check text that takes arguments. Both values are packed as { arg0,
        /// arg1 } for Format.
        /// </summary>
        public static string Ids_CertCheck_WrongSubject(object arg0, object arg1)
        {
            return Atlas.Resource.ATResourceServices.Format("VDirAdapterLDAPCltExport", "ids_CertCheck_WrongSubject", new object[] {
                        arg0,
                        arg1});
        }
        /// <summary>
        /// Object form of Ids_CertCheck_WrongSubject and the last member here, keeping the same
        /// two-argument order.
        /// </summary>
        public static Atlas.Resource.ATResourceString Ids_CertCheck_WrongSubjectObj(object arg0, object arg1)
        {
            return new Atlas.Resource.ATResourceString("VDirAdapterLDAPCltExport", "ids_CertCheck_WrongSubject", new object[] {
                        arg0,
                        arg1});
        }
    }
}

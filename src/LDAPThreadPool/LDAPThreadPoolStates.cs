/*
 * Lifecycle states a pool exposes through State and OnThreadPoolStateChanged.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP.LDAPThreadPool
{
    public enum LDAPThreadPoolStates
    {
        Created,
        Initializing,
        Working,
        Deinitializing,
        Error
    }
}

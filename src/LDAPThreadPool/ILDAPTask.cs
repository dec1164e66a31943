/*
 * A unit of LDAP work that runs on a supplied connection, is told whether this is its first or a
 * further execution, and can be cancelled.
 */
using System.DirectoryServices.Protocols;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.LDAPThreadPool
{
    public enum ExecutionInfos
    {
        First,
        FurtherExecution
    }

    public interface ILDAPTask
    {
        void Execute(LdapConnection connection, ExecutionInfos executionInfo);
        void CancelOperation();
    }
}

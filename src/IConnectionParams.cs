/*
 * Read-only connection settings passed to ILdapConnectionFactory.Create and the pool and worker
 * Init methods: host, port, base DN, credentials, authentication type, protocol version and
 * secure-LDAP flag.
 */
using System.DirectoryServices.Protocols;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    public interface IConnectionParams
    {
        string BaseDN { get; }
        string Host { get; }
        int Port { get; }
        string User { get; }
        string PW { get; }
        bool ConnectAutomatically2GC { get; }
        LDAPAuthenticationTypes Authentication { get; }
        LDAPVersions LDAPVersion { get; }
        bool IsSecureLDAP { get; }
    }
}

/*
 * Builds an LdapConnection from the given connection settings.
 */
using System.DirectoryServices.Protocols;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    public interface ILdapConnectionFactory
    {
        LdapConnection Create(IConnectionParams config);
    }
}

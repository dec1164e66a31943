/*
 * The authentication modes that a connection's configuration can choose from.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    public enum LDAPAuthenticationTypes
    {
        Anonymous,
        Authenticated,
        Basic,
        Kerberos,
        Negotiate,
        Simple
    }
}

/*
 * Marks an LDAP data source as available or not available.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    public enum LdapDataSourceAvailability
    {
        Available,
        NotAvailable
    }


}

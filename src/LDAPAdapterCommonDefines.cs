/*
 * Holds names shared by the LDAP adapter: its resource identifier, satellite assembly name,
 * resource base name and logging category.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    public static class LDAPAdapterCommonDefines
    {
        public const string ResourceIdentifier = "VDirAdapterLDAPEngineCommon";
        public const string SatelliteAssemblyBaseName = "VDirAdapterLDAPEngineCommon";
        public const string ResourceBaseName = "CALBEREL.Atlas.VDir.Adapter.LDAP.VDirAdapterLDAPEngineCommon";
        public const string LogCategory = "LDAP";
    }
}

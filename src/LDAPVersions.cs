namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    /// <summary>
    /// Version2 and Version3 are the protocol numbers the factory passes on. Undefined, Unknown and
    /// AD are -1, which leaves the protocol version to the library.
    /// </summary>
    public enum LDAPVersions
    {
        Undefined = -1,
        Unknown   = -1,
        AD        = -1,
        Version2  = 2,
        Version3  = 3
    }
}

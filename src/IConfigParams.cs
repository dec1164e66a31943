/*
 * Adds search options to the connection settings: recursion, a custom LDAP filter and whether to
 * display by it, object classes, and whether users and contacts are shown.
 */
using System.Collections.Generic;
using System.DirectoryServices.Protocols;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    public interface IConfigParams : IConnectionParams
    {
        bool RecursiveSearch { get; }
        string CustomLDAPFilter { get; }
        bool DisplayByCustomLDAPFilter { get; }
        List<LDAPObjectClass> ObjectClasses { get; }
        bool DisplayUser {get;}
        bool DisplayContacts { get; }
    }
}

using System;
using System.DirectoryServices.Protocols;
using System.Linq;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Extensions
{
    public static class ExtensionsSearchResultEntry
    {
        /// <summary>
        /// The root DSE has an empty DN, so its namingContexts are read instead.
        /// </summary>
        public static bool DistinguishedNameAvailable(this SearchResultEntry a_entry)
        {
            return !String.IsNullOrEmpty(a_entry.DistinguishedName);
        }

        /// <summary>
        /// True when one of the entry's object classes is a valid search base class.
        /// </summary>
        public static bool CanBeUsedAsSearchRoot(this SearchResultEntry a_entry)
        {
            DirectoryAttribute objectClasses = a_entry.Attributes["objectClass"];
            if (objectClasses == null)
            {
                return false;
            }
            return objectClasses.GetValues(typeof(string))
                                .Any(a_cls => ValidSearchBaseObjectClasses.Get().Contains(((string)a_cls).ToLowerInvariant()));
        }
    }
}

/*
 * Supplies five lowercase object class names through Get, which builds the list on its first call
 * and returns that same list instance on later calls.
 */
using System.Collections.Generic;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    public static class ValidSearchBaseObjectClasses
    {
        private static List<string> _objectClasses;

        public static IEnumerable<string> Get()
        {
            if (_objectClasses == null)
            {
                _objectClasses = new List<string> { "domain", "builtindomain", "organizationalunit", "container", "configuration" };
            }

            return _objectClasses;
        }
    }
}

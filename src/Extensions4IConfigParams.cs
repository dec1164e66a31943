/*
 * Adds filter-related helpers to IConfigParams. IsNoFilter tells whether any display option is
 * set, and GetFilter2SelectAll gives the filter that matches every entry.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  public static class Extensions4IConfigParams {
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_config"></param>
    /// <returns></returns>
    public static bool IsNoFilter(this IConfigParams a_config) {
      // True only when all four options are off: no custom filter, no object classes, no contacts
      // and no users. ObjectClasses must not be null.
      if (!a_config.DisplayByCustomLDAPFilter
          && a_config.ObjectClasses.Count == 0
          && !a_config.DisplayContacts
          && !a_config.DisplayUser) {
        return true;
      }
      return false;
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_config"></param>
    /// <returns></returns>
    public static string GetFilter2SelectAll(this IConfigParams a_config) {
      // Returns the same match-all filter whatever the configuration holds.
      return "(objectClass=*)";
    }
  }
}

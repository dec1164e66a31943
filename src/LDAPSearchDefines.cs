using System;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  public static class LDAPSearchDefines {
    public const String CatalogLDAP      = @"LDAP:";
    public const String CatalogSeparator = @"//";

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_path"></param>
    /// <returns></returns>
    public static String RemoveLdapCatalog4BaseDN(String a_path) {
      try {
        if (a_path.IndexOf(@"LDAP://", StringComparison.OrdinalIgnoreCase)!=-1) {
          return a_path.Remove(0, CatalogLDAP.Length + CatalogSeparator.Length);
        }
      } catch (Exception) {
      }
      return a_path;
    }
  }
}

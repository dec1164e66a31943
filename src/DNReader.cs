/*
 * Reads the directory's tree structure and turns distinguished names into LDAPDns nodes for
 * display. GetDNs asks the server's root entry for its naming contexts and builds one top-level
 * node for each. GetDN checks that one DN exists, GetParent climbs one level, and GetSubDNs hands
 * child listing to SubDN. Each public call opens its own connection from LdapConnectionFactory and
 * disposes it. Most server errors are logged and swallowed, so callers get an empty list, null or
 * false rather than an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;
using System.Linq;
using System.Text;
using CALBEREL.Atlas.Log;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Extensions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Search;
using CALBEREL.Atlas.VDir.LDAP.Rfc2251;
using Novell.Directory.Ldap.Utilclass;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  /// <summary>
  /// 
  /// </summary>
  public static class DNReader {
    /// <summary>
    /// The root-entry attribute that lists the directory's top-level naming contexts.
    /// </summary>
    private const string Prop_NamingContexts = "namingContexts";
    private const string Filter2SelectAll    = "(objectClass=*)";

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_config"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    /// <returns></returns>
    public static List<LDAPDns> GetDNs(IConfigParams a_config, IATLoggingEx a_logger, String a_adapterName) {
      List<LDAPDns> result = new List<LDAPDns>();
      // If GetEntryDN4Root fails it returns an empty list, so the result here is also empty rather
      // than an exception.
      GetEntryDN4Root(a_config, a_logger, a_adapterName).ForEach(x =>
                                                                 {
                                                                   LDAPDns ldapDN = new LDAPDns();

                                                                   ldapDN.DisplayName    = GetDisplayNameFromEntryDN(x);
                                                                   ldapDN.Path           = x;
                                                                   ldapDN.PathComplete   = CreatePath(a_config, x);
                                                                   // Set to true without asking the server, so the tree
                                                                   // shows each root as expandable.
                                                                   ldapDN.HasSubDN       = true;
                                                                   ldapDN.UseAsSearchRoot = true;
                                                                   result.Add(ldapDN);
                                                                 });
      return result;
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_entryDN"></param>
    /// <returns></returns>
    internal static String GetDisplayNameFromEntryDN(String a_entryDN) {
      try {
        // Uses the first (leftmost) RDN as the display name, so for "ou=Sales,dc=example,dc=com"
        // it is built from the ou=Sales part.
        return ((RDN) new DN(a_entryDN).RDNs[0]).toString(true);
      } catch {
        // Any text that cannot be parsed as a DN is shown unchanged as its own display name.
        return a_entryDN;
      }
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_config"></param>
    /// <param name="a_distinguishedName"></param>
    /// <returns></returns>
    internal static String CreatePath(IConfigParams a_config, String a_distinguishedName) {
      StringBuilder sb = new StringBuilder("LDAP:");

      sb.Append(@"//");
      sb.Append(a_config.Host);
      if (a_config.Port != 0) {
        sb.Append(@":");
        sb.Append(a_config.Port);
      }
      if (a_distinguishedName != null) {
        sb.Append('/');
        sb.Append(a_distinguishedName);
      }

      return sb.ToString();
    }


    //=== private .====================================================================

    /// <summary>
    /// LDAP-Methoden zur Ermittelung der DN-Strukturen
    /// http://www.novell.com/documentation/edir870/edir870/?page=/documentation/edir870/edir870/data/fbiahjf.html
    /// </summary>
    /// <param name="a_config"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    /// <returns></returns>
    private static List<String> GetEntryDN4Root(IConfigParams a_config, IATLoggingEx a_logger, String a_adapterName) {
      List<String> result = new List<String>();
      try {
        using (LdapConnection lc = new LdapConnectionFactory().Create(a_config)) {
          // A null base with Base scope addresses the server's root entry, and only namingContexts
          // is requested.
          SearchRequest sr = new SearchRequest(null, Filter2SelectAll, SearchScope.Base, Prop_NamingContexts);

          foreach (SearchResultEntry sre in (lc.SendRequest(sr) as SearchResponse).Entries) {
            // If an entry reports a DN, only that DN is taken and the loop stops. Otherwise each
            // naming-context value is read.
            if (sre.DistinguishedNameAvailable()) {
              result.Add(sre.DistinguishedName);
              break;
            } else {
              DirectoryAttribute dirAttr = sre.Attributes[Prop_NamingContexts];
              if (dirAttr != null) {
                System.Collections.IEnumerator eNumer = dirAttr.GetEnumerator();
                UTF8Encoding enc = new UTF8Encoding();
                while (eNumer.MoveNext()) {
                  // Values arrive as byte arrays and are decoded as UTF-8. A value of any other
                  // type fails the cast and is skipped.
                  Byte[] val = eNumer.Current as Byte[];
                  if (val != null) {
                    result.Add(enc.GetString(val));
                  }
                }
              }
            }
          }
        }
      } catch (Exception e) {
        // The exception is only logged, so any DNs collected before the failure are still
        // returned.
        a_logger.LOG_DEBUGHIGH(nameof(DNReader)+"."+nameof(GetEntryDN4Root), 
                               new VDFormatStringWithPrefix(ResX.Ids_Ex_DNReader_GetLDAPServerStructureObj(e),
                                                            () => a_adapterName));
      }
      return result;
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_entryDN"></param>
    /// <param name="a_connection"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    /// <returns></returns>
    internal static Boolean ExistsDN(String a_entryDN, LdapConnection a_connection, IATLoggingEx a_logger, String a_adapterName) {
      try {
        // A base-scope search on the DN itself. It is true when the server returns at least one
        // entry. An error, such as a DN that does not exist, is logged and gives false.
        SearchRequest  sr = new SearchRequest(a_entryDN, Filter2SelectAll, SearchScope.Base, Prop_NamingContexts);
        SearchResponse response = a_connection.SendRequest(sr) as SearchResponse;
        return response.Entries.Count > 0;
      } catch (Exception e) {
        a_logger.LOG_DEBUGHIGH(nameof(DNReader)+"."+nameof(ExistsDN), 
                               new VDFormatStringWithPrefix(ResX.Log_Error_DNReader_GetEntryDNObj(a_entryDN, e),
                                                            () => a_adapterName));
      }
      return false;
    }



    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_parent"></param>
    /// <param name="a_config"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    /// <returns></returns>
    public static LDAPDns GetSubDNs(LDAPDns a_parent, IConfigParams a_config, IATLoggingEx a_logger, String a_adapterName) {
      return SubDN.GetSubDNs(a_parent, a_config, a_logger, a_adapterName);
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_baseDN"></param>
    /// <param name="a_config"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    /// <returns></returns>
    public static LDAPDns GetDN(String a_baseDN, IConfigParams a_config, IATLoggingEx a_logger, String a_adapterName) {
      LDAPDns result = new LDAPDns();
      using (LdapConnection lc = new LdapConnectionFactory().Create(a_config)) {
        // A DN the server does not confirm makes GetDN return null instead of a node.
        if (!DNReader.ExistsDN(a_baseDN, lc, a_logger, a_adapterName)) {
          return null;
        }

        result.DisplayName  = GetDisplayNameFromEntryDN(a_baseDN);
        result.Path         = a_baseDN;
        result.PathComplete = CreatePath(a_config, a_baseDN);
        result.HasSubDN     = true; // Do NOT check, it is quite expensive! (10 Sec for naming contexts)
      }

      return result;
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_baseDN"></param>
    /// <param name="a_config"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    /// <returns></returns>
    public static LDAPDns GetParent(String a_baseDN, IConfigParams a_config, IATLoggingEx a_logger, String a_adapterName) {
      try {
        // Parent drops the leftmost RDN, so "ou=Sales,dc=example" becomes "dc=example", which is
        // then checked and loaded through GetDN.
        DN parent = new DN(a_baseDN).Parent;

        // A single-RDN DN has no parent left, so null is returned. A parse failure also returns
        // null through the catch.
        if (parent.countRDNs() == 0) {
          return null;
        }
        return GetDN(parent.ToString(), a_config, a_logger, a_adapterName);
      } catch {
        return null;
      }
    }

  }
}

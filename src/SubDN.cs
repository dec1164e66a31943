/*
 * Lists the direct children of a tree node. GetSubDNs first asks a separate searcher whether the
 * server supports paging. It then either collects all pages with LDAPPagingControl or runs one
 * search capped at DefaultPageSize entries. Both paths feed the entries to Iterate, which builds
 * an LDAPDns for each and adds it to the SubDN list of a new result node, not to a_parent. On
 * errors, the paging path throws only for a size-limit failure and otherwise returns what it has,
 * while the plain path returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using CALBEREL.Atlas.Log;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Extensions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Search;
using Novell.Directory.Ldap.Utilclass;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  // https://www.novell.com/documentation/edir91/edir91/data/bm501nz.html#bm501nz
  public static class SubDN {
    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_parent"></param>
    /// <param name="a_config"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    /// <returns></returns>
    public static LDAPDns GetSubDNs(LDAPDns a_parent, IConfigParams a_config, IATLoggingEx a_logger, String a_adapterName) {
      bool isPagingSupported;
      // The capability searcher is disposed before the child search opens its own connection.
      using (var searcher = new SearcherToCheckAvailablePagingCtrl(a_config, a_adapterName))
        isPagingSupported = searcher.Execute(a_logger);
      if (isPagingSupported) {
        return GetSubDNsByPagingControl(a_parent, a_config, a_logger, a_adapterName);
      }
      return GetSubDNsByLDAPSearch(a_parent, a_config, a_logger, a_adapterName);
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_parent"></param>
    /// <param name="a_config"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    /// <returns></returns>
    private static LDAPDns GetSubDNsByPagingControl(LDAPDns a_parent, IConfigParams a_config, IATLoggingEx a_logger, String a_adapterName) {
      LDAPDns result = new LDAPDns();
      try {
        using (LdapConnection lc = new LdapConnectionFactory().Create(a_config)) {
          // OneLevel scope returns only direct children, and "*" requests all user attributes.
          SearchRequest               sr       = new SearchRequest(a_parent.Path, "(objectClass=*)",
                                        SearchScope.OneLevel, new String[] { "*" });
          List<SearchResultEntry>     entries  = new List<SearchResultEntry>();

          LDAPPagingControl.Search(lc, sr,
                                   LDAPPagingControl.DefaultPageSize,
                                   x => {
                                                  // Returning false keeps paging until the server runs
                                                  // out, so all children are held in memory before
                                                  // Iterate runs.
                                                  x.ForEach(entry => { entries.Add(entry); });
                                                  return false;
                                                });

          // No SizeLimit issue. --> Paging control
          Iterate<SearchResultEntry>(entries,
                  resultEntry => DNReader.GetDisplayNameFromEntryDN(resultEntry.DistinguishedName),
                  fncGetPath => fncGetPath.DistinguishedName,
                  fncGetPathComplete => DNReader.CreatePath(a_config, fncGetPathComplete.DistinguishedName),
                  fncGetUseAsSearchRoot => fncGetUseAsSearchRoot.CanBeUsedAsSearchRoot(),
                  a_config, result, a_parent.PathComplete, a_logger, a_adapterName);
        }
      } catch (Exception ex) {
        a_logger.LOG_DEBUGHIGH("SubDN.GetSubDNsByPagingControl",
                               new VDFormatStringWithPrefix(ResX.Log_Error_SubDN_GetSubDNsByPagingControlObj(a_parent.Path, ex),
                                                            () => a_adapterName));
        // Only a size-limit failure is rethrown, as an adapter exception naming the page size. Any
        // other error leaves the result node with whatever children it already had.
        if (ex.IsSizeLimitExceeded()) {
          throw new VDAdapterLDAPException(ResX.Log_Ex_PagingControl_SizeLimitExceededObj(LDAPPagingControl.DefaultPageSize));
        }
      }

      return result;
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_parent"></param>
    /// <param name="a_config"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    /// <returns></returns>
    private static LDAPDns GetSubDNsByLDAPSearch(LDAPDns a_parent, IConfigParams a_config, IATLoggingEx a_logger, String a_adapterName) {
      LDAPDns result = new LDAPDns();
      try {
        using (LdapConnection lc = new LdapConnectionFactory().Create(a_config)) {
          // Without paging, the server is asked for at most DefaultPageSize children in a single
          // response.
          SearchRequest    sr = new SearchRequest(a_parent.Path, "(objectClass=*)",
                                               SearchScope.OneLevel, new String[] { "*" })
                                  { SizeLimit = LDAPPagingControl.DefaultPageSize };

          SearchResponse er = null;
          try {
            er = lc.SendRequest(sr) as SearchResponse ;
          } catch (DirectoryOperationException doe) {
            if (doe.Response != null) {
              // When the limit is exceeded, the exception's response still carries the entries
              // returned so far, and those are listed. If there is no such response, er stays null
              // and the Entries access throws into the outer catch.
              er = doe.Response as SearchResponse;
            }
          }

          Iterate<SearchResultEntry>(er.Entries, resultEntry => DNReader.GetDisplayNameFromEntryDN(resultEntry.DistinguishedName),
                  fncGetPath => fncGetPath.DistinguishedName,
                  fncGetPathComplete => DNReader.CreatePath(a_config, fncGetPathComplete.DistinguishedName),
                  fncGetUseAsSearchRoot => fncGetUseAsSearchRoot.CanBeUsedAsSearchRoot(),
                  a_config, result, a_parent.PathComplete, a_logger, a_adapterName);
        }
      } catch (Exception e) {
        a_logger.LOG_DEBUG(nameof(SubDN)+"."+ nameof(GetSubDNsByLDAPSearch), e);
        // Any failure on this path returns null, so callers must handle null as well as an empty
        // child list.
        result = null;
      }
      return result;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <typeparam name="TEntry"></typeparam>
    /// <param name="a_resultEntries"></param>
    /// <param name="a_fncGetName"></param>
    /// <param name="a_fncGetPath"></param>
    /// <param name="a_fncGetPathComplete"></param>
    /// <param name="a_fncGetUseAsSearchRoot"></param>
    /// <param name="a_config"></param>
    /// <param name="a_container2AddChildren"></param>
    /// <param name="a_parentPath"></param>
    /// <param name="a_logger"></param>
    /// <param name="a_adapterName"></param>
    internal static void Iterate<TEntry>(ICollection a_resultEntries,
                                         Func<TEntry, String> a_fncGetName,
                                         Func<TEntry, String> a_fncGetPath,
                                         Func<TEntry, String> a_fncGetPathComplete,
                                         Func<TEntry, Boolean> a_fncGetUseAsSearchRoot,
                                         IConfigParams a_config,
                                         LDAPDns a_container2AddChildren, String a_parentPath,
                                         IATLoggingEx a_logger, String a_adapterName) {

      // Each entry is cast to TEntry. If a delegate fails for one entry, that entry is logged and
      // skipped while the rest are still added.
      foreach (TEntry entry in a_resultEntries) {
        LDAPDns ldapDN = null;
        try {
          ldapDN = new LDAPDns {
                                     DisplayName      = a_fncGetName.Invoke(entry),
                                     Path             = a_fncGetPath.Invoke(entry),
                                     PathComplete     = a_fncGetPathComplete.Invoke(entry),

                                     HasSubDN         = true,
                                     UseAsSearchRoot = a_fncGetUseAsSearchRoot.Invoke(entry)
                                   };
        } catch (Exception ex) {
          a_logger.LOG_DEBUGHIGH("SubDN.Iterate",
                                 new VDFormatStringWithPrefix(ResX.Log_Error_DNReader_GetSubDNsObj(a_parentPath, ex),
                                                              () => a_adapterName));
        }

        if (ldapDN != null) {
          // Children are appended to the container passed in, in the order the server returned
          // them.
          a_container2AddChildren.SubDN.Add(ldapDN);
        }
      }
    }
  }
}

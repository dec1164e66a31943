/*
 * Runs one search request page by page with the paged-results control. Search attaches the
 * control, sends the request repeatedly, copies the server's cookie back into the control after
 * each response, and passes each page to the handler. Paging stops when a page is empty, when the
 * handler returns true, or when the cookie comes back empty.
 */
using System;
using System.DirectoryServices.Protocols;
using System.Linq;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP {
  /// <summary>
  /// https://www.novell.com/documentation/edir91/edir91/data/bm501nz.html#bm501nz
  /// </summary>
  public static class LDAPPagingControl {
    public const int DefaultPageSize = 50;

    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_connection"></param>
    /// <param name="a_request"></param>
    /// <param name="a_pageSize"></param>
    /// <param name="a_resultHandler"></param>
    public static void Search(LdapConnection                             a_connection, SearchRequest                     a_request,
                              Int32                                      a_pageSize,   Func<SearchResultEntryCollection, Boolean> a_resultHandler) {
      // The control is added to the caller's request and stays attached after the call. The same
      // request is resent for every page.
      PageResultRequestControl prc = new PageResultRequestControl(a_pageSize);
      a_request.Controls.Add(prc);

      try {
        SearchResponse sr;
        do {
          sr = a_connection.SendRequest(a_request) as SearchResponse;
          // The cookie must be updated before the next send, or the server would return the first
          // page again.
          UpdateCookie4NextResultSet(prc, sr);
        } while (sr.Entries != null && sr.Entries.Count != 0 && !a_resultHandler.Invoke(sr.Entries) &&
                 !IsSearchByPagingControlFinished(prc));
      } catch (Exception) {
        throw;
      }
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_prc"></param>
    /// <param name="a_searchResponse"></param>
    private static void UpdateCookie4NextResultSet(PageResultRequestControl a_prc, SearchResponse a_searchResponse) {
      // A response without controls leaves the cookie unchanged, so the finish check then sees the
      // cookie from the previous page.
      if (a_searchResponse.Controls == null ||
          a_searchResponse.Controls.Count() == 0) {
        return;
      }

      // Controls without a page result control leave the cookie as it is.
      DirectoryControl dc = a_searchResponse.Controls.FirstOrDefault(ctrl => ctrl is PageResultResponseControl);
      if (dc != null) {
        a_prc.Cookie = ((PageResultResponseControl) dc).Cookie;
      }
    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="a_prc"></param>
    /// <returns></returns>
    private static Boolean IsSearchByPagingControlFinished(PageResultRequestControl a_prc) {
      // A null or empty cookie means the last page was delivered. For example, 120 entries at page
      // size 50 arrive as 50, 50 and 20, and paging ends when the server returns an empty cookie.
      if (a_prc.Cookie == null ||
          a_prc.Cookie.Length == 0) {
        return true;
      }
      return false;
    }

  }
}

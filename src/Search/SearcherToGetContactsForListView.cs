namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Search {

  using System;
  using System.Collections.Generic;
  using System.DirectoryServices.Protocols;
  using System.Linq;
  using CALBEREL.Atlas.Log;
  using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
  using CALBEREL.Atlas.VDir.Adapter.LDAP.Extensions;

  /// <summary>
  /// Loads up to CountOfRequiredEntries entries for the preview list, paging when the server
  /// supports it. It never throws; errors land in OccuredException.
  /// </summary>
  public class SearcherToGetContactsForListView : SearcherBase<List<SearchResultEntry>> {
    #region Fields (1)

    private readonly IConfigParams m_config;

    #endregion Fields

    #region Constructors (1)

    public SearcherToGetContactsForListView(IConfigParams a_config, string a_adapterName)
      : base(a_adapterName) {
      m_config = a_config;
      // Default preview size; 0 leaves the request's SizeLimit at 0, which LDAP treats as no
      // client-side limit.
      CountOfRequiredEntries = 100;
    }

    #endregion Constructors

    #region Properties (1)

    public int CountOfRequiredEntries { private get; set; }

    #endregion Properties

    #region Methods (7)

    // Protected Methods (1) 

    protected override IConnectionParams GetConfig() {
      return m_config;
    }

    // Public Methods (1) 

    public override List<SearchResultEntry> Execute(IATLoggingEx a_logger) {
      OccuredException = null;
      List<SearchResultEntry> results = new List<SearchResultEntry>();
      try {
        if (IsPagingControlSupported(a_logger)) {
          LogDebugHigh(a_logger, "Get contacts using paging control");
          results = ExecuteRequestByPagingControl();
          LogDebugHigh(a_logger, string.Format("Found contacts using paging control: '{0}'", results.Count));
        } else {
          LogDebugHigh(a_logger, "Get contacts without paging control");
          results = ExecuteRequest(CreateSearchRequestToGetData()).Entries.ToList();
          LogDebugHigh(a_logger, string.Format("Found contacts without paging control: '{0}'", results.Count));
        }
      } catch (Exception ex) {
        if (ex.IsSizeLimitExceeded()) {
          // Retries only when nothing was gathered and a limit was requested. The retry sets limit
          // 0, so it cannot recurse again through this branch.
          if (CountOfRequiredEntries != 0 && results.Count == 0) {
            //In this case we attempt to execute the GET query one more time but without any paging mechanism.
            //In this case the LDAP server will limit the number of searched entries.
            //On a large LDAP instance - with many entries - the query will return a truncated entry, but at least
            //we display an entry and not a SIZE_LIMIT_EXCEEDED message.
            //Furthermore, we take over OccuredException of the second attempt. Thus the engine layer does not "discard" the service instance if it succeeds.
            using (SearcherToGetContactsForListView searcher = new SearcherToGetContactsForListView(m_config, AdapterName)) {
              searcher.CountOfRequiredEntries = 0; 
              results = searcher.Execute(a_logger);
              // The retry's outcome replaces this one, so a successful retry clears the size-limit
              // error for the caller.
              OccuredException = searcher.OccuredException;
              return results;
            }
          } else {
            OccuredException = new VDAdapterLDAPException(ResX.Log_Ex_PagingControl_SizeLimitExceededObj(LDAPPagingControl.DefaultPageSize));
          }
        } else {
          OccuredException = ex;
        }
        a_logger.LOG_ERROR(ATLogEventType.ERROR, "Searcher2GetContacts4ListView", 
          new VDFormatStringWithPrefix(ResX.Log_ErrorGetData4PreviewObj(ex), () => AdapterName));
      }
      return results;
    }

    // Private Methods (5) 

    private void LogDebugHigh(IATLoggingEx a_logger, string a_message) {
      if (a_logger.IsLogEnabled(ATLogLevel.DEBUGHIGH)) {
        a_logger.LOG_DEBUGHIGH("Searcher2GetContacts4ListView", AdapterName + Environment.NewLine + a_message);
      }
    }

    private bool IsPagingControlSupported(IATLoggingEx a_logger) {
      using (SearcherToCheckAvailablePagingCtrl searcher = new SearcherToCheckAvailablePagingCtrl(m_config, AdapterName))
        return searcher.Execute(a_logger);
    }

    private List<SearchResultEntry> ExecuteRequestByPagingControl() {
      LdapConnection connection = null;
      List<SearchResultEntry> results = new List<SearchResultEntry>();
      try {
        connection = ConnectionFactory.Create(m_config);
        // Pages of 10 entries; the callback returns true to stop once enough entries are
        // collected. The last page can overshoot, e.g. limit 25 yields 30. The request carries no
        // size limit: the server would count it across all pages.
        SearchRequest request = CreateSearchRequestToGetData();
        request.SizeLimit = 0;
        LDAPPagingControl.Search(connection, request, 10, x =>    {
          var page = new SearchResultEntry[x.Count];
          x.CopyTo(page, 0);
          results.AddRange(page);
          return results.Count >= CountOfRequiredEntries;
        });
      } finally {
        // This connection is separate from the base class's cached one and is disposed here, even
        // when the search fails.
        connection?.Dispose();
      }
      return results;
    }

    private SearchRequest CreateSearchRequestToGetData() {
      return new SearchRequest(m_config.BaseDN, LDAPFilterGenerator.CreateFilterToGetPreviewData(m_config), GetSearchScope(), Symbol2GetAllAttributes) {
        SizeLimit = CountOfRequiredEntries,
      };
    }

    private SearchScope GetSearchScope() {
      return m_config.RecursiveSearch ? SearchScope.Subtree : SearchScope.OneLevel;
    }

    #endregion Methods
  }
}

/*
 * Decides whether the server advertises the paged-results control. It reads supportedControl from
 * the root DSE and compares each UTF-8 decoded value with the control type of
 * PageResultRequestControl. Any failure is logged at DEBUGHIGH, kept in OccuredException and
 * reported as not supported.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Search {

  using System;
  using System.DirectoryServices.Protocols;
  using CALBEREL.Atlas.Log;

  public class SearcherToCheckAvailablePagingCtrl : SearcherBase<bool> {
    #region Fields (1)

    private IConfigParams m_config;

    #endregion Fields

    #region Constructors (1)

    public SearcherToCheckAvailablePagingCtrl(IConfigParams a_config, string a_adapterName)
      : base(a_adapterName) {
      m_config = a_config;
    }

    #endregion Constructors

    #region Methods (3)

    // Protected Methods (1) 

    protected override IConnectionParams GetConfig() {
      return m_config;
    }

    // Public Methods (1) 

    public override bool Execute(IATLoggingEx a_logger) {
      OccuredException = null;
      bool isSupported = false;
      try {
        // Servers configured as AD get false without any request being sent.
        if (m_config.LDAPVersion == LDAPVersions.AD) return false;
        // A response with no entries throws here and ends in the catch with false.
        SearchResultEntry result = ExecuteRequest(CreateRequestToGetCtrls()).Entries[0];
        string ctrlName = new PageResultRequestControl().Type;
        System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
        foreach (var ctrl in result.Attributes["supportedControl"]) {
          byte[] bytes = ctrl as byte[];
          // String-typed values fail the byte[] cast and never count as a match.
          if (bytes == null || enc.GetString(bytes) != ctrlName) continue;
          isSupported = true;
          break;
        }
      } catch (Exception ex) {
        if (a_logger.IsLogEnabled(ATLogLevel.DEBUGHIGH)) {
          a_logger.LOG_DEBUGHIGH("Searcher2CheckAvailablePagingCtrl",
            new VDFormatStringWithPrefix(ResX.Log_ErrorCheckPagingCtrlObj(ex), () => AdapterName));
        }
        OccuredException = ex;
      }
      return isSupported;
    }

    // Private Methods (1) 

    private SearchRequest CreateRequestToGetCtrls() {
      // A null base DN with base scope addresses the root DSE.
      return new SearchRequest(null, FilterToGetAll, System.DirectoryServices.Protocols.SearchScope.Base, SearchAttributes.SupportedControls);
    }

    #endregion Methods
  }
}

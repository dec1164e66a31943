/*
 * Reads supportedLDAPVersion from the root DSE and returns its first value as an int. When the
 * request or conversion fails, it returns VersionNotFound (-1), logs the exception at DEBUG and
 * keeps it in OccuredException.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Search {

  using System;
  using CALBEREL.Atlas.Log;

  public class SearcherToGetVersion : SearcherBase<int> {
    #region Fields (2)

    public const int VersionNotFound = -1;

    private IConfigParams m_config;

    #endregion Fields

    #region Constructors (1)

    public SearcherToGetVersion(IConfigParams a_config, string a_adapterName)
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

    public override int Execute(IATLoggingEx a_logger) {
      int version = VersionNotFound;
      try {
        // A value returned as byte[] fails the string cast, and text that is not a number fails
        // int.Parse; both end in the catch. A server listing 3 and 2 yields whichever comes first.
        version = int.Parse((string)ExecuteRequest(CreateSearchRequestToGetVersion()).Entries[0].Attributes["supportedLDAPVersion"][0]);
      } catch (Exception ex) {
        a_logger.LOG_DEBUG("Searcher2GetVersion", ResX.Log_GetLDAPServerVersionObj(ex));
        OccuredException = ex;
      }
      return version;
    }

    // Private Methods (1) 

    private System.DirectoryServices.Protocols.SearchRequest CreateSearchRequestToGetVersion() {      
      return new System.DirectoryServices.Protocols.SearchRequest(null, FilterToGetAll, System.DirectoryServices.Protocols.SearchScope.Base, SearchAttributes.LDAPVersion);
    }

    #endregion Methods
  }
}

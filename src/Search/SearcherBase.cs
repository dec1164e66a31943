namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Search {

  using System;
  using System.DirectoryServices.Protocols;
  using CALBEREL.Atlas.Log;

  /// <summary>
  /// Common base for one-shot root DSE and data searches. The connection is created lazily on first
  /// request and reused by later requests on the same instance until Dispose releases it.
  /// </summary>
  public abstract class SearcherBase<T> : IDisposable {
    #region Fields (1)

    protected const string FilterToGetAll = "(objectclass=*)";
    protected const string Symbol2GetAllAttributes = "*";

    private LdapConnection m_connection;

    #endregion Fields

    #region Properties (3)

    protected LdapConnectionFactory ConnectionFactory { get; }

    protected string AdapterName { get; }

    public Exception OccuredException { get; protected set; }

    #endregion Properties

    #region Constructors (1)

    protected SearcherBase(string a_adapterName) {
      ConnectionFactory = new LdapConnectionFactory();
      AdapterName = a_adapterName;
    }

    #endregion Constructors

    #region Methods (5)

    // Protected Methods (2) 

    protected abstract IConnectionParams GetConfig();

    protected SearchResponse ExecuteRequest(SearchRequest a_request) {
      Init();
      // Returns null if the response is not a SearchResponse, so callers reading Entries then fail
      // inside their own try blocks.
      return m_connection.SendRequest(a_request) as SearchResponse;
    }

    // Public Methods (2) 

    public abstract T Execute(IATLoggingEx a_logger);

    public void Dispose() {
      m_connection?.Dispose();
      m_connection = null;
    }

    // Private Methods (1) 

    private void Init() {
      // Clearing the error here means each request starts clean, and a failure in an earlier
      // request does not survive into a later successful one.
      OccuredException = null;
      if (m_connection != null) return;
      m_connection = ConnectionFactory.Create(GetConfig());
    }
    #endregion Methods

    /// <summary>
    /// Attribute names read from the root DSE and from the subschema entry.
    /// </summary>
    protected static class SearchAttributes {
      public const string LDAPVersion = "supportedLDAPVersion";
      public const string SupportedControls = "supportedControl";
      public const string Schema = "subschemaSubentry";
      public const string AttributeTypes = "attributeTypes";
      public const string ObjectClasses = "objectClasses";
    }
  }
}

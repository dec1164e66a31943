/*
 * Reads the schema that a server publishes. One root DSE request gets the subschemaSubentry DN,
 * and a second base request at that DN fetches objectClasses. SchemaParser then turns those values
 * into an LDAPSchema. Both requests share the connection that SearcherBase opens on first use. Any
 * failure is kept in OccuredException without logging, and an empty schema is returned.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Search {

  using System;
  using CALBEREL.Atlas.Log;
  using CALBEREL.Atlas.VDir.Adapter.LDAP.Schema;

  public class SearcherToGetSchemaIfPublished : SearcherBase<LDAPSchema> {
    #region Fields (2)

    private readonly IConnectionParams m_config;
    private readonly SchemaParser m_parser;

    #endregion Fields

    #region Constructors (1)

    public SearcherToGetSchemaIfPublished(IConnectionParams a_config, string a_adapterName)
      : base(a_adapterName) {
      m_config = a_config;
      m_parser = new SchemaParser();
    }

    #endregion Constructors

    #region Methods (3)

    // Protected Methods (1) 

    protected override IConnectionParams GetConfig() {
      return m_config;
    }

    // Public Methods (1) 

    public override LDAPSchema Execute(IATLoggingEx a_logger) {
      OccuredException = null;
      LDAPSchema schema = new LDAPSchema();
      try {
        // Only the first entry and the first subschemaSubentry value are used; a missing entry or
        // attribute throws into the catch.
        string path2Schema = ExecuteRequest(CreateSearchRequestToGetPathToSchema()).Entries[0].Attributes["subschemaSubentry"][0].ToString();
        var response = ExecuteRequest(CreateSearchRequestToGetObjectClasses(path2Schema));
        // The parser reads only byte-array values from the response and skips descriptions without
        // a name.
        schema = m_parser.Parse(response.Entries);
      } catch (Exception ex) {
        OccuredException = ex;
      }
      return schema;
    }

    // Private Methods (2) 

    private System.DirectoryServices.Protocols.SearchRequest CreateSearchRequestToGetPathToSchema() {
      return new System.DirectoryServices.Protocols.SearchRequest(
        null, FilterToGetAll, System.DirectoryServices.Protocols.SearchScope.Base, SearchAttributes.Schema);
    }

    private System.DirectoryServices.Protocols.SearchRequest CreateSearchRequestToGetObjectClasses(string a_path2Schema) {
      return new System.DirectoryServices.Protocols.SearchRequest(
        a_path2Schema, FilterToGetAll, System.DirectoryServices.Protocols.SearchScope.Base, SearchAttributes.ObjectClasses);
    }

    #endregion Methods
  }
}

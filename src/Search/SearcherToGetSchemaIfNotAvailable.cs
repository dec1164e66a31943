/*
 * Builds a schema from sample data when the server publishes none. Entries are fetched in growing
 * batches through SearcherToGetContactsForListView. Each objectClass value seen on an entry is
 * then mapped to the names of the other attributes on that same entry. The map field is cleared at
 * the start of every Execute and filled entry by entry, and the resulting classes carry no
 * superior classes. Failures are logged at DEBUGHIGH and kept in OccuredException, leaving an
 * empty or partial schema.
 */
namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Search {

  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.DirectoryServices.Protocols;
  using System.Linq;
  using CALBEREL.Atlas.Log;
  using CALBEREL.Atlas.VDir.Adapter.LDAP.Schema;
  public class SearcherToGetSchemaIfNotAvailable : SearcherBase<LDAPSchema> {
    #region Fields (2)

    private IConfigParams m_config;
    private Dictionary<string, List<string>> m_objectClasses2Attributes;

    #endregion Fields

    #region Constructors (1)

    public SearcherToGetSchemaIfNotAvailable(IConfigParams a_config, string a_adapterName) : base(a_adapterName) {
      m_config = a_config;
      m_objectClasses2Attributes = new Dictionary<string, List<string>>();
    }

    #endregion Constructors

    #region Methods (6)

    // Protected Methods (1) 

    protected override IConnectionParams GetConfig() {
      return m_config;
    }

    // Public Methods (1) 

    public override LDAPSchema Execute(IATLoggingEx a_logger) {
      OccuredException = null;
      m_objectClasses2Attributes.Clear();
      LDAPSchema schema = new LDAPSchema();
      try {
        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
        List<SearchResultEntry> results = new List<SearchResultEntry>();
        //Start with a more less amount of results. In each round increase the amount of results.
        int requiredCount = 10;
        // Targets run 10, 100, 1000, 10000; a full batch of 10000 raises the target to 100000 and
        // ends the loop.
        while (requiredCount <= 10000) {
          // The stopwatch is never reset, so the 1.5 second limit applies to the total time of all
          // rounds so far.
          sw.Start();
          List<SearchResultEntry> curResults;
          using (var searcher = new SearcherToGetContactsForListView(m_config, AdapterName) { CountOfRequiredEntries = requiredCount })
            curResults = searcher.Execute(a_logger);
          sw.Stop();
          //Error occurred, take the highest number of results
          if (results.Count >= curResults.Count) break;
          results = curResults;
          //Server finished, because maximum of entries was reached
          if (results.Count < requiredCount) break;
          //Server lasts in answer, stop with the current result
          if (sw.Elapsed > TimeSpan.FromSeconds(1.5)) break;
          //Increase until the required count exceeds the current results
          do {
            // Example: 100 results at target 100 moves the target to 1000; the loop repeats only
            // while the target still does not exceed the count held.
            requiredCount *= 10;
          } while (requiredCount <= results.Count);
        }
        results.ForEach(x => {
          CollectObjectClassesAndAttributes(x);
        });
        // Keys and Values enumerate in the same order, so the i-th key matches the i-th attribute
        // list.
        for (int i = 0; i < m_objectClasses2Attributes.Count; i++) {
          schema.AddObjectClass(new LDAPObjectClassDesc(m_objectClasses2Attributes.Keys.ElementAt(i), null, m_objectClasses2Attributes.Values.ElementAt(i)));
        }
      } catch (Exception ex) {
        if (a_logger.IsLogEnabled(ATLogLevel.DEBUGHIGH)) {
          a_logger.LOG_DEBUGHIGH("Searcher2GetSchemaIfNotAvailable", 
            new VDFormatStringWithPrefix(ResX.Log_ErrorGetSchemaObj(ex), () => AdapterName));
        }
        OccuredException = ex;
      }
      return schema;
    }

    // Private Methods (3) 

    private void CollectObjectClassesAndAttributes(SearchResultEntry a_resultEntry) {
      List<string> attributes = new List<string>();    
      List<string> addedObjClasses = new List<string>();
      foreach (DictionaryEntry entry in a_resultEntry.Attributes) {
        if (entry.Key == null || !(entry.Key is string)) continue;
        string attrName = string.Empty;
        var attr = entry.Value as DirectoryAttribute;
        if (null != attr) attrName = attr.Name;
        // cn is left out of every class.
        if (attrName.Equals("cn", StringComparison.OrdinalIgnoreCase)) continue;
        System.Collections.IEnumerator e = attr.GetEnumerator();
        while (e.MoveNext()) {
          byte[] bytes = e.Current as byte[];
          if (bytes == null) continue;
          System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
          string val = string.Empty;
          try {
            val = enc.GetString(bytes);
          } catch (Exception) {
          }
          if (string.IsNullOrEmpty(val) || string.IsNullOrEmpty(attrName)) continue;
          if (IsObjectClass(attrName)) {
            // Class names are compared case-sensitively, so differently cased values become
            // separate classes; a class is registered even if it ends up with no attributes.
            if (!addedObjClasses.Contains(val)) addedObjClasses.Add(val);
            if (!m_objectClasses2Attributes.ContainsKey(val)) {
              m_objectClasses2Attributes.Add(val, new List<string>());
            }
            // objectClass itself is never recorded as an attribute.
            continue;
          }
          if (!attributes.Contains(attrName)) attributes.Add(attrName);
        }
      }
      // Every attribute of the entry goes to each of its classes, so a class collects the union
      // across entries; for example person seen once with mail and once with telephoneNumber gets
      // both.
      attributes.ForEach(attr => {
        addedObjClasses.ForEach(objCls => {
          if (!m_objectClasses2Attributes[objCls].Contains(attr)) {
            m_objectClasses2Attributes[objCls].Add(attr);
          }
        });
      });
    }

    private bool IsObjectClass(string a_val) {
      return a_val.Equals("objectclass", StringComparison.OrdinalIgnoreCase);
    }

    #endregion Methods
  }
}

/*
 * Turns one page of LDAP search results into a string-typed DataTable for a list view.
 * GetResultsTable runs the search, converts searcher exceptions, and clamps the requested range to
 * the number of entries returned. GetTableWithResults then fills one row per entry from a table
 * whose schema CreateTableWithSchema builds first. The columns come in three layers: the caller's
 * leading columns, the columns SourceColumns derives from the LDAP schema, and then any further
 * attribute names found in the results.
 */
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices.Protocols;

using CALBEREL.Atlas;
using CALBEREL.Atlas.Log;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Extensions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Preview;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Schema;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Search;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Preview
{
    public static class SourceDataForListView
    {
        public static DataTable GetResultsTable(IConfigParams a_config, int a_entriesFrom, int a_entriesTo, 
            List<string> a_firstColumns, IATLoggingEx a_logger, string a_adapterName)
        {
            var searcher = new SearcherToGetContactsForListView(a_config, a_adapterName);
		    // The upper bound of the page is passed to the searcher; the lower bound is applied
		    // afterwards by slicing the returned list.
		    searcher.CountOfRequiredEntries = a_entriesTo;
            List<SearchResultEntry> searchResults;
            using (searcher)
                searchResults = searcher.Execute(a_logger);

            // A null result with no recorded exception yields an empty table. After the exception
            // check below, searchResults is known to be non-null.
            if ((searchResults == null) && (searcher.OccuredException == null))
                return new DataTable();

            if (searcher.OccuredException != null)
            {
                // An invalid-filter error is replaced by an adapter exception carrying the
                // preview-impossible resource message. Any other recorded exception is rethrown as
                // is.
                if (searcher.OccuredException.IsInvalidLdapFilter())
                    throw new VDAdapterLDAPException(ResX.Ids_Ex_PreviewImpossibleObj);
                throw searcher.OccuredException;
            }

            // With 50 results, a request for 40..60 is clamped to 40..50, and GetRange(40, 10)
            // takes ten entries. A request starting at 60 becomes 0..0, GetRange(0, 0) returns an
            // empty list, and an empty table is returned.
            if (a_entriesFrom >= searchResults.Count)
            {
                a_entriesFrom   = 0;
                a_entriesTo     = 0;
            }
            else if (a_entriesTo > searchResults.Count)
            {
                a_entriesTo = searchResults.Count;
            }
            //not the best solution, but the only way
            searchResults = searchResults.GetRange(a_entriesFrom, a_entriesTo - a_entriesFrom);

            return GetTableWithResults(a_config, a_firstColumns, searchResults, a_logger, a_adapterName);
        }
        private static DataTable GetTableWithResults(IConfigParams a_config, List<string> a_firstColumns, List<SearchResultEntry> a_results, 
            IATLoggingEx a_logger, string a_adapterName)
        {
            if ((a_results == null) || (a_results.Count == 0))
                return new DataTable();

            // The schema is built before any row is filled, and it contains every attribute name
            // that appears in the results. Because of that, the row[attribute.Name] assignment
            // below always finds its column.
            var resultTable = CreateTableWithSchema(a_config, a_firstColumns, a_results, a_logger, a_adapterName);

            foreach (var entry in a_results)
            {
                if (entry == null)
                    continue;
                var row = resultTable.NewRow();
                foreach(DirectoryAttribute attribute in entry.Attributes.Values)
                {
                    // Only the first value of a multi-valued attribute is shown. Attributes with
                    // no values keep the column default, an empty string.
                    if ((attribute.Count == 0)||(attribute[0] == null))
                        continue;
                    row[attribute.Name] = attribute[0].ToString();
                }
                resultTable.Rows.Add(row);
            }

            return resultTable;
        }

        private static DataTable CreateTableWithSchema(IConfigParams a_config, List<string> a_firstColumns, 
            List<SearchResultEntry> a_results, IATLoggingEx a_logger, string a_adapterName)
        {
            var resultTable = new DataTable();

            //добавили первые колонки
            if (a_firstColumns != null)
            {
                // The leading columns keep the caller's order and come first in the table; a
                // repeated name is added once.
                foreach (var firstCol in a_firstColumns)
                {
                    if (!resultTable.Columns.Contains(firstCol))
                        resultTable.Columns.Add(new DataColumn(firstCol, typeof(string)) { DefaultValue = string.Empty });
                }
            }

            // A new facade is created here, so its schema cache starts empty on each table build.
            var schemaReader    = new LDAPSchemaReaderFacade();
            var schema          = schemaReader.GetSchema(a_config, a_logger, a_adapterName);

            //добавили колонки со схемы
            foreach (var col in SourceColumns.GetColumns(schema, a_config))
            {
                if (!resultTable.Columns.Contains(col.ID.ToString()))
                    resultTable.Columns.Add(new DataColumn(col.ID.ToString(), typeof(string)) { DefaultValue = string.Empty });
            }

            // Attributes returned by the server but absent from the schema-derived columns get
            // their own column at the end, so no value is lost when rows are filled.
            foreach (var entry in a_results)
            {
                if (entry == null)
                    continue;
                //добавили колонки с результирующего набора
                foreach (DirectoryAttribute attribute in entry.Attributes.Values)
                {
                    if (!resultTable.Columns.Contains(attribute.Name))
                        resultTable.Columns.Add(new DataColumn(attribute.Name, typeof(string)) { DefaultValue = string.Empty });
                }
            }

            return resultTable;
        }
    }
}

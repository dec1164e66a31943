/*
 * Serves LDAP entries one at a time as VDRecord objects for a mapping dialog, cycling through a
 * list that is loaded once. GetNext loads data only while the list is null or empty, then
 * CreateRecord builds a record from the entry at the current counter and advances it. When the
 * counter passes the end, it wraps back to the first entry. A failed load leaves no data, and
 * GetNext then returns null.
 */
using System.DirectoryServices.Protocols;

using CALBEREL.Atlas;              
using CALBEREL.Atlas.Log;

using CALBEREL.Atlas.VDir.Mapping;

using CALBEREL.Atlas.VDir.Adapter.LDAP.Search;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP.Preview
{
	using System.Collections.Generic;

	public class SourceDataForMappingDlg
	{
	    private List<SearchResultEntry> m_data;
        private int m_resultsCounter;
		private IATLoggingEx m_logger;

		public SourceDataForMappingDlg(IATLoggingEx a_logger)
		{
			m_logger	= a_logger;
		    m_data      = new List<SearchResultEntry>();
		}
		
		/// <summary>
		/// Each call returns the next entry. If nothing was loaded yet, or the previous load failed
		/// or found nothing, the search is retried on this call.
		/// </summary>
		public VDRecord GetNext(IConfigParams a_configuration, string a_adapterName)
		{
            if (IsDataMissing)
			    LoadData(a_configuration, a_adapterName);
            return CreateRecord();
		}

	    private bool IsDataMissing { get { return ((m_data == null) || (m_data.Count == 0)); } }
	    /// <summary>
	    /// Exceptions from the search are swallowed. If Execute returns null, m_data becomes null,
	    /// which IsDataMissing also treats as no data.
	    /// </summary>
	    private void LoadData(IConfigParams a_configuration, string a_adapterName)
	    {
            try
            {
                using (var searcher    = new SearcherToGetContactsForListView(a_configuration, a_adapterName))
                {
                    m_data = searcher.Execute(m_logger);
                }
            }
            catch { }
        }
        private VDRecord CreateRecord()
        {
            if (IsDataMissing)
                return null;

            // With 3 entries, successive calls return entries 0, 1, 2, 0, 1, and so on, because
            // the counter is reset as soon as it reaches the count.
            if (WereAllItemsRequested)
                ResetToFirstItem();

            var resultEntry = GetNextResultEntry();

            var record = CreateRecord(resultEntry);

            MoveToNextRecord();

            return record;
        }

        private bool WereAllItemsRequested { get { return m_resultsCounter >= m_data.Count; } }
        private void ResetToFirstItem()
        {
            m_resultsCounter = 0;
        }

        private SearchResultEntry GetNextResultEntry()
        {
            return m_data[m_resultsCounter];
        }

        /// <summary>
        /// The record starts with a "dn" value holding the entry's distinguished name. It then
        /// takes the first value of each attribute that has at least one value.
        /// </summary>
        private VDRecord CreateRecord(SearchResultEntry resultEntry)
        {
            var attrIter = resultEntry.Attributes.GetEnumerator();

            VDRecord record = new VDRecord();

            record.AddValue(new VDValue("dn", resultEntry.DistinguishedName));

            while (attrIter.MoveNext())
            {
                var attr = attrIter.Value as DirectoryAttribute;
                if (attr != null && attr.Count > 0)
                    record.AddValue(new VDValue(attr.Name, attr[0]));
            }
            return record;
        }

        private void MoveToNextRecord()
        {
            m_resultsCounter++;
        }
    }
}

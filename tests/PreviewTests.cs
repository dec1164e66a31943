/*
 * Exercises the preview sources against the test directory. GetResultsTable is asked for rows in a
 * start–end range and is expected to put the caller's columns first, reach pages past the first,
 * close its connections and turn a filter the server rejects into VDAdapterLDAPException. GetNext
 * is expected to hand out one record per call with dn first, start over after the last, and give
 * null when the server cannot be reached.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Preview;
using Xunit;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    public class PreviewTests
    {
        private readonly StringWriter m_log = new StringWriter();

        [Fact]
        public void GetResultsTable_GivesThePageWithTheCallersColumnsFirst()
        {
            // Start 0 and end 5, with the end left out, give five rows; mail and cn lead and the
            // other attributes follow.
            var table = SourceDataForListView.GetResultsTable(TestDirectory.Config(), 0, 5, new List<string> { "mail", "cn" },
                                                              TestDirectory.Logger(m_log), TestDirectory.AdapterName);

            Assert.Equal(new[] { "mail", "cn" }, table.Columns.Cast<DataColumn>().Take(2).Select(a_col => a_col.ColumnName));
            Assert.Equal(5, table.Rows.Count);
            // Row 0 is the ou=People entry itself and the people follow from row 1.
            Assert.Equal("People", table.Rows[0]["ou"]);
            Assert.Equal("person01@example.com", table.Rows[1]["mail"]);
        }

        [Fact]
        public void GetResultsTable_GivesAPagePastTheFirstPagesOfTheSearch()
        {
            // ou=People and its 40 people, read in pages of 10.
            var table = SourceDataForListView.GetResultsTable(TestDirectory.Config(), 20, 25, null,
                                                              TestDirectory.Logger(m_log), TestDirectory.AdapterName);

            // Start 20 and end 25 give rows 20 to 24; because row 0 is ou=People, row n is Person
            // n.
            Assert.Equal(new[] { "Person 20", "Person 21", "Person 22", "Person 23", "Person 24" },
                         table.Rows.Cast<DataRow>().Select(a_row => a_row["cn"]));
        }

        [Fact]
        public void GetResultsTable_LeavesNoConnectionOpen()
        {
            // Counts established TCP connections to the directory's port across the whole machine,
            // so connections held by other tests are counted too.
            System.Func<int> open = () => IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections()
                .Count(a_conn => a_conn.RemoteEndPoint.Port == TestDirectory.Port && a_conn.State == TcpState.Established);
            int before = open();
            // No collection meanwhile, so a connection left to the finalizer stays open.
            System.GC.TryStartNoGCRegion(100000000);
            for (int i = 0; i < 10; i++)
                SourceDataForListView.GetResultsTable(TestDirectory.Config(), 0, 5, null, TestDirectory.Logger(m_log), TestDirectory.AdapterName);
            int after = open();
            if (System.Runtime.GCSettings.LatencyMode == System.Runtime.GCLatencyMode.NoGCRegion)
                System.GC.EndNoGCRegion();

            // Other tests may hold a few connections meanwhile; each preview left three open before.
            Assert.InRange(after, 0, before + 5);
        }

        [Fact]
        public void GetResultsTable_ThrowsForAFilterTheServerRefuses()
        {
            var config = TestDirectory.Config();
            config.DisplayByCustomLDAPFilter = true;
            config.CustomLDAPFilter = "(cn=";

            // Assert.Throws requires exactly this type, not a subclass.
            var ex = Assert.Throws<VDAdapterLDAPException>(
                () => SourceDataForListView.GetResultsTable(config, 0, 5, null, TestDirectory.Logger(m_log), TestDirectory.AdapterName));
            Assert.Equal("No preview: the LDAP server refuses the filter.", ex.Message);
        }

        [Fact]
        public void GetNext_GivesOneRecordACallDnFirstAndStartsOver()
        {
            // The base is ou=Sales, which holds the three users named below.
            var config = TestDirectory.Config(TestDirectory.Sales);
            config.DisplayUser = true;
            var source = new SourceDataForMappingDlg(TestDirectory.Logger(m_log));

            // The source keeps its position between calls, so the fourth call starts over at User
            // 1.
            var names = Enumerable.Range(0, 4).Select(_ => source.GetNext(config, TestDirectory.AdapterName)).ToList();
            Assert.All(names, a_record => Assert.Equal("dn", a_record.Values[0].Name));
            Assert.Equal(new[] { "User 1", "User 2", "User 3", "User 1" },
                         names.Select(a_record => a_record.Values.Single(a_value => a_value.Name == "cn").Value));
        }

        [Fact]
        public void GetNext_GivesNullWhenNothingCanBeRead()
        {
            var config = new ConfigParamsImpl { Host = "127.0.0.1", Port = TestDirectory.ClosedPort() };
            // A closed port is expected to give null rather than an exception.
            Assert.Null(new SourceDataForMappingDlg(TestDirectory.Logger(m_log)).GetNext(config, TestDirectory.AdapterName));
        }
    }
}

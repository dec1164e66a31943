using System.IO;
using System.Linq;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using Xunit;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    public class BrowseTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets its own writer,
        /// whose text the assertions search.
        /// </summary>
        private readonly StringWriter m_log = new StringWriter();

        [Fact]
        public void Browse_FromTheRootsDownAndBackUp()
        {
            var config = TestDirectory.Config();
            var logger = TestDirectory.Logger(m_log);
            string prefix = "LDAP://" + TestDirectory.Host + ":" + TestDirectory.Port + "/";

            var root = Assert.Single(DNReader.GetDNs(config, logger, TestDirectory.AdapterName));
            Assert.Equal("example", root.DisplayName);
            Assert.Equal(TestDirectory.Suffix, root.Path);
            Assert.Equal(prefix + TestDirectory.Suffix, root.PathComplete);

            var children = DNReader.GetSubDNs(root, config, logger, TestDirectory.AdapterName).SubDN;
            var sales = children.Single(a_dn => a_dn.Path == TestDirectory.Sales);
            Assert.Equal("Sales", sales.DisplayName);
            Assert.True(sales.UseAsSearchRoot);
            Assert.Equal(prefix + TestDirectory.Sales, sales.PathComplete);
            // The Reader entry, unlike the Sales organizational unit, is expected not to be usable
            // as a search root.
            Assert.False(children.Single(a_dn => a_dn.Path == "cn=Reader," + TestDirectory.Suffix).UseAsSearchRoot);
            Assert.Equal(TestDirectory.Sales, LDAPSearchDefines.RemoveLdapCatalog4BaseDN("LDAP://" + TestDirectory.Sales));

            Assert.Equal(4, DNReader.GetSubDNs(sales, config, logger, TestDirectory.AdapterName).SubDN.Count);

            Assert.Equal(TestDirectory.Sales, DNReader.GetDN(TestDirectory.Sales, config, logger, TestDirectory.AdapterName).Path);
            Assert.Equal(TestDirectory.Suffix, DNReader.GetParent(TestDirectory.Sales, config, logger, TestDirectory.AdapterName).Path);
        }

        [Fact]
        public void Browse_GivesNothingWhereNothingIs()
        {
            var config  = TestDirectory.Config();
            var logger  = TestDirectory.Logger(m_log);
            string missing = "ou=Missing," + TestDirectory.Suffix;

            Assert.Null(DNReader.GetDN(missing, config, logger, TestDirectory.AdapterName));
            // The suffix is the top of the tree, so it has no parent and null is expected.
            Assert.Null(DNReader.GetParent(TestDirectory.Suffix, config, logger, TestDirectory.AdapterName));

            Assert.Empty(DNReader.GetSubDNs(new LDAPDns { Path = missing }, config, logger, TestDirectory.AdapterName).SubDN);
            // GetSubDNs only returns an empty list here, so the failure is seen through the log
            // line: adapter name, method name, the DN, then the exception.
            Assert.Contains("TestAdapter: DNReader.GetSubDNsByPagingControl: " + missing + " System.DirectoryServices.Protocols.DirectoryOperationException: The object does not exist.",
                            m_log.ToString());
        }

        [Fact]
        public void GetSubDNs_WithoutPaging_ReadsThePlainSearch()
        {
            // The paging check is skipped for a version of -1, so one plain search is made.
            var config = TestDirectory.Config();
            config.LDAPVersion = LDAPVersions.Unknown;
            var people = new LDAPDns { Path = TestDirectory.People };

            var children = DNReader.GetSubDNs(people, config, TestDirectory.Logger(m_log), TestDirectory.AdapterName).SubDN;
            // The 40 people under ou=People come back without paging, and none of them is offered
            // as a search root.
            Assert.Equal(40, children.Count);
            Assert.All(children, a_dn => Assert.False(a_dn.UseAsSearchRoot));
        }
    }
}

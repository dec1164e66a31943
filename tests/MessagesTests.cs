/*
 * Checks that log messages come out as readable text. A paging-control check against a closed port
 * is expected to fail, and its log must carry the bind exception's type and the server address.
 */
using System.IO;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Search;
using Xunit;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    public class MessagesTests
    {
        [Fact]
        public void MessagesReadAsWordsWithTheirArguments()
        {
            var config = new ConfigParamsImpl { Host = "127.0.0.1", Port = TestDirectory.ClosedPort() };
            string server = "127.0.0.1:" + config.Port;

            // A log text with two placeholders given one argument.
            var log = new StringWriter();
            Assert.False(new SearcherToCheckAvailablePagingCtrl(config, TestDirectory.AdapterName).Execute(TestDirectory.Logger(log)));
            Assert.Contains("TestAdapter: Searcher2CheckAvalaiblePagingCtrl: " + typeof(VDAdapterLDAPBindException).FullName, log.ToString());
            Assert.Contains("Connecting to the LDAP server " + server, log.ToString());
            // Text containing ids_ would mean a message was not turned into words.
            Assert.DoesNotContain("ids_", log.ToString());
        }
    }
}

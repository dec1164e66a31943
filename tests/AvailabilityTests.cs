/*
 * Runs DataSourceAvailability against the test directory and against a closed local port, and
 * collects each OnAvailabilityChecked result in a blocking queue so a test can wait for a result
 * with a timeout. A reachable server is expected to be reported Available once and then stay
 * quiet. An unreachable one is reported NotAvailable again and again until Stop, with LastError
 * naming its host and port.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using Xunit;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    public class AvailabilityTests
    {
        /// <summary>
        /// The handler is attached before Start, so the first check's result cannot be missed.
        /// Results may arrive on another thread, so they go into a thread-safe collection.
        /// </summary>
        private static BlockingCollection<LdapDataSourceAvailability> Watch(DataSourceAvailability a_availability)
        {
            var results = new BlockingCollection<LdapDataSourceAvailability>();
            a_availability.OnAvailabilityChecked += a_result => results.Add(a_result);
            a_availability.Start();
            return results;
        }

        [Fact]
        public void ReachableServer_IsReportedAvailableOnce()
        {
            var availability = new DataSourceAvailability(100) { ConnParams = TestDirectory.Config() };
            var results = Watch(availability);

            Assert.True(results.TryTake(out var first, 5000));
            Assert.Equal(LdapDataSourceAvailability.Available, first);
            // Waits to see that no second report follows the first one.
            Thread.Sleep(500);
            Assert.Empty(results);
            Assert.Equal(string.Empty, availability.LastError);
        }

        [Fact]
        public void UnreachableServer_IsReportedNotAvailableUntilStop()
        {
            var config = new ConfigParamsImpl { Host = "127.0.0.1", Port = TestDirectory.ClosedPort() };
            var availability = new DataSourceAvailability(100) { ConnParams = config };
            var results = Watch(availability);

            Assert.True(results.TryTake(out var first, 5000));
            Assert.True(results.TryTake(out var second, 5000));
            Assert.Equal(LdapDataSourceAvailability.NotAvailable, first);
            Assert.Equal(LdapDataSourceAvailability.NotAvailable, second);
            Assert.Contains("127.0.0.1:" + config.Port, availability.LastError);

            availability.Stop();
            // The first sleep lets a check already under way finish and the drain empties what it
            // queued. The second sleep then shows that no further reports come after Stop.
            Thread.Sleep(300);
            while (results.TryTake(out _)) { }
            Thread.Sleep(500);
            Assert.Empty(results);
        }
    }
}

/*
 * Gives tests the address, DNs, credentials and adapter name of the local test directory. It also
 * builds connection configs for that directory, finds a local port with nothing listening and
 * makes a logger that writes to a given StringWriter.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CALBEREL.Atlas.Log;
using CALBEREL.Atlas.VDir.Adapter.LDAP;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    /// <summary>
    /// The local test directory that tests/run.sh starts; its address is in LDAP_TEST_ADDRESS.
    /// </summary>
    internal static class TestDirectory
    {
        public const string Suffix      = "dc=example,dc=com";
        public const string People      = "ou=People," + Suffix;
        public const string Sales       = "ou=Sales," + Suffix;
        public const string AdminDN     = "cn=admin," + Suffix;
        public const string AdminPW     = "secret";
        public const string AdapterName = "TestAdapter";

        public static string Host => Address.Split(':')[0];

        public static int Port => int.Parse(Address.Split(':')[1]);

        /// <summary>
        /// The variable is read on every use, and when it is missing the tests fail with this
        /// message.
        /// </summary>
        private static string Address =>
            Environment.GetEnvironmentVariable("LDAP_TEST_ADDRESS")
            ?? throw new InvalidOperationException("LDAP_TEST_ADDRESS is not set: run the tests with bash tests/run.sh");

        /// <summary>
        /// Defaults to ou=People as the base DN and sets no user or authentication.
        /// </summary>
        public static ConfigParamsImpl Config(string a_baseDN = People)
        {
            return new ConfigParamsImpl { Host = Host, Port = Port, BaseDN = a_baseDN };
        }

        /// <summary>
        /// A port on 127.0.0.1 that nothing listens on.
        /// </summary>
        public static int ClosedPort()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once, so nothing
            // listens on that port afterwards.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static IATLoggingEx Logger(StringWriter a_log)
        {
            // Logs at level DEBUGHIGH into the writer, whose text the tests then search.
            return new ATTextWriterLogger(a_log, ATLogLevel.DEBUGHIGH);
        }
    }
}

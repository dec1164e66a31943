/*
 * Checks LdapConnectionFactory. Create is expected to bind anonymously or with a user and
 * password, which the test confirms by asking the server which identity the connection holds. A
 * wrong password is expected to raise VDAdapterLDAPBindException naming host and port and wrapping
 * the LdapException. GetServer is checked building the server string from host, port, global
 * catalog flag and secure flag, and GetSubjectValue against a self-signed certificate made on the
 * fly.
 */
using System;
using System.DirectoryServices.Protocols;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Extensions;
using Xunit;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// Sends an extended request and reads its response value as UTF-8 text; a null value reads
        /// as empty text.
        /// </summary>
        private static string WhoAmI(LdapConnection a_connection)
        {
            var response = (ExtendedResponse)a_connection.SendRequest(new ExtendedRequest("1.3.6.1.4.1.4203.1.11.3"));
            return Encoding.UTF8.GetString(response.ResponseValue ?? new byte[0]);
        }

        [Fact]
        public void Create_BindsAnonymouslyAndWithUserAndPassword()
        {
            var config = TestDirectory.Config();
            // TestDirectory.Config sets no user, and the identity the server reports for this
            // connection is expected to be empty.
            using (var connection = new LdapConnectionFactory().Create(config))
                Assert.Equal("", WhoAmI(connection));

            config.Authentication = LDAPAuthenticationTypes.Basic;
            config.User = TestDirectory.AdminDN;
            config.PW = TestDirectory.AdminPW;
            using (var connection = new LdapConnectionFactory().Create(config))
                Assert.Equal("dn:" + TestDirectory.AdminDN, WhoAmI(connection));
        }

        [Fact]
        public void Create_RefusesAWrongPasswordNamingTheServer()
        {
            var config = TestDirectory.Config();
            config.Authentication = LDAPAuthenticationTypes.Basic;
            config.User = TestDirectory.AdminDN;
            config.PW = "wrong";

            var ex = Assert.Throws<VDAdapterLDAPBindException>(() => new LdapConnectionFactory().Create(config));
            Assert.StartsWith("Connecting to the LDAP server " + TestDirectory.Host + ":" + TestDirectory.Port + " failed: ", ex.Message);
            // The server's refusal is kept as the inner exception, so the LDAP result stays
            // readable behind the adapter's message.
            Assert.IsType<LdapException>(ex.InnerException);
        }

        [Fact]
        public void GetSubjectValue_GivesTheCommonNameOfASubjectWithSeveralParts()
        {
            // The subject has two parts, CN and O, and only the CN value is expected back. The
            // certificate is valid from a day before now to a day after.
            using (var key = ECDsa.Create())
            using (var certificate = new CertificateRequest("CN=ldap.example.com, O=Example", key, HashAlgorithmName.SHA256)
                                         .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1)))
                Assert.Equal("ldap.example.com", certificate.GetSubjectValue());
        }

        [Fact]
        public void GetServer_GivesHostPortHostAloneOrTheGlobalCatalogPort()
        {
            var config = new ConnectionParamsImpl { Host = "ldap.example.com", Port = 389, ConnectAutomatically2GC = false };
            // A non-zero port is appended after a colon, and the host alone comes back in the out
            // parameter.
            Assert.Equal("ldap.example.com:389", LdapConnectionFactory.GetServer(config, out string host));
            Assert.Equal("ldap.example.com", host);

            // A port of 0 gives the host with no colon.
            config.Port = 0;
            Assert.Equal("ldap.example.com", LdapConnectionFactory.GetServer(config, out host));

            // No Windows domain here, so the global catalog's host is empty.
            config.ConnectAutomatically2GC = true;
            // With the global catalog flag set, the configured host and port are not used: 3268 is
            // expected for plain LDAP and 3269 once IsSecureLDAP is set.
            Assert.Equal(":3268", LdapConnectionFactory.GetServer(config, out host));
            config.IsSecureLDAP = true;
            Assert.Equal(":3269", LdapConnectionFactory.GetServer(config, out host));
        }
    }
}

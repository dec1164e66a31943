/*
 * Creates and binds LDAP connections from connection parameters and reports failures as bind
 * exceptions. Create asks GetServer for the server string and the host name; when global catalog
 * mode is on, GetServer swaps in a global catalog domain controller found by GetDcFqdn, along with
 * a global catalog port. For secure LDAP, a certificate callback runs VerifyServerCertificate
 * during Bind. It stores the verdict in a captured local, so the catch block can report the
 * certificate reason instead of the generic exception text.
 */
using CALBEREL.Atlas;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Exceptions;
using CALBEREL.Atlas.VDir.Adapter.LDAP.Extensions;
using System;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices.Protocols;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using CALBEREL.Atlas.Resource;
using System.Text;

namespace CALBEREL.Atlas.VDir.Adapter.LDAP
{
    /// <summary>
    /// used for connecting to an ldap server and binding the connection
    /// </summary>
    public class LdapConnectionFactory : ILdapConnectionFactory
    {
        /// <summary>
        /// The default port for secure (SSL) LDAP-Access to the global catalog
        /// </summary>
        public const int GC_DEFAULT_PORT_SSL = 3269;
        /// <summary>
        /// The default port for unsecure LDAP-Access to the global catalog
        /// </summary>
        public const int GC_DEFAULT_PORT = 3268;
        /// <summary>
        /// The standard port for secure (SSL) LDAP-Access
        /// </summary>
        public const int LDAP_DEFAULT_PORT_SSL = 636;
        /// <summary>
        /// The standard port for unsecure LDAP-Access
        /// </summary>
        public const int LDAP_DEFAULT_PORT = 389;

        /// <summary>
        /// creates LDAP connection;
        /// optionally connects to local DCs Global Catalog if configured
        /// </summary>
        /// <param name="a_config"></param>
        /// <returns></returns>
        public LdapConnection Create(IConnectionParams a_config)
        {
            (bool success, ATResourceString resultMessage)? certValidationResult = null;
            // Starts empty so that the error message in the catch block can still be built if
            // GetServer throws.
            string server = string.Empty;
            // Stays null until the constructor succeeds, so the catch block disposes only a
            // connection that actually exists.
            LdapConnection conn = null;
            try
            {
                server = GetServer(a_config, out var host);
                conn = new LdapConnection(server);

                conn.SessionOptions.SecureSocketLayer = a_config.IsSecureLDAP;
                if (a_config.IsSecureLDAP)
                {
                    // The lambda captures host, which may be the domain controller name rather
                    // than the configured host, and it writes certValidationResult, which the
                    // catch block reads after a failed Bind.
                    conn.SessionOptions.VerifyServerCertificate = (_, cert) =>
                    {
                        certValidationResult = VerifyServerCertificate(host, cert);
                        return certValidationResult.Value.success;
                    };
                }

                // An Authentication value not listed here leaves AuthType at the library default;
                // only Kerberos and Basic set a Credential from User and PW.
                switch (a_config.Authentication)
                {
                    case LDAPAuthenticationTypes.Anonymous:
                        conn.AuthType = AuthType.Anonymous;
                        break;
                    case LDAPAuthenticationTypes.Kerberos:
                        conn.AuthType = AuthType.Negotiate;
                        conn.Credential = new NetworkCredential(a_config.User, a_config.PW);
                        break;
                    case LDAPAuthenticationTypes.Negotiate:
                        conn.AuthType = AuthType.Negotiate;
                        break;
                    case LDAPAuthenticationTypes.Basic:
                        conn.AuthType = AuthType.Basic;
                        conn.Credential = new NetworkCredential(a_config.User, a_config.PW);
                        break;
                }

                // An undefined version (-1) leaves the library's default protocol version unchanged.
                if (a_config.LDAPVersion != LDAPVersions.Undefined)
                    conn.SessionOptions.ProtocolVersion = (int)a_config.LDAPVersion;
                // Referrals are not followed, so operations on this connection get answers only
                // from the server named here.
                conn.SessionOptions.ReferralChasing = ReferralChasingOptions.None;

                // The connection, TLS handshake and certificate callback all happen inside Bind,
                // so their failures arrive in the catch block below.
                conn.Bind();
                return conn;
            }
            catch (Exception e)
            {
                // On any failure the connection is disposed, so the caller gets either a bound
                // connection or an exception, never a half-built connection.
                conn?.Dispose();
                // This is true only if the callback ran and rejected the certificate; its reason
                // then replaces e.Message, while e is still kept as the inner exception.
                if (certValidationResult != null && !certValidationResult.Value.success)
                {
                    throw new VDAdapterLDAPBindException(ResX.Ids_Ex_LdapConnectionFactoryCreateObj(server, certValidationResult.Value.resultMessage),
                        e);
                }

                throw new VDAdapterLDAPBindException(ResX.Ids_Ex_LdapConnectionFactoryCreateObj(server, e.Message), e);
            }
        }

        /// <summary>
        /// Checks run in this order: start date, expiry date, name match, chain. The first failure
        /// returns its message, and success returns a null message.
        /// </summary>
        private (bool success, ATResourceString resultMessage) VerifyServerCertificate(string a_host, X509Certificate a_certificate)
        {
            using (var cert = new X509Certificate2(a_certificate))
            {
                // The dates are parsed from the certificate's local-time date strings and compared
                // with local time; a date that fails to parse counts as invalid.
                if (!DateTime.TryParse(cert.GetEffectiveDateString(), out var certValidFrom) || DateTime.Now < certValidFrom)
                    return new ValueTuple<bool, ATResourceString>(false, ResX.Ids_CertCheck_NotJetValidObj);
                if (!DateTime.TryParse(cert.GetExpirationDateString(), out var certValidTo) || DateTime.Now > certValidTo)
                    return new ValueTuple<bool, ATResourceString>(false, ResX.Ids_CertCheck_NotLongerValidObj);

                // The subject value is added to the alternative names unless it is already there,
                // ignoring case, so the host may match either kind of name.
                var names = cert.GetSubjectAlternativeNamesValues();
                var subject = cert.GetSubjectValue();
                if (names.Find(a_s => string.Compare(a_s, subject, StringComparison.InvariantCultureIgnoreCase) == 0) == null)
                {
                    names.Add(subject);
                }

                bool validSubject = false;
                // Each comparison is whole-string and ignores case, so host "DC1.corp.local"
                // matches the entry "dc1.corp.local" but not "corp.local".
                foreach (var controllerName in names)
                {
                    if (string.Compare(controllerName, a_host, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        validSubject = true;
                        break;
                    }
                }

                if (!validSubject)
                {
                    // Builds the list of names for the error message, for example "a.corp,
                    // b.corp".
                    var sb = new StringBuilder();
                    foreach (var s in names)
                    {
                        if (sb.Length > 0)
                            sb.Append(", ");
                        sb.Append(s);
                    }

                    return new ValueTuple<bool, ATResourceString>(false, ResX.Ids_CertCheck_WrongSubjectObj(sb.ToString(), a_host));
                }

                // Chain verification runs last, only after the date and name checks have passed.
                if (!cert.Verify())
                    return new ValueTuple<bool, ATResourceString>(false, ResX.Ids_CertCheck_ChainInvalidObj);

                return new ValueTuple<bool, ATResourceString>(true, null);
            }
        }

        /// <summary>
        /// Get LDAP connection Server String
        /// </summary>
        /// <param name="a_config"></param>
        /// <param name="a_host"></param>
        public static string GetServer(IConnectionParams a_config, out string a_host)
        {
            a_host = a_config.Host;
            var port = a_config.Port;
            // In global catalog mode the configured Host and Port are ignored. If GetDcFqdn
            // returns empty, the result is just ":3268" or ":3269".
            if (a_config.ConnectAutomatically2GC)
            {
                a_host = GetDcFqdn();
                if (a_config.IsSecureLDAP)
                {
                    port = GC_DEFAULT_PORT_SSL;
                }
                else
                {
                    port = GC_DEFAULT_PORT;
                }
            }

            // A port of 0 means no port suffix is added. For example, host "ldap.corp" with port
            // 636 gives "ldap.corp:636", and with port 0 gives "ldap.corp".
            if (port == 0)
                return a_host;
            return $"{a_host}:{port}";
        }

        /// <summary>
        /// get local DCs FQDN if running together with local DC; otherwise empty
        /// </summary>
        /// <returns></returns>
        public static string GetDcFqdn()
        {
            try
            {
                // Enumerates the domain controllers of the computer's own domain and takes the
                // first one that is a global catalog.
                DomainControllerCollection dcs = Domain.GetComputerDomain().DomainControllers;
                DomainController dc = null;
                foreach (DomainController dci in dcs)
                {
                    if (dci.IsGlobalCatalog() == true)
                    {
                        dc = dci;
                        break;
                    }
                }
                if (dc == null)
                    return string.Empty;
                return dc.Name;
            }
            catch
            {
            }
            // Any exception from the domain lookup is swallowed, and the result is empty, the same
            // as when no global catalog controller exists.
            return string.Empty;
        }
    } // class LdapConnectionFactory

} // namespace CALBEREL.Atlas.VDir.Adapter.LDAP

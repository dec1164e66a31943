/*
 * Provokes four errors from the server over a real connection: an exceeded size limit, a malformed
 * filter, a missing base entry and a refused proxied authorization. Each of the three exception
 * classifiers is then expected to be true for exactly one of them.
 */
using System;
using System.DirectoryServices.Protocols;
using System.Text;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using Xunit;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    public class ErrorTests
    {
        /// <summary>
        /// Record.Exception returns what the request throws instead of failing the test, and null
        /// if it succeeds. The connection is disposed after each request.
        /// </summary>
        private static Exception Send(SearchRequest a_request)
        {
            using (var connection = new LdapConnectionFactory().Create(TestDirectory.Config()))
                return Record.Exception(() => connection.SendRequest(a_request));
        }

        [Fact]
        public void EachClassifierIsTrueForItsOwnResultCodeOnly()
        {
            // ou=People holds more than five entries in a subtree search, so a size limit of 5 is
            // exceeded.
            var sizeLimit = Send(new SearchRequest(TestDirectory.People, "(objectClass=*)", SearchScope.Subtree) { SizeLimit = 5 });
            var badFilter = Send(new SearchRequest(TestDirectory.People, "(cn=", SearchScope.Subtree));
            // The missing base is expected to match none of the classifiers.
            var missing   = Send(new SearchRequest("ou=Missing," + TestDirectory.Suffix, "(objectClass=*)", SearchScope.Base));
            // An anonymous proxied authorization is refused with authorizationDenied (123), above Other.
            var proxied   = new SearchRequest(TestDirectory.Suffix, "(objectClass=*)", SearchScope.Base);
            // The control is marked critical, so the server must refuse the request rather than
            // ignore the control.
            proxied.Controls.Add(new DirectoryControl("2.16.840.1.113730.3.4.18", Encoding.UTF8.GetBytes("dn:" + TestDirectory.AdminDN), true, true));
            var denied    = Send(proxied);

            // Each row applies one classifier to the same four results, in the order size limit,
            // bad filter, missing, denied.
            Assert.Equal(new[] { true, false, false, false }, new[] { sizeLimit.IsSizeLimitExceeded(), badFilter.IsSizeLimitExceeded(), missing.IsSizeLimitExceeded(), denied.IsSizeLimitExceeded() });
            Assert.Equal(new[] { false, true, false, false }, new[] { sizeLimit.IsInvalidLdapFilter(), badFilter.IsInvalidLdapFilter(), missing.IsInvalidLdapFilter(), denied.IsInvalidLdapFilter() });
            Assert.Equal(new[] { false, false, false, true }, new[] { sizeLimit.IsServerUnavailable(), badFilter.IsServerUnavailable(), missing.IsServerUnavailable(), denied.IsServerUnavailable() });
        }
    }
}

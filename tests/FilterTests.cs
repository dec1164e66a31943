/*
 * Checks LDAPFilterGenerator and LdapFilterCheck. A request for an entry directly under the
 * adapter DN gets a match-all filter, while a request one level deeper gets the index-building
 * filter and sets isSearch2BuildIndex. The index filter follows the config: match-all when nothing
 * is chosen, then contacts and users, then a custom filter. The check is expected to accept only
 * complete, parenthesized filters.
 */
using System.Collections.Generic;
using CALBEREL.Atlas.VDir.Adapter.LDAP;
using CALBEREL.Atlas.VDir.LDAP.Rfc2251;
using Xunit;

namespace VDirAdapterLDAPEngineCommon.Tests
{
    public class FilterTests
    {
        /// <summary>
        /// The adapter's base DN, against which request DNs are compared.
        /// </summary>
        private const string AdapterDN = "ou=People,dc=example,dc=com";

        [Fact]
        public void Create_GivesMatchAllForOneRecordAndTheIndexFilterBelowIt()
        {
            var config = new ConfigParamsImpl { DisplayUser = true };
            var generator = new LDAPFilterGenerator();

            string oneRecord = generator.Create(new RfcSearchRequest(new RfcLdapDN("cn=Ann," + AdapterDN)),
                                                new RfcLdapDN(AdapterDN), config, out bool isSearch2BuildIndex);
            Assert.Equal("(objectClass=*)", oneRecord);
            Assert.False(isSearch2BuildIndex);

            string index = generator.Create(new RfcSearchRequest(new RfcLdapDN("cn=Ann,ou=Sub," + AdapterDN)),
                                            new RfcLdapDN(AdapterDN), config, out isSearch2BuildIndex);
            // DisplayUser alone gives the user filter with no OR around it.
            Assert.Equal("(&(objectClass=user)(sAMAccountType=805306368))", index);
            Assert.True(isSearch2BuildIndex);
        }

        [Fact]
        public void CreateFilterToBuildIndex_FollowsTheConfigInItsOrder()
        {
            var config = new ConfigParamsImpl();
            // A fresh config has no display choice set, so IsNoFilter is true and match-all is
            // expected.
            Assert.True(config.IsNoFilter());
            Assert.Equal("(objectClass=*)", LDAPFilterGenerator.CreateFilterToBuildIndex(config));

            config.DisplayContacts = true;
            config.DisplayUser = true;
            // Two choices are joined in an OR, with contacts first.
            Assert.Equal("(|(objectClass=contact)(&(objectClass=user)(sAMAccountType=805306368)))",
                         LDAPFilterGenerator.CreateFilterToBuildIndex(config));

            var person = new LDAPObjectClass("person");
            person.Children.Add(new LDAPObjectClass("inetOrgPerson"));
            config.ObjectClasses = new List<LDAPObjectClass> { person };
            // The preview filter is an OR of objectClass tests for the selected class and its
            // child class.
            Assert.Equal("(|(objectClass=person)(objectClass=inetOrgPerson))",
                         LDAPFilterGenerator.CreateFilterToGetPreviewData(config));

            config.DisplayByCustomLDAPFilter = true;
            config.CustomLDAPFilter = "(sn=Smith)";
            // Once enabled, a custom filter replaces the other choices.
            Assert.Equal("(sn=Smith)", LDAPFilterGenerator.CreateFilterToBuildIndex(config));
        }

        /// <summary>
        /// The cases are an OR of two terms, blanks only, an unclosed AND, a term without
        /// parentheses and a value of one blank. Only the first is expected to pass.
        /// </summary>
        [Theory]
        [InlineData("(|(cn=John Smith)(cn=Bob Jones))", true)]
        [InlineData("   ", false)]
        [InlineData("(&(cn=a)(sn=b)", false)]
        [InlineData("cn=a", false)]
        [InlineData("(cn= )", false)]
        public void Check_AcceptsOnlyWellFormedFilters(string a_filter, bool a_expected)
        {
            Assert.Equal(a_expected, LdapFilterCheck.Check(a_filter));
        }
    }
}

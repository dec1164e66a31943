// Stand-in for the maker's parsed LDAP request types (CALBEREL.Atlas.VDir.LDAP.Rfc2251), which
// can't be had: a search request's base DN, with Novell's DN doing the parsing.
using System.Collections.Generic;
using Novell.Directory.Ldap.Utilclass;

namespace CALBEREL.Atlas.VDir.LDAP.Rfc2251
{
    public class RfcLdapDN
    {
        private readonly string m_dn;

        public RfcLdapDN(string a_dn)
        {
            m_dn = a_dn;
        }

        /// <summary>
        /// The RDNs of this DN that lie below a_base, nearest to the leaf first; empty when this DN
        /// is not below a_base.
        /// </summary>
        public List<RDN> GetRelativeRDNList(RfcLdapDN a_base)
        {
            var result   = new List<RDN>();
            var dn       = new DN(m_dn);
            var baseDN   = new DN(a_base.m_dn);
            if (!dn.isDescendantOf(baseDN))
                return result;
            for (int i = 0; i < dn.countRDNs() - baseDN.countRDNs(); i++)
                result.Add((RDN)dn.RDNs[i]);
            return result;
        }
    }

    public class RfcSearchRequest
    {
        public RfcSearchRequest(RfcLdapDN a_baseObject)
        {
            baseObject = a_baseObject;
        }

        public RfcLdapDN baseObject { get; }
    }
}
